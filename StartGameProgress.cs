/*
 * On startup, rebuilds the static ThePrelude_Progress totals from the save files, or creates an
 * empty progress file when none exists. Load resets both totals to zero and recomputes them from
 * scratch, so calling it twice gives the same result rather than counting progress twice.
 */
using UnityEngine;
using System.IO;
using System.Xml;

[System.Serializable]
public class StartGameProgress : MonoBehaviour
{

void  Awake (){
		
	
		if (File.Exists("Data/Save/Progress.sav"))
		{		
		Load();
		}
		
		if (!File.Exists("Data/Save/Progress.sav"))
		{
			
		StreamWriter sw=null;
		sw = new StreamWriter("Data/Save/Progress.sav");
		sw.Write("<prgs></prgs>");
		sw.Close();
		}
		
		
		
	}

	
public virtual void Load (){
	
	ThePrelude_Progress.ProgressFull = 0;
	ThePrelude_Progress.ProgressStory = 0;

	if(File.Exists("Data/Save/Progress.sav"))
		{
		XmlDocument doc = new XmlDocument();
		doc.Load("Data/Save/Progress.sav");
		XmlNode node=null;
	
		// Each of the four story elements and the bonus adds a fixed share once, based only on
		// whether the element is present; its content is not read.
		if (doc.SelectSingleNode ("/prgs/PochaStory") !=null){
				ThePrelude_Progress.PochaStr=true;
				ThePrelude_Progress.ProgressFull+=4;
		}
			
		if (doc.SelectSingleNode ("/prgs/DollisaGame") !=null){
				ThePrelude_Progress.DollisaStr=true;
				ThePrelude_Progress.ProgressFull+=4;
				
				}
			
		if (doc.SelectSingleNode ("/prgs/MelondMusicStory") !=null){
				ThePrelude_Progress.MelondStr=true;
				ThePrelude_Progress.ProgressFull+=4;
		}
			
		if (doc.SelectSingleNode ("/prgs/BookFlower") !=null){
				ThePrelude_Progress.BookStr=true;
				ThePrelude_Progress.ProgressFull+=4;
		}
			
		if (doc.SelectSingleNode ("/prgs/Bonus") !=null){
				ThePrelude_Progress.ProgressFull+=2;
				ThePrelude_Progress.Bonus=true;
		}
			
		if (doc.SelectSingleNode ("/prgs/Main") !=null)
		{
				node =doc.SelectNodes("/prgs/Main")[0];

				ThePrelude_Progress.MainGame= (int)float.Parse(node.Attributes["x"].Value);
				ThePrelude_Progress.ProgressFull=(int)(ThePrelude_Progress.ProgressFull+float.Parse(node.Attributes["x"].Value));
			
		}
			
		if (doc.SelectSingleNode ("/prgs/Artefacts")!=null)
		{
				
				node =doc.SelectNodes("/prgs/Artefacts")[0];
				// Artefacts are stored as a count and weighted by 4; for example, an x of 3 adds
				// 12 percent.
				ThePrelude_Progress.ProgressFull=(int)(ThePrelude_Progress.ProgressFull+float.Parse(node.Attributes["x"].Value)*4);
		}
	  } 
		
		XmlDocument storyDoc = new XmlDocument();
		
		if(File.Exists("Data/Save/ProgressStory.sav"))
		{
		   storyDoc.Load("Data/Save/ProgressStory.sav");

				XmlNode node=null;
				
				// The story total is taken directly from the stored Main value rather than added
				// to anything.
				node =storyDoc.SelectNodes("/prgs/Main")[0];
				ThePrelude_Progress.ProgressStory= (int)float.Parse(node.Attributes["x"].Value);	
		}
		
		
	}
}
