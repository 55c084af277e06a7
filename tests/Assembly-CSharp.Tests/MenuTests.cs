/*
 * Checks the menu components against the files and settings they read and write. Covered are the
 * start menu's Game.sav and bonus unlock, the continue and new-game tables that fade out and load
 * through LevelLoading, quitting, cursor state, the first language preference, and the language
 * and resolution choosers. Tests seed Data/Save and Data/Languages files or PlayerPrefs, set
 * fields on inactive objects, activate them, step the host and assert. Private helpers build those
 * inactive objects, the black fader and the chooser with its Ok image and Text label, and count
 * the steps until the loading scene is active.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace AssemblyCSharp.Tests
{
	public class MenuTests : GameTest
	{
		/// <summary>
		/// With no Game.sav and all four quest tags in Adq.sav, one step writes Game.sav as an
		/// empty Game element and enables the bonus button.
		/// </summary>
		[Fact]
		public void StartMenuWritesTheEmptyGameSaveAndUnlocksTheBonusGame()
		{
			Directory.CreateDirectory("Data/Save");
			File.WriteAllText("Data/Save/Adq.sav", "<AddQuest><PochaStory/><MelondMusicStory/><DollisaGame/><BookFlower/></AddQuest>");
			Button bonus = Make("BonusGame", null, typeof(Button)).GetComponent<Button>();
			bonus.interactable = false;
			GameObject menu = Inactive("Menu", typeof(StartMenu));
			menu.GetComponent<StartMenu>().BonusGame = bonus;
			menu.SetActive(true);
			Host.Step();

			Assert.Equal("<Game></Game>", File.ReadAllText("Data/Save/Game.sav"));
			Assert.True(bonus.interactable);
		}

		/// <summary>
		/// Each case misses one requirement: no Adq.sav at all, PochaStory missing, or BookFlower
		/// missing. In every case the button stays disabled.
		/// </summary>
		[Theory]
		[InlineData(null)]
		[InlineData("<AddQuest><MelondMusicStory/><DollisaGame/><BookFlower/></AddQuest>")]
		[InlineData("<AddQuest><PochaStory/><MelondMusicStory/><DollisaGame/></AddQuest>")]
		public void BonusGameStaysLockedWithoutAllFourQuestsAndAGameSaveIsKept(string adq)
		{
			// Game.sav already holds a Level element, so the final assert shows that the menu
			// leaves an existing save alone.
			Write("Data/Save/Game.sav", "<Game><Level/></Game>");
			if (adq != null) File.WriteAllText("Data/Save/Adq.sav", adq);
			Button bonus = Make("BonusGame", null, typeof(Button)).GetComponent<Button>();
			bonus.interactable = false;
			GameObject menu = Inactive("Menu", typeof(StartMenu));
			menu.GetComponent<StartMenu>().BonusGame = bonus;
			menu.SetActive(true);
			Host.Step();

			Assert.False(bonus.interactable);
			Assert.Equal("<Game><Level/></Game>", File.ReadAllText("Data/Save/Game.sav"));
		}

		/// <summary>
		/// Once Continue.sav exists, the continue button enables itself within 60 steps. Clicking
		/// it drops the listener volume below zero, stores Level2 as the level to load, and reaches
		/// LevelLoading only after more than 40 steps.
		/// </summary>
		[Fact]
		public void ContinueFadesTheMenuOutAndLoadsTheSavedLevelThroughLevelLoading()
		{
			Write("Data/Save/Continue.sav", "Level2");
			// Registers an empty LevelLoading scene so the load can be observed through the active
			// scene's name.
			Host.AddScene("LevelLoading", null);
			BlackScreen fader = Fader();
			GameObject table = Inactive("Continue", typeof(Button), typeof(TableContinue));
			table.GetComponent<Button>().interactable = false;
			table.GetComponent<TableContinue>().ScriptScreen = fader;
			table.SetActive(true);
			Host.Step(60);
			Assert.True(table.GetComponent<Button>().interactable);
			Assert.Equal(1f, AudioListener.volume);

			table.GetComponent<TableContinue>().Click();
			// A count above 40 shows that the scene change waits for the fade instead of happening
			// on the click.
			Assert.True(StepsToLoad() > 40);
			Assert.True(AudioListener.volume < 0);
			Assert.Equal("Level2", GlobalGame.LevelNameLoading);
		}

		[Fact]
		public void ContinueStaysLockedWithoutAContinueSave()
		{
			// Only the Save directory exists, with no Continue.sav, so nothing should enable the
			// button.
			Directory.CreateDirectory("Data/Save");
			GameObject table = Inactive("Continue", typeof(Button), typeof(TableContinue));
			table.GetComponent<Button>().interactable = false;
			table.SetActive(true);
			Host.Step();

			Assert.False(table.GetComponent<Button>().interactable);
		}

		[Fact]
		public void MenuTableFadesOutAndLoadsItsNextLevelThroughLevelLoading()
		{
			Host.AddScene("LevelLoading", null);
			BlackScreen fader = Fader();
			MenuTableNextLevel table = Make("NewGame", null, typeof(MenuTableNextLevel)).GetComponent<MenuTableNextLevel>();
			table.NextLevel = "Level1";
			table.ScriptScreen = fader;
			Host.Step(60);

			// As with the continue table, the load waits for the fade, and the table's NextLevel
			// becomes the level name for the loader.
			table.Click();
			Assert.True(StepsToLoad() > 40);
			Assert.Equal("Level1", GlobalGame.LevelNameLoading);
		}

		[Fact]
		public void ExitButtonQuitsTheGame()
		{
			Make("Exit", null, typeof(ClickExitGame)).GetComponent<ClickExitGame>().ExitGame();

			Assert.True(Application.HasQuit);
		}

		/// <summary>
		/// Each row gives VisibleStart, LockCursor, the expected visibility and the expected lock
		/// mode. The lock starts as Confined, so the second row shows that with both flags false
		/// the mode is left as it was. With LockCursor true the mode becomes Locked whatever the
		/// visibility, and VisibleStart alone sets None.
		/// </summary>
		[Theory]
		[InlineData(true, false, true, CursorLockMode.None)]
		[InlineData(false, false, false, CursorLockMode.Confined)]
		[InlineData(true, true, true, CursorLockMode.Locked)]
		[InlineData(false, true, false, CursorLockMode.Locked)]
		public void CursorIsShownOrLockedAsSet(bool visible, bool locked, bool shown, CursorLockMode mode)
		{
			Cursor.lockState = CursorLockMode.Confined;
			GameObject go = Inactive("Cursor", typeof(CursorVisble));
			go.GetComponent<CursorVisble>().VisibleStart = visible;
			go.GetComponent<CursorVisble>().LockCursor = locked;
			go.SetActive(true);
			Host.Step();

			Assert.Equal(shown, Cursor.visible);
			Assert.Equal(mode, Cursor.lockState);
		}

		/// <summary>
		/// A missing Language key is written as English, while a saved Russian is kept.
		/// </summary>
		[Theory]
		[InlineData(null, "English")]
		[InlineData("Russian", "Russian")]
		public void FirstSaveSetsEnglishOnlyWhenNoLanguageIsSaved(string saved, string expected)
		{
			if (saved != null) PlayerPrefs.SetString("Language", saved);
			Make("Saves", null, typeof(CreateSavesGame));
			Host.Step();

			Assert.Equal(expected, PlayerPrefs.GetString("Language"));
		}

		/// <summary>
		/// Right only previews the next language: Ok turns red and GlobalGame.Language stays
		/// English. Apply then stores the language in PlayerPrefs and GlobalGame, reloads each text
		/// in TableLocal, turns Ok white and plays the click.
		/// </summary>
		[Fact]
		public void LanguageIsPreviewedAppliedToTheMenuTextsAndReadOnTheNextLevel()
		{
			GlobalGame.Language = "English";
			GameObject title = Inactive("Title", typeof(Text), typeof(LanguageLoadText));
			title.GetComponent<LanguageLoadText>().TextFile = "Menu";
			title.GetComponent<LanguageLoadText>().NumberText = 2;
			title.SetActive(true);
			UiDropLanguage drop = Drop<UiDropLanguage>(out AudioSource click);
			drop.AudioClick = click;
			drop.TableLocal = new[] { title.GetComponent<LanguageLoadText>() };
			drop.gameObject.SetActive(true);
			Assert.Equal("ENGLISH", Shown(drop));
			Assert.Equal("Menu 2", title.GetComponent<Text>().text);

			drop.Right();
			Assert.Equal("РУССКИЙ", Shown(drop));
			Assert.Equal(Color.red, Ok(drop));
			Assert.Equal("English", GlobalGame.Language);
			// The click is stopped first, so isPlaying afterwards can only come from Apply.
			click.Stop();
			drop.Apply();
			Assert.Equal("Russian", PlayerPrefs.GetString("Language"));
			Assert.Equal("Russian", GlobalGame.Language);
			Assert.Equal("Меню 2", title.GetComponent<Text>().text);
			Assert.Equal(Color.white, Ok(drop));
			Assert.True(click.isPlaying);

			// The static language is reset to English before Level1 loads. Reading Russian after
			// one step shows that a new GlobalGame takes the language from PlayerPrefs at level
			// start.
			GlobalGame.Language = "English";
			Host.AddScene("Level1", () => Make("GameController", "GameController", typeof(GlobalGame)));
			SceneManager.LoadScene("Level1");
			Host.Step();
			Assert.Equal("Russian", GlobalGame.Language);
		}

		/// <summary>
		/// Languages.txt lists three names, and the label for German comes from its Lang.txt in
		/// upper case. Right from the last entry wraps to English, and Left from English wraps
		/// back. Applying the language already in use neither plays the click nor writes the
		/// Language key.
		/// </summary>
		[Fact]
		public void LanguagePreviewWrapsBothWaysAndApplyingTheShownLanguageDoesNothing()
		{
			Write("Data/Languages/Languages.txt", "English\nRussian\nGerman");
			Write("Data/Languages/German/Lang.txt", "Deutsch");
			GlobalGame.Language = "German";
			UiDropLanguage drop = Drop<UiDropLanguage>(out AudioSource click);
			drop.AudioClick = click;
			drop.gameObject.SetActive(true);
			Assert.Equal("DEUTSCH", Shown(drop));

			drop.Right();
			Assert.Equal("ENGLISH", Shown(drop));
			Assert.Equal(Color.red, Ok(drop));
			drop.Left();
			Assert.Equal("DEUTSCH", Shown(drop));
			Assert.Equal(Color.white, Ok(drop));
			click.Stop();
			drop.Apply();
			Assert.False(click.isPlaying);
			Assert.False(PlayerPrefs.HasKey("Language"));

			// Two Left presses from German pass Russian and land on English, and a third wraps to
			// German.
			drop.Left();
			drop.Left();
			Assert.Equal("ENGLISH", Shown(drop));
			drop.Left();
			Assert.Equal("DEUTSCH", Shown(drop));
		}

		/// <summary>
		/// Starting at 1920x1080, Right wraps to 640x480 and Left steps down through 1280x720 to
		/// 1024x768. Applying the size already shown plays nothing and saves nothing. Applying
		/// 1024x768 resizes the screen by the next step, stores XScreen and YScreen, turns Ok white
		/// and plays the click.
		/// </summary>
		[Fact]
		public void ResolutionIsChosenFromTheDisplayModesAndApplied()
		{
			UiDropResolution drop = Drop<UiDropResolution>(out AudioSource click);
			drop.AudioClick = click;
			drop.gameObject.SetActive(true);
			Assert.Equal("1920x1080", Shown(drop));

			drop.Right();
			Assert.Equal("640x480", Shown(drop));
			Assert.Equal(Color.red, Ok(drop));
			drop.Left();
			Assert.Equal("1920x1080", Shown(drop));
			Assert.Equal(Color.white, Ok(drop));
			click.Stop();
			drop.Apply();
			Assert.False(click.isPlaying);
			Assert.False(PlayerPrefs.HasKey("XScreen"));

			drop.Left();
			Assert.Equal("1280x720", Shown(drop));
			drop.Left();
			Assert.Equal("1024x768", Shown(drop));
			drop.Apply();
			Host.Step();
			Assert.Equal((1024, 768), (Screen.width, Screen.height));
			Assert.Equal((1024, 768), (PlayerPrefs.GetInt("XScreen"), PlayerPrefs.GetInt("YScreen")));
			Assert.Equal(Color.white, Ok(drop));
			Assert.True(click.isPlaying);
		}

		/// <summary>
		/// Modes smaller than 635x476 in either dimension are dropped: 634x600 fails on width and
		/// 640x475 on height. That leaves 635x476 and 800x600, the chooser opens on the first of
		/// them, and Right from 800x600 wraps back to it.
		/// </summary>
		[Fact]
		public void ResolutionsUnder635x476AreLeftOutAndAnUnlistedSizeShowsTheFirst()
		{
			Screen.resolutions = new[] { Mode(634, 600), Mode(640, 475), Mode(635, 476), Mode(800, 600) };
			UiDropResolution drop = Drop<UiDropResolution>(out AudioSource click);
			drop.AudioClick = click;
			drop.gameObject.SetActive(true);
			Assert.Equal("635x476", Shown(drop));

			drop.Right();
			Assert.Equal("800x600", Shown(drop));
			drop.Right();
			Assert.Equal("635x476", Shown(drop));
		}

		static Resolution Mode(int w, int h) { return new Resolution { width = w, height = h, refreshRate = 60 }; }

		/// <summary>
		/// Components added to an inactive object wait for SetActive(true) before their start-up
		/// callbacks run, so tests can set fields first.
		/// </summary>
		static GameObject Inactive(string name, params System.Type[] components)
		{
			GameObject go = new GameObject(name);
			go.SetActive(false);
			foreach (System.Type t in components) go.AddComponent(t);
			return go;
		}

		/// <summary>The menu's black screen, black at the start.</summary>
		static BlackScreen Fader()
		{
			// The fader starts from a known black colour; the tests see its effect only through
			// the delayed scene load.
			GameObject go = Make("BlackScreen", null, typeof(Image), typeof(BlackScreen));
			go.GetComponent<Image>().color = Color.black;
			return go.GetComponent<BlackScreen>();
		}

		/// <summary>
		/// Steps one frame at a time until LevelLoading is active, capped at 200 steps, so a load
		/// that never happens fails the Equal assert instead of looping forever. Returns the steps
		/// taken, which callers compare with 40.
		/// </summary>
		static int StepsToLoad()
		{
			int n = 0;
			while (SceneManager.GetActiveScene().name != "LevelLoading" && n < 200) { Host.Step(); n++; }
			Assert.Equal("LevelLoading", SceneManager.GetActiveScene().name);
			return n;
		}

		/// <summary>An inactive option chooser with its "Ok" image, "Text" label and click sound.</summary>
		static T Drop<T>(out AudioSource click) where T : MonoBehaviour
		{
			GameObject go = Inactive("Drop", typeof(AudioSource), typeof(T));
			// The child names must stay Ok and Text, because the Shown and Ok helpers below look
			// them up by those names.
			new GameObject("Ok", typeof(Image)).transform.SetParent(go.transform);
			new GameObject("Text", typeof(Text)).transform.SetParent(go.transform);
			click = go.GetComponent<AudioSource>();
			// 4410 samples at 44100 Hz make a click a tenth of a second long.
			click.clip = AudioClip.Create("Click", 4410, 1, 44100, false);
			return go.GetComponent<T>();
		}

		static string Shown(MonoBehaviour drop) { return drop.transform.Find("Text").GetComponent<Text>().text; }

		/// <summary>
		/// Ok's colour marks a pending choice: red once the shown option differs from the applied
		/// one, and white when they match again.
		/// </summary>
		static Color Ok(MonoBehaviour drop) { return drop.transform.Find("Ok").GetComponent<Image>().color; }
	}
}
