/*
 * Quest cell in a panel. Load marks it complete when the save file holds an element named
 * NameQuest, and Click sends the cell's position, icon, name line, localized description and
 * completion flag to MainPanel.
 */
using UnityEngine;
using UnityEngine.UI;

public class CaseAddoneQuest : MonoBehaviour
{
	// variables
	public GamePlayPanel MainPanel;
	public Sprite ImageIcon;
	public string FileText;
	public int NameNum;
	public int DesNum;
	public Image CircleGreen;
	public string NameQuest;
	public int StrokeName;
	[HideInInspector]
	public bool Active;
	private string TextNone;

	// constructor
	public CaseAddoneQuest()
	{
	}

	// functions
	public void Start()
	{
		TextNone = System.IO.File.ReadAllLines($"Data/Languages/{GlobalGame.Language}/Gamint/Menu.txt")[5];
	}

	public void Click()
	{
		// DesNum is one-based, so DesNum 1 reads the file's first line.
		string TextInfo = System.IO.File.ReadAllLines($"Data/Languages/{GlobalGame.Language}/Gamint/{FileText}.txt")[DesNum - 1]; //check description
		// The cell's anchored position is raised 3 units, and Active is true only after
		// QuestComplete has run.
		MainPanel.ClickCase(GetComponent<RectTransform>().anchoredPosition + new Vector2(0, 3), ImageIcon, StrokeName, TextInfo, Active);
	}

	public void Load()
	{
		System.Xml.XmlDocument savers = new System.Xml.XmlDocument();
		savers.XmlResolver = null;
		savers.Load("Data/Save/Adq.sav");
		if(savers.SelectSingleNode($"/AddQuest/{NameQuest}") != null) //if quest complete
		{
			QuestComplete();
		}
	}

	public void QuestComplete()
	{
		GetComponent<Image>().color = new Vector4(1, 1, 1, 1);
		CircleGreen.color = new Vector4(0.9f, 0.9f, 0.9f, 1);
		Active = true;
	}
}
