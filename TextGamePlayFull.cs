/*
 * Each time it is enabled, shows the full-progress percentage after the uppercased 24th entry of
 * the language's menu file.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class TextGamePlayFull : MonoBehaviour
{
	
Text _text;
	
public virtual void OnEnable (){
		_text = GetComponent<Text>();
		_text.text=(System.IO.File.ReadAllLines("Data/Languages/"+GlobalGame.Language+"/Gamint/Menu.txt")[23].ToUpper()+": "+ThePrelude_Progress.ProgressFull)+"%";

	
}
	
}
