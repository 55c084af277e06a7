/*
 * Tracks a named quest in two XML files whose root is AddQuest, where each quest is an empty child
 * element named NameQuest. Awake invokes _EventLoad when Adqrt.sav already holds that element, and
 * creates either file with an empty root if it is absent. Save shows the Interface/NewQuest prefab
 * the first time, runs the linked SavingPlayer save, records the quest in both files and invokes
 * _EventSave.
 */
using System;

[System.Serializable]
public class SavingQuestAddone : UnityEngine.MonoBehaviour
{
	public string NameQuest;
	public UnityEngine.Events.UnityEvent _EventLoad;
	public UnityEngine.Events.UnityEvent _EventSave;
	public SavingPlayer SavePlayer;
	private bool clt;

	public SavingQuestAddone()
	{
	}

	public virtual void Awake()
	{
		if (System.IO.File.Exists("Data/Save/Adqrt.sav"))
		{
			System.Xml.XmlDocument MapDocument = new System.Xml.XmlDocument();
			MapDocument.Load("Data/Save/Adqrt.sav");
			// NameQuest is used both as an element name and as an XPath step, so it must be a
			// valid XML name.
			if (MapDocument.SelectNodes("/AddQuest/" + NameQuest)[0] != null)
			{
				_EventLoad.Invoke();
			}
		}
		if (!System.IO.File.Exists("Data/Save/Adqrt.sav") || !System.IO.File.Exists("Data/Save/Adq.sav"))
		{
			System.IO.StreamWriter sw = null;
			if (!System.IO.File.Exists("Data/Save/Adqrt.sav"))
			{
				sw = new System.IO.StreamWriter("Data/Save/Adqrt.sav");
				sw.Write("<AddQuest></AddQuest>");
				sw.Close();
			}
			if (!System.IO.File.Exists("Data/Save/Adq.sav"))
			{
				sw = new System.IO.StreamWriter("Data/Save/Adq.sav");
				sw.Write("<AddQuest></AddQuest>");
				sw.Close();
			}
		}
	}

	public virtual void Save()
	{
		if (!clt)
		{
			UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Interface/NewQuest"));
			clt = true;
		}
		if (SavePlayer != null)
		{
			SavePlayer.Save();
		}
		System.Xml.XmlDocument MapDocument = new System.Xml.XmlDocument();
		System.Xml.XmlNode mapElement = null;
		System.Xml.XmlNode nod = null;
		MapDocument.Load("Data/Save/Adqrt.sav");
		mapElement = MapDocument.SelectSingleNode("AddQuest");
		// Adqrt.sav gets a new element on every call, while Adq.sav below gains one only when it
		// is missing.
		nod = MapDocument.CreateElement(NameQuest);
		mapElement.AppendChild(nod);
		MapDocument.Save("Data/Save/Adqrt.sav");
		MapDocument = new System.Xml.XmlDocument();
		MapDocument.Load("Data/Save/Adq.sav");
		if (MapDocument.SelectNodes("/AddQuest/" + NameQuest)[0] == null)
		{
			mapElement = MapDocument.SelectSingleNode("AddQuest");
			nod = MapDocument.CreateElement(NameQuest);
			mapElement.AppendChild(nod);
		}
		MapDocument.Save("Data/Save/Adq.sav");
		_EventSave.Invoke();
	}

	public virtual void CallTableSave()
	{
		UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Interface/NewQuest"));
		clt = true;
	}

	public virtual void OnlySave()
	{
		// Setting clt first suppresses the prefab for this one call; clt is left false afterwards.
		clt = true;
		Save();
		clt = false;
	}

	public virtual void CallSaveGame()
	{
		UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Interface/NewSave"));
	}
}
