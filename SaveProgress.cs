/*
 * Records game progress in an XML save file under a prgs root and adds each newly gained step to
 * the static ThePrelude_Progress totals and to Steam achievements. Callers set the public fields
 * and then call Save, which creates the file through NoFile if it is absent, updates artefacts,
 * main story, bonus and a named add-on quest, and writes the file back. A nonzero MainStory also
 * passes through Savemainstory, which tracks the same value in a separate story file.
 */
using UnityEngine;
using System.IO;
using Steamworks;
using System.Xml;

[System.Serializable]
public class SaveProgress : MonoBehaviour
{
	
public int MainStory;
public string NameAddoneQuest;
public bool Artefact;
public bool Bonus;

public CGameID m_GameID;
public AppId_t appID;


public virtual void Save (){ 
			
						
	if (SteamOff.SteamActive){
             appID=SteamUtils.GetAppID();
			m_GameID = new CGameID(SteamUtils.GetAppID());
	}
	if(!File.Exists("Data/Save/Progress.sav"))
	{
		NoFile();
	}
	
	XmlDocument doc=new XmlDocument();	
	doc.Load("Data/Save/Progress.sav");
        XmlNode root = doc.SelectNodes("prgs")[0];
		XmlNode node=null;
		XmlAttribute att=null;

			
			// Each Save with Artefact set counts one more artefact, up to 8, and each is worth 4
			// percent; for example, a stored 7 becomes 8, adds 4 and unlocks the all-artefacts
			// achievement.
			if(Artefact)
			{
				int value=0;
				if (doc.SelectNodes("/prgs/Artefacts")[0]==null)
				{
				 node = doc.CreateElement("Artefacts");
                 att=doc.CreateAttribute("x");
				node.Attributes.Append(att);
				root.AppendChild(node);
				}
				else 
				{
				value= (int)float.Parse(doc.SelectNodes("/prgs/Artefacts")[0].Attributes["x"].Value) ;
				}
				
				node =doc.SelectNodes("/prgs/Artefacts")[0];
				
				if(value<8)
				{
					value++;
					ThePrelude_Progress.ProgressFull+=4;
					if (value==8 && SteamOff.SteamActive)
					{
						SteamUserStats.SetAchievement("ACHIEVEMENT_ALL_ARTEFACTS");
						SteamUserStats.StoreStats();
					}

					att = doc.SelectNodes("/prgs/Artefacts")[0].Attributes[0];
					att.Value=string.Empty+value;
					node.Attributes.Append(att);
					root.AppendChild(node);
				}
			
			}
		
		// Main progress only grows: a stored 10 with MainStory 15 adds 5 percent and stores 15,
		// while a lower MainStory leaves the file value unchanged.
		if((MainStory!=0))
		{
		    Savemainstory();
			
			int value=0;
			if (doc.SelectNodes("/prgs/Main")[0]==null)
			{
				node = doc.CreateElement("Main");
				att=doc.CreateAttribute("x");
				node.Attributes.Append(att);
				root.AppendChild(node);
			}
			else 
			{
				value= (int)float.Parse(doc.SelectNodes("/prgs/Main")[0].Attributes["x"].Value);
			}
			if(value<MainStory)
			{
			ThePrelude_Progress.ProgressFull+=(MainStory-value);
			node =doc.SelectNodes("/prgs/Main")[0];
					
			att = doc.SelectNodes("/prgs/Main")[0].Attributes[0];
			att.Value=string.Empty+MainStory;
			node.Attributes.Append(att);
			root.AppendChild(node);
			}
		}
		

		// Bonus and the named quest each add their percentage only once, since the element's
		// presence marks them as already counted.
		if(Bonus && doc.SelectSingleNode ("/prgs/Bonus")==null)
		{
			
			node=doc.CreateElement("Bonus");
			root.AppendChild(node);
			ThePrelude_Progress.ProgressFull+=2;
			if (SteamOff.SteamActive)
			{
				SteamUserStats.SetAchievement("ACHIEVEMENT_BONUSWIN");
				SteamUserStats.StoreStats();
			}
		}
		
		 if ((NameAddoneQuest!=string.Empty) && doc.SelectSingleNode("/prgs/"+NameAddoneQuest)==null)
		{
			
			node=doc.CreateElement(NameAddoneQuest);
			root.AppendChild(node);
			ThePrelude_Progress.ProgressFull+=4;
			
		}
	 		
	
	
	
 	doc.Save("Data/Save/Progress.sav");
	
		
   // This is checked after the file is written, so the achievement fires when this save brings the
   // running total to exactly 100.
   if (ThePrelude_Progress.ProgressFull==100 &&SteamOff.SteamActive)
	{
		SteamUserStats.SetAchievement ("ACHIEVEMENT_100");
		SteamUserStats.StoreStats();
	}
    	
	}
		
	

	
public virtual void NoFile (){
	StreamWriter sw=null;
	sw = new StreamWriter("Data/Save/Progress.sav");
	sw.Write("<prgs></prgs>");
	sw.Close();

}
	
/// <summary>
/// Keeps the highest MainStory seen in ProgressStory.sav and adds any increase to ProgressStory,
/// using the same create-or-read pattern as Save.
/// </summary>
public virtual void Savemainstory (){

	if(!File.Exists("Data/Save/ProgressStory.sav"))
	{
		StreamWriter sw=null;
		sw = new StreamWriter("Data/Save/ProgressStory.sav");
		sw.Write("<prgs></prgs>");
		sw.Close();
	}
	
	XmlDocument doc=new XmlDocument();
	doc.Load("Data/Save/ProgressStory.sav");
    XmlNode root = doc.SelectNodes("prgs")[0];
	XmlNode node=null;
	XmlAttribute att=null;
	
	int value=0;
			
	if (doc.SelectNodes("/prgs/Main")[0]==null)
	{
		node = doc.CreateElement("Main");
		att=doc.CreateAttribute("x");
		node.Attributes.Append(att);
		root.AppendChild(node);
	}
	else 
	{
		value= (int)float.Parse(doc.SelectNodes("/prgs/Main")[0].Attributes["x"].Value);
	}
	if(value<MainStory)
	{
		ThePrelude_Progress.ProgressStory+=(MainStory-value);
		node = doc.SelectNodes("/prgs/Main")[0];
		
		att = doc.SelectNodes("/prgs/Main")[0].Attributes[0];
		att.Value=string.Empty+MainStory;
		node.Attributes.Append(att);
		root.AppendChild(node);
	}
	
	doc.Save("Data/Save/ProgressStory.sav");
		
	print ("PROGRESS STORY: "+ThePrelude_Progress.ProgressStory);



}
	
}
