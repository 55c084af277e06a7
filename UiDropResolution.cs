/*
 * Resolution picker. On enable it copies distinct sizes from Screen.resolutions that are at least
 * 635 wide and taller than 475 into _Resolutions, and marks the current screen size as applied.
 * Left and Right cycle within 0..iMax, tinting Ok red for an unapplied choice. Apply switches
 * resolution, keeping the fullscreen mode, and saves width and height to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ResolutionChoose
{
	public int _Width;
	public int _Height;
}

[System.Serializable]
public class UiDropResolution : MonoBehaviour {
	
	public AudioSource AudioClick;
	
	/// <summary>
	/// Capacity of 50 sizes; OnEnable overwrites entries by index.
	/// </summary>
	public ResolutionChoose[] _Resolutions = new ResolutionChoose[50];
	
	Text _TextUi;
	
	Image _OkImage;
	
	int i;
	int iChanging;
	int iMax;
	
	public void OnEnable () {
		
		//Resolution Set
		var resolutions = Screen.resolutions;
		int CountRes = 0;
		Vector2 ResPast = new Vector2();
		bool Find = false;
		foreach (var res in resolutions)
		{
			// Compares only with the previous entry, so adjacent repeats of one size are skipped,
			// such as the same size at several refresh rates.
			if(ResPast != new Vector2(res.width, res.height))
			{
				if(res.width >= 635 && res.height > 475)
				{
					_Resolutions[CountRes]._Width = res.width;
					_Resolutions[CountRes]._Height = res.height;
					
					// Last filled index, the upper bound that Left and Right wrap around.
					iMax = CountRes;
					
					// Find keeps the first match; if the current size is absent, i and iChanging
					// keep their previous values.
					if(res.width == Screen.width && res.height == Screen.height && Find == false)
					{
						Find = true;
						iChanging = CountRes;
						i = CountRes;
					}
					
					CountRes ++;
				
				}
				
				ResPast = new Vector2(res.width, res.height);
			}
		}
		
		_OkImage = gameObject.transform.Find("Ok").GetComponent<Image>();
		
		_TextUi = gameObject.transform.Find ("Text").GetComponent<Text>();
		
		// Shown as width x height, for example 1920x1080.
		_TextUi.text = "" + _Resolutions[iChanging]._Width + "x" + _Resolutions[iChanging]._Height;
		
	}
	
	public void Left()
	{
		i --;
		
		if(i < 0)
			i = iMax;
		
		_TextUi.text = "" + _Resolutions[i]._Width + "x" + _Resolutions[i]._Height;
			
		if(i == iChanging)
			_OkImage.color = new Vector4(1, 1, 1, 1);
			
		if(i != iChanging)
			_OkImage.color = new Vector4(1, 0, 0, 1);
		
		AudioClick.Play();
	}
	
	public void Right()
	{
		i ++;
		
		if(i > iMax)
			i = 0;
		
		_TextUi.text = "" + _Resolutions[i]._Width + "x" + _Resolutions[i]._Height;
		
		if(i == iChanging)
			_OkImage.color = new Vector4(1, 1, 1, 1);
			
		if(i != iChanging)
			_OkImage.color = new Vector4(1, 0, 0, 1);
		
		AudioClick.Play();
	}
	
	public void Apply()
	{
		// No change and no click when the shown size is already applied.
		if(i != iChanging)
		{
			Screen.SetResolution(_Resolutions[i]._Width, _Resolutions[i]._Height, Screen.fullScreen);
			
			iChanging = i;
			
			PlayerPrefs.SetInt("XScreen", _Resolutions[i]._Width);
			PlayerPrefs.SetInt("YScreen", _Resolutions[i]._Height);
			
			_OkImage.color = new Vector4(1, 1, 1, 1);
			
			AudioClick.Play();
		}
		
	}
}
