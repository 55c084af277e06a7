/*
 * Checks level transitions, the black screen, and what level saves keep and restore. Level()
 * builds the player with its camera, the GameController with its Interface and BlackScreen, and a
 * MainSave whose SavingMass is set up while inactive. A callback can attach saved parts to that
 * MainSave; Parts() uses it, and Story() builds the companions in the same inactive way. Tests
 * that check a restore save first, call Host.Reset and build the same objects again, so loading
 * happens when the fresh objects wake or take their first step, reading Data/Save in the working
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace AssemblyCSharp.Tests
{
	public class LevelSaveTests : GameTest
	{
		GameObject player, gc, door, key;
		Image img;
		BlackScreen screen;
		SaveEvents ev;
		AudioSource[] snd;
		Animator anim;
		List<string> fired = new List<string>();
		/// <summary>
		/// Entries 0 and 1 are null and 2 and 3 are the two Dolirra controllers, so c[slot + 1] is
		/// the controller expected after loading that slot.
		/// </summary>
		RuntimeAnimatorController[] c = { null, null, new RuntimeAnimatorController(), new RuntimeAnimatorController() };

		public LevelSaveTests()
		{
			// The loading target starts empty, so tests see only what the code under test sets.
			GlobalGame.LevelNameLoading = null;
			Directory.CreateDirectory("Data/Save");
		}

		static string Scene { get { return SceneManager.GetActiveScene().name; } }

		static GameObject P(string name) { return Host.Prefab(new GameObject(name)); }

		static T Add<T>(string name) where T : Component { return Make(name, null, typeof(T)).GetComponent<T>(); }

		// Fields set on an inactive object are there at Awake, as a scene's are.
		static GameObject Off(string name, string tag, params Type[] types)
		{
			GameObject go = new GameObject(name);
			go.SetActive(false);
			if (tag != null) go.tag = tag;
			foreach (Type t in types) go.AddComponent(t);
			return go;
		}

		// The player, its head camera, the GameController with Interface/BlackScreen, the MainSave.
		SavingMass Level(Action<GameObject> parts = null)
		{
			player = Make("Player", "Player");
			Make("Head", "MainCamera").transform.SetParent(player.transform);
			gc = Make("GameController", "GameController", typeof(GlobalInventary), typeof(MainReLighting));
			GameObject save = Off("MainSave", "MainSave", typeof(SavingMass));
			SavingMass m = save.GetComponent<SavingMass>();
			m.NameFile = m.NameLevel = "Level1";
			// The callback runs while the MainSave is inactive, so the parts it adds are in place
			// when SavingMass wakes on SetActive(true).
			parts?.Invoke(save);
			save.SetActive(true);
			// BlackScreen sits under Interface, which sits under the GameController.
			GameObject bs = Make("BlackScreen", null, typeof(Image), typeof(BlackScreen));
			bs.transform.SetParent(Make("Interface", null).transform);
			bs.transform.parent.SetParent(gc.transform);
			img = bs.GetComponent<Image>();
			screen = bs.GetComponent<BlackScreen>();
			return m;
		}

		[Fact]
		public void BlackScreenFadesInAfterItsWaitWhileTheVolumeRisesToThePreference()
		{
			PlayerPrefs.SetFloat("Volume", 0.5f);
			Level();
			// For 6 steps the screen stays black and silent. After that, alpha falls by 0.05 and
			// volume rises by 0.025 per step, so both reach their ends, 0 and the 0.5 preference,
			// after 20 more steps.
			Host.Step(6);
			Assert.Equal(1, img.color.a);
			Assert.Equal(0, AudioListener.volume);
			Host.Step();
			Assert.Equal(0.95f, img.color.a, 4);
			Assert.Equal(0.025f, AudioListener.volume, 4);
			Host.Step(30);
			Assert.True(img.color.a <= 0);
			Assert.False(img.raycastTarget);
			Assert.Equal(0.5f, AudioListener.volume);
		}

		[Theory]
		[InlineData(false, "LevelLoading")]
		[InlineData(true, "LevelBlack")]
		public void LeavingThroughTheBlackScreenSavesAndLoadsTheLevelBetween(bool black, string scene)
		{
			Level();
			screen.PlayerDeadPreafab = P("Dead");
			screen.SoundDead = P("DeadSound");
			Host.Step(50);
			// The save is written at once. The black variant also spawns the death prefab and
			// sound and mutes at once.
			if (black) screen.NextLoadingBlack("Level2"); else screen.NextLoadingLevelName("Level2");
			Assert.True(File.Exists("Data/Save/Level1.sav"));
			Assert.Equal("Level2", GlobalGame.LevelNameLoading);
			Assert.Equal(black, GameObject.Find("Dead(Clone)") && GameObject.Find("DeadSound(Clone)"));
			Assert.Equal(black ? 0 : 1, AudioListener.volume);
			// The black variant is in LevelBlack after one step; the other reaches LevelLoading
			// only between 38 and 43 steps.
			Host.Step(black ? 1 : 38);
			Assert.Equal(black ? scene : "", Scene);
			Host.Step(5);
			Assert.Equal(scene, Scene);
		}

		[Fact]
		public void HoldingCancelInGameFadesToBlackSavesAndReturnsToTheMenuLettingGoFadesBack()
		{
			Level();
			screen.Game = true;
			Host.Step(30);
			float a = img.color.a;
			Host.Press("Cancel");
			Host.Step(10);
			// Holding Cancel darkens the screen by 0.05 per step (0.5 over 10) and lowers the
			// volume to 0.5; letting go lightens it by 0.05 on the next step.
			Assert.Equal(a + 0.5f, img.color.a, 3);
			Assert.Equal(0.5f, AudioListener.volume, 3);
			Host.Release("Cancel");
			Host.Step();
			Assert.Equal(a + 0.45f, img.color.a, 3);
			Host.Press("Cancel");
			// Holding again for 15 steps saves and goes to LevelLoading with LevelMenu as the
			// target.
			Host.Step(15);
			Assert.Equal("LevelLoading", Scene);
			Assert.Equal("LevelMenu", GlobalGame.LevelNameLoading);
			Assert.True(File.Exists("Data/Save/Level1.sav"));
		}

		[Fact]
		public void HoldingCancelWithoutAMainSaveStillReturnsToTheMenu()
		{
			// Level() is not called here, so no MainSave exists.
			screen = Make("BlackScreen", null, typeof(Image), typeof(BlackScreen)).GetComponent<BlackScreen>();
			screen.Game = true;
			Host.Press("Cancel");
			Host.Step(40);
			Assert.Equal(("LevelLoading", "LevelMenu"), (Scene, GlobalGame.LevelNameLoading));
		}

		[Theory]
		[InlineData(1, "Level2")]
		[InlineData(0, null)]
		public void LoadingGameLoadsAfterItsWaitHoldsWithThePromptAndEndsOnSpace(int klick, string target)
		{
			PlayerPrefs.SetInt("LoadKlick", klick);
			GlobalGame.LevelNameLoading = target;
			GameObject go = Off("Screen", null, typeof(Image), typeof(BlackScreen), typeof(LoadingGame));
			LoadingGame lg = go.GetComponent<LoadingGame>();
			lg.ImgScreen = go.GetComponent<Image>();
			lg.ScriptBS = go.GetComponent<BlackScreen>();
			lg.ImgContUI = Add<Text>("Continue");
			lg.LoadingText = Add<Text>("LoadingText");
			lg.LoadingText.text = "Loading";
			lg.Icload = new[] { P("Icon") };
			lg.TestBuild = "Test";
			go.SetActive(true);
			// The loading text stays for 105 steps and is cleared by step 107.
			Host.Step(105);
			Assert.Equal("Loading", lg.LoadingText.text);
			Host.Step(2);
			Assert.Equal("", lg.LoadingText.text);
			// With LoadKlick 1 the load waits for Space while the continue prompt fades in to
			// 0.82; otherwise it goes on by itself.
			if (klick == 1)
			{
				Host.Step(300);
				Assert.Equal(0.82f, lg.ImgContUI.color.a, 2);
				Assert.Equal("", Scene);
				Host.Press("Space");
			}
			Host.Step(80);
			// With no target set, the TestBuild scene is loaded.
			Assert.Equal(target ?? "Test", Scene);
		}

		[Theory]
		[InlineData(false, "Level2")]
		[InlineData(true, "LevelLoading")]
		public void TimeLevelNextLoadsItsLevelAfterItsTime(bool loading, string scene)
		{
			TimeLevelNext t = Add<TimeLevelNext>("Timer");
			t.LevelName = "Level2";
			t._Time = 1;
			t.LoadingScene = loading;
			// With _Time 1 nothing is loaded after 45 steps, but the level is loaded by 55. With
			// LoadingScene set it goes through LevelLoading with LevelNameLoading holding the
			// level.
			Host.Step(45);
			Assert.Equal("", Scene);
			Host.Step(10);
			Assert.Equal(scene, Scene);
			Assert.Equal(loading ? "Level2" : null, GlobalGame.LevelNameLoading);
		}

		[Fact]
		public void ExitInPlaceStoresTheNextPlaceWritesTheSceneAndFadesToIt()
		{
			SavingMass m = Level();
			ExitInPlace exit = Add<ExitInPlace>("Exit");
			exit.MainSave = m;
			exit.SceneName = "Level2";
			exit._Position = new Vector3(5, 1, 2);
			Host.Step(40);
			exit.GoIn();
			// Continue.sav holds only the scene name.
			Assert.Equal("Level2", File.ReadAllText("Data/Save/Continue.sav"));
			Host.Step(45);
			Assert.Equal("LevelLoading", Scene);

			// The next level puts the player there, though the exit gives no view.
			Host.Reset();
			Level();
			Assert.Equal(new Vector3(5, 1, 2), player.transform.position);
			Assert.Equal(0, player.transform.eulerAngles.y);
		}

		[Fact]
		public void ALoadKeepsTheObjectsMarkedToStayAndLogsTheUnloadOfItsScene()
		{
			GameObject a = Make("Kept", null, typeof(LevelNotDeleteObject));
			GameObject b = Make("Also", null, typeof(ObjectNoDestroyLevels));
			GameObject g = Make("Gone", null, typeof(OnExitScene));
			StringWriter log = new StringWriter();
			TextWriter was = Console.Out;
			Console.SetOut(log);
			// The unload message appears once across both loads; Gone is destroyed at the first
			// load.
			for (int i = 2; i < 4; i++) { SceneManager.LoadScene("Level" + i); Host.Step(); }
			Console.SetOut(was);
			Assert.True(a && b);
			Assert.False(g);
			Assert.Equal(1, log.ToString().Split("The scene was unloaded!").Length - 1);
		}

		[Fact]
		public void StartLevelSwitchesItsListsInAwakeAndStartThenRemovesItself()
		{
			GameObject[] o = { Make("A", null), Make("B", null), Make("C", null), Make("D", null) };
			o[1].SetActive(false);
			o[3].SetActive(false);
			GameObject go = Off("Start", null, typeof(StartLevel));
			StartLevel s = go.GetComponent<StartLevel>();
			s.StartObjectOff = new[] { o[0] };
			s.StartObjectOn = new[] { o[1] };
			s.AwakeObjectOff = new[] { o[2] };
			s.AwakeObjectOn = new[] { o[3] };
			go.SetActive(true);
			// On activation the Start lists are applied (A off, B on). The Awake lists (C off, D
			// on) are applied after the first step, and then the component is gone.
			Assert.Equal(new[] { false, true, true, false }, Array.ConvertAll(o, g => g.activeSelf));
			Host.Step();
			Assert.Equal(new[] { false, true, false, true }, Array.ConvertAll(o, g => g.activeSelf));
			Assert.Null(go.GetComponent<StartLevel>());
		}

		// The level's saved parts, all on the MainSave as the scene joins them.
		SavingMass Parts(bool grown = false)
		{
			door = Make("Door", null);
			key = Make("Key", null);
			snd = new[] { Add<AudioSource>("Sound"), Add<AudioSource>("Wind") };
			// 441000 samples at 44100 Hz make ten-second clips, long enough to still be playing
			// across the steps.
			foreach (AudioSource a in snd) a.clip = AudioClip.Create("s", 441000, 1, 44100, false);
			snd[1].Play();
			anim = Add<Animator>("Gate");
			anim.SetBool("Open", false);
			return Level(save =>
			{
				SavingMass m = save.GetComponent<SavingMass>();
				ev = save.AddComponent<SaveEvents>();
				// grown adds a third event, a second active object and a second animator, so the
				// lists are longer than the saved ones.
				ev._event = new UnityEvent[grown ? 3 : 2];
				for (int i = 0; i < ev._event.Length; i++) { string n = "e" + i; (ev._event[i] = new UnityEvent()).AddListener(() => fired.Add(n)); }
				m._Events = new[] { ev };
				(m._ActiveObject = new[] { save.AddComponent<SaveActiveObject>() })[0]._Objects = grown ? new[] { door, Make("Lamp", null) } : new[] { door };
				(m._ExistObject = new[] { save.AddComponent<SaveExistObjects>() })[0]._Objects = new[] { key };
				(m._Sound = new[] { save.AddComponent<SaveSounds>() })[0]._Sounds = snd;
				(m._Animator = new[] { save.AddComponent<SaveAnimators>() })[0]._Animator = grown ? new[] { anim, Add<Animator>("Fan") } : new[] { anim };
			});
		}

		[Fact]
		public void QuittingSavesTheLevelAndItsNextStartPutsItBack()
		{
			Parts();
			Host.Step();
			// Event 1 is activated. Nothing has fired after quitting, so saving records events
			// without invoking them.
			ev.Activation(1);
			door.SetActive(false);
			UnityEngine.Object.Destroy(key);
			snd[0].Play();
			snd[1].Stop();
			anim.Play("Opened", 0, 0.25f);
			anim.SetBool("Open", true);
			Host.Step();
			Application.Quit();
			Assert.Empty(fired);

			// The next start's lists have grown since the save; what they gained is left as it is.
			Host.Reset();
			Parts(true);
			Host.Step();
			// The load refires only the recorded event 1. Lamp, absent from the save, stays
			// active.
			Assert.Equal(new[] { "e1" }, fired);
			Assert.False(door.activeSelf);
			Assert.True(GameObject.Find("Lamp"));
			Assert.False(key);
			// Sounds are restored by playing state, and the animator by state, normalized time and
			// bool.
			Assert.Equal(new[] { true, false }, Array.ConvertAll(snd, a => a.isPlaying));
			Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("Opened"));
			Assert.Equal(0.25f, anim.GetCurrentAnimatorStateInfo(0).normalizedTime);
			Assert.True(anim.GetBool("Open"));
			Application.Quit();
			// Event 1 is still recorded after a second save.
			Assert.Contains("Active1=\"1\"", File.ReadAllText("Data/Save/Level1.sav"));
		}

		[Fact]
		public void SavingPlayerKeepsPlaceViewInventoryAndLightAndAwakePutsThemBack()
		{
			GameObject item = P("Lamp");
			Host.AddResource("Interface/NewSave", P("NewSave"));
			SavingMass m = Level();
			MainReLighting light = gc.GetComponent<MainReLighting>();
			light.density = 0.05f;
			light.FogColor = Color.red;
			GlobalInventary.ItemsPlayer[2] = item;
			SavingPlayer sp = Add<SavingPlayer>("SavePoint");
			sp._Position = new Vector3(1, 2, 3);
			// The x of _Rotation becomes the player's y angle and its y becomes the camera's x
			// angle, so (90, 20) gives 90 and 20.
			sp._Rotation = new Vector2(90, 20);
			sp.Save();
			Assert.True(File.Exists("Data/Save/Level1.sav"));
			Assert.Equal("Level1", File.ReadAllText("Data/Save/Continue.sav"));
			GameObject.Find("NewSave(Clone)").name = "Seen";
			m.NameLevel = "Level9";
			// With NoSaveLevel called and NoUseSaveTable set, the second save leaves Continue.sav
			// at Level1 and shows no NewSave notice.
			m.NoSaveLevel();
			sp.NoUseSaveTable = true;
			sp._Position = Vector3.zero;
			sp._Rotation = Vector2.zero;
			sp.Save();
			Assert.Equal("Level1", File.ReadAllText("Data/Save/Continue.sav"));
			Assert.Null(GameObject.Find("NewSave(Clone)"));

			Host.Reset();
			GlobalNull.FullResetGlobal();
			// The inventory is restored by loading Items/ plus the saved prefab name from
			// resources.
			Host.AddResource("Items/Lamp", item);
			Level();
			Assert.Equal(new Vector3(1, 2, 3), player.transform.position);
			Assert.Equal(90, player.transform.eulerAngles.y, 3);
			Assert.Equal(20, GameObject.FindWithTag("MainCamera").transform.eulerAngles.x, 3);
			Assert.Same(item, GlobalInventary.ItemsPlayer[2]);
			light = gc.GetComponent<MainReLighting>();
			Assert.Equal(0.05f, light.density);
			Assert.Equal(Color.red, light.FogColor);
		}

		[Theory]
		[InlineData(-1, "", 0f, null)]
		[InlineData(0, "Tree", 49.21f, "Lonace Idle Tree")]
		[InlineData(1, "Flower", 47.987f, null)]
		[InlineData(2, "Rive", 0.866f, "Lonace Idle With Pam")]
		[InlineData(3, "End", 0f, null)]
		[InlineData(4, "Complete", 0f, null)]
		public void TheCompanionsStageIsSavedAndTheNextStartPutsThemBack(int slot, string stage, float dolirraX, string lonaceState)
		{
			if (slot >= 0)
			{
				Story().SaveSlot(slot);
				Assert.Equal(new[] { "Save" + stage }, fired);
				Assert.Contains("x=\"" + (slot + 1) + "\"", File.ReadAllText("Data/Save/ThePastDolirraLonace.sav"));
				Assert.NotNull(GameObject.Find("Saved(Clone)"));
				Host.Reset();
				fired.Clear();
			}
			SaveThePastDolirraLonace s = Story();
			Host.Step();
			Assert.Equal(slot < 0 ? new string[0] : new[] { "Load" + stage }, fired);
			// With no save, the start writes an empty Quest root.
			if (slot < 0) Assert.Equal("<Quest></Quest>", File.ReadAllText("Data/Save/ThePastDolirraLonace.sav"));
			Assert.Equal(slot < 3, (bool)s.Dolirra && s.Lonace);
			if (slot >= 3) return;
			Assert.Equal(dolirraX, s.Dolirra.transform.position.x, 3);
			Assert.Same(c[slot + 1], s.Dolirra.GetComponent<Animator>().runtimeAnimatorController);
			Assert.True(s.Lonace.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(lonaceState));
		}

		SaveThePastDolirraLonace Story()
		{
			GameObject go = Off("Story", null, typeof(SaveThePastDolirraLonace));
			SaveThePastDolirraLonace s = go.GetComponent<SaveThePastDolirraLonace>();
			s.Dolirra = Make("Dolirra", null, typeof(NavMeshAgent), typeof(Animator));
			s.Lonace = Make("Lonace", null, typeof(NavMeshAgent), typeof(Animator));
			s.SaveObject = P("Saved");
			s.DolirraAnimator2 = c[2];
			s.DolirraAnimator3 = c[3];
			// Every public UnityEvent field logs its own name, so a stage's events are recorded
			// as, for example, "SaveTree" and "LoadTree".
			foreach (FieldInfo f in typeof(SaveThePastDolirraLonace).GetFields())
				if (f.GetValue(s) is UnityEvent e) e.AddListener(() => fired.Add(f.Name));
			go.SetActive(true);
			return s;
		}
	}
}
