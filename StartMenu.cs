/*
 * Awake creates a Game.sav holding an empty Game root when none exists. Start enables the bonus
 * game button only when Adq.sav has all four named entries under its AddQuest root.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Xml.XPath;

[System.Serializable]
public class StartMenu : MonoBehaviour
{
	public UnityEngine.UI.Button BonusGame;

	public void Awake()
	{
		if (!File.Exists("Data/Save/Game.sav"))
		{
			StreamWriter write = new StreamWriter("Data/Save/Game.sav");
			write.Write("<Game></Game>");
			write.Close();
		}
	}

	public void Start()
	{
		if (File.Exists("Data/Save/Adq.sav"))
		{
			XmlDocument doc = new XmlDocument();
			// Without a resolver, external references in the save file are not fetched.
			doc.XmlResolver = null;
			doc.Load("Data/Save/Adq.sav");
			if (!(doc.SelectNodes("/AddQuest/PochaStory")[0] == null) && !(doc.SelectNodes("/AddQuest/MelondMusicStory")[0] == null) && !(doc.SelectNodes("/AddQuest/DollisaGame")[0] == null) && !(doc.SelectNodes("/AddQuest/BookFlower")[0] == null))
				BonusGame.interactable = true;
		}
	}
}
