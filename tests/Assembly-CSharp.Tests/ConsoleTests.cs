/*
 * Tests the console. Open registers the LevelForest scene built by Level, loads it and finds the
 * console that CreateConsole spawned. Type puts a line in the input field, calls Enter, records
 * whether the console's sound started, then steps one frame. Key holds a button or key for one
 * frame. The fields are filled by Open, Level and Type, and read by the tests.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

namespace AssemblyCSharp.Tests
{
	public class ConsoleTests : GameTest
	{
		ConsoleInterface console;
		GameObject player, head;
		bool sound;

		[Fact]
		public void TypedCommandsAnswerAndLevelLoadGoesThroughLevelLoading()
		{
			Open();
			Type("help");
			// Replies come first, above the echoed line, and the newest entry is at the top.
			Assert.StartsWith("Game: BRASARIO - Fariwalk: The Prelude \n\tVERSION: 1.5", console.InfoTxt.text);
			Assert.True(sound);
			Type("test");
			Type("white fog");
			Assert.StartsWith("Fog White!\nwhite fog\nTest OK!\ntest\nGame: ", console.InfoTxt.text);
			// "white fog" sets fog colour and density and the camera's far plane.
			Assert.Equal(Color.white, RenderSettings.fogColor);
			Assert.Equal(0.1f, RenderSettings.fogDensity);
			Assert.Equal(150, Camera.main.farClipPlane);

			// "level load" goes through the LevelLoading scene, keeps the wanted level in
			// GlobalGame and keeps the same console.
			Type("level load LevelForest");
			Assert.Equal("LevelLoading", SceneManager.GetActiveScene().name);
			Assert.Equal("LevelForest", GlobalGame.LevelNameLoading);
			Assert.Same(console, GameObject.FindWithTag("Console").GetComponent<ConsoleInterface>());
			Assert.StartsWith("\tLevel Load: LevelForest\n", console.InfoTxt.text);
		}

		[Theory]
		[InlineData("help", "Game: BRASARIO - Fariwalk: The Prelude \n\tVERSION: 1.5\n\t2017-2017\nhelp\n", true)]
		[InlineData("test", "Test OK!\ntest\n", true)]
		[InlineData("clear", "Clear!\n", true)]
		[InlineData("nonsense", "nonsense\n", false)]
		[InlineData("", "", false)]
		[InlineData("`", "", false)]
		public void EnterEchoesTheLineAndARecognisedCommandPlaysTheSound(string line, string text, bool played)
		{
			Open();
			// "clear" gets old text to remove; the expected "Clear!\n" shows it is gone.
			console.InfoTxt.text = line == "clear" ? "old\n" : "";
			Type(line);
			Assert.Equal(text, console.InfoTxt.text);
			Assert.Equal(played, sound);
			Assert.Equal("", console.Inpf.text);
		}

		[Fact]
		public void InfoTextKeepsTheNewestFirstAndCutsTheOldestPast1023()
		{
			Open();
			Type(new string('x', 600));
			Type(new string('y', 600));
			// 600 y, a newline and 422 x make 1023 characters; the older text is cut to fit.
			Assert.Equal(new string('y', 600) + "\n" + new string('x', 422), console.InfoTxt.text);
		}

		[Fact]
		public void ConsoleButtonOpensAndClosesAndGivesTheSelectionBack()
		{
			Open();
			GameObject menu = new GameObject("Menu");
			// The selection held before opening comes back after closing.
			EventSystem.current.SetSelectedGameObject(menu);
			Key("Console");
			Assert.True(console.Console.activeSelf);
			Assert.True(console.InfoTxt.gameObject.activeSelf);
			Host.Step();
			Assert.Same(console.Console, EventSystem.current.currentSelectedGameObject);

			Key("Console");
			Assert.False(console.Console.activeSelf);
			Assert.False(console.InfoTxt.gameObject.activeSelf);
			Assert.Same(menu, EventSystem.current.currentSelectedGameObject);
		}

		[Fact]
		public void UpAndDownRecallTheHistoryWhichDropsTheOldestWhenFull()
		{
			Open();
			Key("Console");
			// Empty and "`" lines are not kept, so the history is a, b, c. Up past the newest
			// gives c then b; Down goes back to c and then to an empty line.
			foreach (string s in new[] { "a", "b", "", "`", "c" }) Type(s);
			string[] seen = new string[5];
			KeyCode[] keys = { KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.UpArrow };
			for (int i = 0; i < keys.Length; i++)
			{
				Key(keys[i]);
				seen[i] = console.Inpf.text;
			}
			Assert.Equal(new[] { "c", "b", "c", "", "c" }, seen);

			for (int i = 0; i < 48; i++) Type("n" + i);
			Key(KeyCode.UpArrow);
			Assert.Equal("n47", console.Inpf.text);
			// After 60 presses Up stops on c, so a and b have been dropped from the full history.
			for (int i = 0; i < 60; i++) Key(KeyCode.UpArrow);
			Assert.Equal("c", console.Inpf.text);
		}

		[Fact]
		public void FlyModTogglesNoclipAndThePlayerFliesWhereItLooks()
		{
			Open();
			Host.SetAxis("Vertical", 1);
			// The head pitched to -90 looks up, so forward input in fly mode raises the player by
			// more than 0.3 in 10 frames. Once fly mode is off, his height drops.
			head.transform.localEulerAngles = new Vector3(-90, 0, 0);
			Type("fly mod");
			Assert.True(GlobalInterfaceC.Noclip);
			Assert.StartsWith("Fly Mod Active!\n", console.InfoTxt.text);
			float y = player.transform.position.y;
			Host.Step(10);
			Assert.True(player.transform.position.y > y + 0.3f);

			Type("fly mod");
			Assert.False(GlobalInterfaceC.Noclip);
			Assert.StartsWith("Fly Mod Deactive!\n", console.InfoTxt.text);
			Host.SetAxis("Vertical", 0);
			y = player.transform.position.y;
			Host.Step();
			Assert.True(player.transform.position.y < y);
		}

		[Fact]
		public void SavedPositionAndFogComeBackWithTheLevelAndOneConsoleStays()
		{
			Open();
			Type("fly mod");
			Type("white fog");
			player.transform.position = new Vector3(1, 2, 3);
			player.transform.eulerAngles = new Vector3(0, 90, 0);
			head.transform.localEulerAngles = new Vector3(30, 0, 0);
			Type("save position");
			Assert.StartsWith("Save!\n", console.InfoTxt.text);
			// Writes Data/GaDe/Info.txt, position lines first, then rotation.
			Type("player transform file");
			Assert.StartsWith("Info Update!\n", console.InfoTxt.text);
			Assert.StartsWith("Position X = 1\nPosition Y = 2\nPosition Z = 3\n-----------------\nRotation X = 90", File.ReadAllText("Data/GaDe/Info.txt"));

			// Reloading the level restores the saved pose, the fog density and a single console.
			Type("level LevelForest");
			Assert.True(sound);
			Assert.StartsWith("Level: LevelForest\n", console.InfoTxt.text);
			Assert.Equal(new Vector3(1, 2, 3), player.transform.position);
			Assert.Equal(90, player.transform.eulerAngles.y, 3);
			Assert.Equal(30, head.transform.eulerAngles.x, 3);
			Assert.Equal(0.1f, GameObject.FindWithTag("GameController").GetComponent<MainReLighting>().density);
			Assert.Single(GameObject.FindGameObjectsWithTag("Console"));

			// Quitting writes the level and player save files.
			Type("quit");
			Assert.True(Application.HasQuit);
			Assert.True(File.Exists("Data/Save/LevelForest.sav"));
			Assert.Contains("PositionX=\"1\"", File.ReadAllText("Data/Save/Player.sav"));
		}

		/// <summary>The level as the example builds it, loaded as a scene.</summary>
		void Open()
		{
			Host.AddScene("LevelForest", Level);
			SceneManager.LoadScene("LevelForest");
			Host.Step(2);
			console = GameObject.FindWithTag("Console").GetComponent<ConsoleInterface>();
		}

		void Level()
		{
			Make("GameController", "GameController", typeof(StartGameAwake), typeof(GlobalGame), typeof(StartGameProgress), typeof(GlobalInventary), typeof(MainReLighting));
			player = Make("Player", "Player", typeof(FirstPersonController), typeof(AudioSource));
			head = Make("Camera", "MainCamera", typeof(Camera));
			head.transform.SetParent(player.transform);
			// The object is inactive while the component is added and set, so it wakes up with
			// NameFile and NameLevel already in place.
			Woken<SavingMass>("MainSave", "MainSave", s => { s.NameFile = "LevelForest"; s.NameLevel = "LevelForest"; });

			// The input field and info text start as inactive children. ActivationObjects lists
			// the info text so it opens and closes with the console.
			GameObject prefab = Make("Console", "Console", typeof(ConsoleInterface), typeof(ConsoleClassicPart), typeof(CnslPart1), typeof(AudioSource));
			ConsoleInterface c = prefab.GetComponent<ConsoleInterface>();
			c.ConsoleClassic = prefab.GetComponent<ConsoleClassicPart>();
			c.ConsolePart1 = prefab.GetComponent<CnslPart1>();
			prefab.GetComponent<AudioSource>().clip = AudioClip.Create("Console", 4410, 1, 44100, false);
			c.Console = Make("InputField", null, typeof(InputField));
			c.Inpf = c.Console.GetComponent<InputField>();
			c.InfoTxt = Make("InfoTxt", null, typeof(Text)).GetComponent<Text>();
			c.ActivationObjects = new[] { c.InfoTxt.gameObject };
			foreach (GameObject child in new[] { c.Console, c.InfoTxt.gameObject })
			{
				child.transform.SetParent(prefab.transform);
				child.SetActive(false);
			}
			Woken<CreateConsole>("CreateConsole", null, cc => cc.ConsolePrefab = Host.Prefab(prefab));
		}

		static void Woken<T>(string name, string tag, Action<T> set) where T : Component
		{
			GameObject go = Make(name, tag);
			go.SetActive(false);
			T c = go.AddComponent<T>();
			set(c);
			go.SetActive(true);
		}

		void Type(string line)
		{
			AudioSource au = console.GetComponent<AudioSource>();
			// Stopping first means isPlaying reflects only this Enter.
			au.Stop();
			console.Inpf.text = line;
			console.Enter();
			sound = au.isPlaying;
			Host.Step();
		}

		static void Key(string button)
		{
			// The button is held for exactly one frame, then released.
			Host.Press(button);
			Host.Step();
			Host.Release(button);
		}

		static void Key(KeyCode key)
		{
			Host.Press(key);
			Host.Step();
			Host.Release(key);
		}
	}
}
