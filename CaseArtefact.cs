/*
 * Grid cell for one artefact. LoadStart reads its found state from the artefact save file and
 * shows the icon; for found artefacts it also whitens the icon and raises the panel's counter.
 * Click opens the artefact, or plays the locked sound if it was not found.
 */
using UnityEngine;
using UnityEngine.UI;


public class CaseArtefact : MonoBehaviour
{
	public Image Img;
	public int NumArtefact;
	[HideInInspector]
	public MainIntArtefacts ScrMain;
	private bool Exists;


	// "loading" functions
	public void LoadStart()
	{
		if(System.IO.File.Exists("Data/Save/Artefacts.sav")) 
		{
			System.Xml.XmlDocument loadXmlDocument = new System.Xml.XmlDocument();
			loadXmlDocument.XmlResolver = null;
			loadXmlDocument.Load("Data/Save/Artefacts.sav");
			System.Xml.XmlNode TextIn = null;
			// The element is named after the artefact's Name, and Exists stays false when the file
			// or element is absent or the attribute is not "1".
			if(loadXmlDocument.SelectNodes($"/Artefacts/{ScrMain.Artefacts[NumArtefact].Name}")[0] != null)
			{
				TextIn = loadXmlDocument.SelectNodes($"/Artefacts/{ScrMain.Artefacts[NumArtefact].Name}")[0];
				if(TextIn.Attributes["Exists"].Value == "1")
				{
					Exists = true;
				}
			}
		}

		Img.sprite = ScrMain.Artefacts[NumArtefact].Icon;

		if(Exists == true)
		{
			Img.color = Color.white;
			ScrMain.ReTextFound();
		}
	}


	// functions
	public void Click()
	{
		if(Exists == true)
		{
			ScrMain.ClickCase(NumArtefact);
		} else {
			ScrMain.NoneSd();
		}
	}
}
