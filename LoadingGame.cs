/*
 * Loads GlobalGame.LevelNameLoading in the background and holds its activation. Start shows a
 * random loading icon, reads the "LoadKlick" preference, waits 2.1 seconds and calls Load. Update
 * then detects the finished load and, when LoadKlick is on, pulses a continue prompt. Pressing
 * Space, or having LoadKlick off, starts the BlackScreen fade and sets LevelEnd.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[System.Serializable]
public class LoadingGame : MonoBehaviour
{
	public Image ImgScreen;
	public Text ImgContUI;
	public Text LoadingText;
	public BlackScreen ScriptBS;
	public string TestBuild;
	public GameObject[] Icload;
	bool ContLe;
	bool End;
	bool LevelEnd;
	AsyncOperation Loading;
	bool pulseFalling;
	int _time;

	bool LoadKlick;

	public void Awake()
	{
		// With no target set, TestBuild is loaded instead, so the scene can run on its own.
		if (GlobalGame.LevelNameLoading == null)
		{
			GlobalGame.LevelNameLoading = TestBuild;
			print(1);
		}
	}

	public IEnumerator Start()
	{
		Instantiate(Icload[Random.Range(0, Icload.Length)]);
		var ic = ImgContUI.color;
		ic.a = 0;
		ImgContUI.color = ic;
		// A missing preference reads as 1, so the continue prompt is on by default.
		if (PlayerPrefs.GetInt("LoadKlick", 1) == 0)
			LoadKlick = false;
		if (PlayerPrefs.GetInt("LoadKlick", 1) == 1)
			LoadKlick = true;
		yield return new WaitForSeconds(2.1f);
		Load();
	}

	// Update is called once per frame
	public void Update()
	{
		if (!ContLe)
			if (!(ImgContUI.color.a <= 0))
			{
				var color = ImgContUI.color;
				color.a = color.a - 0.05f;
				ImgContUI.color = color;
			}

		if (ContLe)
			_time++;

		// The prompt waits ten frames after loading ends. Its alpha then climbs 0.01 per frame
		// until past 1 and falls 0.005 per frame until under 0.5.
		if (ContLe && _time > 10)
		{
			if (LoadKlick)
			{
				if (!pulseFalling)
				{
					var color = ImgContUI.color;
					color.a = color.a + 0.01f;
					ImgContUI.color = color;
					if (!(ImgContUI.color.a <= 1))
						pulseFalling = true;
				}
				if (pulseFalling)
				{
					var color = ImgContUI.color;
					color.a = color.a - 0.005f;
					ImgContUI.color = color;
					if (!(ImgContUI.color.a >= 0.5f))
						pulseFalling = false;
				}
			}

			if (Input.GetButtonDown("Space") || !LoadKlick)
			{
				ScriptBS.end = true;
				LevelEnd = true;
				ContLe = false;
			}
		}

		//Конецт загрузки
		if (!(Loading == null))
			if (!(Loading.progress < 0.9f))
				if (!ContLe)
					if (!ScriptBS.end)
					{
						// Reached once progress hits 0.9, where an async load waits while
						// allowSceneActivation is false, and only if the fade has not already
						// begun.
						ContLe = true;
						LoadingText.text = string.Empty;
					}

		if (LevelEnd)
			if (!(ImgScreen.color.a <= 1))
				if (!(AudioListener.volume >= 0))
					Loading.allowSceneActivation = true;
	}

	public void Load()
	{
		Loading = SceneManager.LoadSceneAsync( GlobalGame.LevelNameLoading );
		// Holds the loaded scene back from activating until Update releases it.
		Loading.allowSceneActivation = false;
	}
}
