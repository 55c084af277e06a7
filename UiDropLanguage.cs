/*
 * Language picker. On enable it reads the language list, finds the index of GlobalGame.Language,
 * and shows that entry's display name, the uppercased first line of its Lang.txt. Left and Right
 * cycle with wraparound, tinting Ok red when the shown entry differs from the applied one; Apply
 * stores the choice and makes each TableLocal entry reload.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

[System.Serializable]
public class UiDropLanguage : MonoBehaviour {
	
	public AudioSource AudioClick;
	
	public LanguageLoadText[] TableLocal;
	
	string[] Language;
	
	Text _TextUi;
	
	Image _OkImage;
	
	int i;
	/// <summary>
	/// Index of the applied language; i is the one currently displayed.
	/// </summary>
	int iChanging;
	
	public void OnEnable () {
		
		Language = File.ReadAllLines("Data/Languages/Languages.txt");
		
		_OkImage = gameObject.transform.Find("Ok").GetComponent<Image>();
		
		_TextUi = gameObject.transform.Find ("Text").GetComponent<Text>();
		
		i = 0;
		while(	i < Language.Length	)
		{
			// Last match wins; with no match iChanging keeps its previous value, 0 on first
			// enable.
			if(GlobalGame.Language == Language[i])
			iChanging = i;
			
			i++;
		}
		// Each change of display reads the language's file from disk again.
		_TextUi.text = File.ReadAllLines("Data/Languages/" + Language[iChanging] + "/Lang.txt")[0].ToUpper();
		i = iChanging;
	}
	
	public void Left()
	{
		i --;
		
		if(i < 0)
			i = Language.Length - 1;
		
		_TextUi.text = File.ReadAllLines("Data/Languages/" + Language[i] + "/Lang.txt")[0].ToUpper();
			
		if(i == iChanging)
			_OkImage.color = new Vector4(1, 1, 1, 1);
			
		if(i != iChanging)
			_OkImage.color = new Vector4(1, 0, 0, 1);
		
		AudioClick.Play();
	}
	
	public void Right()
	{
		i ++;
		
		if(i > Language.Length - 1)
			i = 0;
		
		_TextUi.text = File.ReadAllLines("Data/Languages/" + Language[i] + "/Lang.txt")[0].ToUpper();
			
		if(i == iChanging)
			_OkImage.color = new Vector4(1, 1, 1, 1);
			
		if(i != iChanging)
			_OkImage.color = new Vector4(1, 0, 0, 1);
		
		AudioClick.Play();
	}
	
	public void Apply()
	{
		// Applying the already applied entry does nothing, not even the click sound.
		if(i != iChanging)
		{
			iChanging = i;
			
			PlayerPrefs.SetString("Language", "" + Language[i]);
			
			GlobalGame.Language = Language[i];
			
			for (int a = 0; a < TableLocal.Length; a++) 
			{
	            TableLocal[a].ResetLanguage();
	        }
		
			
			_OkImage.color = new Vector4(1, 1, 1, 1);
			
			AudioClick.Play();
		}
		
	}
}
