/*
 * Enables the continue button only when Continue.sav exists. Clicking passes that file's whole
 * text to the black screen as the next level name.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

[System.Serializable]
public class TableContinue : MonoBehaviour
{
	public BlackScreen ScriptScreen;
	Button bt;
	public void Start()
	{
		bt = GetComponent<Button>();
		if (File.Exists("Data/Save/Continue.sav"))
			bt.interactable = true;
	}

	//Открытие следующего уровня
	public void Click()
	{
		ScriptScreen.NextLoadingLevelName(File.ReadAllText("Data/Save/Continue.sav"));
		print(File.ReadAllText("Data/Save/Continue.sav"));
	}
}
