/*
 * Moves the player to another scene: it stores the arrival position and rotation through MainSave,
 * hands the scene name to the BlackScreen found at Start, and records that name in
 * Data/Save/Continue.sav.
 */
using System;
using System.IO;
using UnityEngine;

[Serializable]
public class ExitInPlace : MonoBehaviour
{
  public  string SceneName;
  BlackScreen blscr;

	[HeaderAttribute("Next Player Position")]
	public SavingMass MainSave;
	public Vector3 _Position;
	public Vector2 _Rotation;

	public virtual void Start ()
	{
		blscr = GameObject.FindWithTag("GameController").transform.Find("Interface/BlackScreen").GetComponent<BlackScreen>();
	}
	
	public virtual void GoIn (  )
	{
		MainSave.NoSaveLevel();
		MainSave.SavePlayer(_Position , _Rotation);
		blscr.NextLoadingLevelName(SceneName);

	    	// The file is deleted and rewritten so it holds just the latest scene name.
	    	if (File.Exists(("Data/Save/Continue.sav")))
	    		File.Delete(("Data/Save/Continue.sav"));
    
	    	var writer = new StreamWriter(("Data/Save/Continue.sav"));
	    	writer.Write(SceneName);
	    	writer.Close();
	}
}
