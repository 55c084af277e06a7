// Plays the engine's part for one level: builds LevelForest as its scene would hold it, from the
// game's own classes, and types each line of standard input into the level's developer console.
// Run from the repository root, where the game finds Data/.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public static class Play
{
	public static void Main()
	{
		Host.AddScene("LevelForest", Level);
		Host.AddScene("LevelLoading", null);
		SceneManager.LoadScene("LevelForest");
		Host.Step();
		// The player opens the console.
		Host.Press("Console");
		Host.Step();
		Host.Release("Console");

		ConsoleInterface console = GameObject.FindWithTag("Console").GetComponent<ConsoleInterface>();
		string scene = SceneManager.GetActiveScene().name;
		string line;
		while (!Application.HasQuit && (line = Console.ReadLine()) != null)
		{
			string before = console.InfoTxt.text;
			console.Inpf.text = line;
			console.Enter();
			Host.Step();

			// The console puts its newest lines first and cuts the oldest.
			string text = console.InfoTxt.text;
			int added = 0;
			if (text != before)
				for (added = 1; added < text.Length && !before.StartsWith(text.Substring(added), StringComparison.Ordinal); added++) { }
			Console.Write(text.Substring(0, added));
			if (SceneManager.GetActiveScene().name != scene)
			{
				scene = SceneManager.GetActiveScene().name;
				Console.WriteLine("Scene: " + scene);
			}
		}
	}

	/// <summary>
	/// The level's scene. Objects whose fields the scene sets before Awake wake on activation.
	/// </summary>
	static void Level()
	{
		GameObject controller = new GameObject("GameController", typeof(StartGameAwake), typeof(GlobalGame), typeof(StartGameProgress), typeof(GlobalInventary), typeof(MainReLighting));
		controller.tag = "GameController";

		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<FirstPersonController>();
		player.AddComponent<PlayerLife>();
		player.AddComponent<AudioSource>();
		new GameObject("EyeHead", typeof(ObjectEyeHead)).transform.SetParent(player.transform);
		GameObject camera = new GameObject("Camera", typeof(Camera));
		camera.tag = "MainCamera";
		camera.transform.SetParent(player.transform);

		GameObject save = new GameObject("MainSave");
		save.tag = "MainSave";
		save.SetActive(false);
		SavingMass saving = save.AddComponent<SavingMass>();
		saving.NameFile = "LevelForest";
		saving.NameLevel = "LevelForest";
		save.SetActive(true);

		GameObject create = new GameObject("CreateConsole");
		create.SetActive(false);
		create.AddComponent<CreateConsole>().ConsolePrefab = ConsolePrefab();
		create.SetActive(true);
	}

	static GameObject ConsolePrefab()
	{
		GameObject prefab = new GameObject("Console");
		prefab.tag = "Console";
		ConsoleInterface console = prefab.AddComponent<ConsoleInterface>();
		console.ConsoleClassic = prefab.AddComponent<ConsoleClassicPart>();
		console.ConsolePart1 = prefab.AddComponent<CnslPart1>();
		prefab.AddComponent<AudioSource>().clip = AudioClip.Create("Console", 4410, 1, 44100, false);
		GameObject input = new GameObject("InputField", typeof(RectTransform), typeof(InputField));
		input.transform.SetParent(prefab.transform);
		input.SetActive(false);
		GameObject info = new GameObject("InfoTxt", typeof(RectTransform), typeof(Text));
		info.transform.SetParent(prefab.transform);
		info.SetActive(false);
		console.Inpf = input.GetComponent<InputField>();
		console.Console = input;
		console.InfoTxt = info.GetComponent<Text>();
		console.ActivationObjects = new GameObject[] { info };
		return Host.Prefab(prefab);
	}
}
