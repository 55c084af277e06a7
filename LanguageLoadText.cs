using UnityEngine;
using UnityEngine.UI;
using System.IO;

/// <summary>
/// Puts line NumberText (from 1) of Data/Languages/&lt;Language&gt;/Gamint/&lt;TextFile&gt;.txt
/// into the Text on this object, when enabled and when the language changes.
/// </summary>
[System.Serializable]
public class LanguageLoadText : MonoBehaviour {

	public string TextFile;
	public int NumberText;

	public void OnEnable()
	{
		ResetLanguage();
	}

	/// <summary>
	/// UiDropLanguage.Apply calls this after it has set GlobalGame.Language.
	/// </summary>
	public void ResetLanguage()
	{
		GetComponent<Text>().text = File.ReadAllLines("Data/Languages/" + GlobalGame.Language + "/Gamint/" + TextFile + ".txt")[NumberText - 1];
	}
}
