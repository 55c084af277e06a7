/*
 * Starts the black screen fade into the loading scene and stores NextLevel for that scene to load.
 */
using UnityEngine;

[System.Serializable]
public class MenuTableNextLevel : MonoBehaviour
{
	public string NextLevel;
	public BlackScreen ScriptScreen;
	//Открытие следующего уровня
	public void Click()
	{
		ScriptScreen.end = true;
		ScriptScreen.LevelName = "LevelLoading";
		GlobalGame.LevelNameLoading = NextLevel;
	}
}
