/*
 * Checks the save files that the progress, achievement and side-quest code writes and reads back,
 * against a simulated Steam and a working directory holding Data/Save. Progress pieces add to the
 * static ThePrelude_Progress totals, and the files let those totals come back on the next start. A
 * piece pays again only when it raises what its file holds. Each Steam achievement is read back
 * through SteamUserStats. The constructor resets the language, the Steam flag and both totals
 * before each test, because they are static.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace AssemblyCSharp.Tests
{
	public class ProgressTests : GameTest
	{
		public ProgressTests()
		{
			GlobalGame.Language = "English";
			SteamOff.SteamActive = true;
			ThePrelude_Progress.ProgressFull = ThePrelude_Progress.ProgressStory = 0;
		}

		[Fact]
		public void ChapterArtefactBonusAndQuestAddUpAndAreReadBackOnTheNextStart()
		{
			Make("GameController", "GameController", typeof(StartGameAwake), typeof(StartGameProgress));
			Host.Step();
			Piece(20, null, false, false).Save();
			Piece(0, null, true, false).Save();
			Assert.False(Ach("ACHIEVEMENT_ALL_ARTEFACTS"));
			Piece(0, null, false, true).Save();
			Piece(0, "PochaStory", false, false).Save();
			Assert.Equal(30, ThePrelude_Progress.ProgressFull);
			Assert.Equal(20, ThePrelude_Progress.ProgressStory);
			Assert.True(Ach("ACHIEVEMENT_BONUSWIN"));

			Host.Reset();
			// The totals are set to 99 before the second start, so the checked 30 and 20 can only
			// come from the save files.
			ThePrelude_Progress.ProgressFull = ThePrelude_Progress.ProgressStory = 99;
			Make("GameController", "GameController", typeof(StartGameAwake), typeof(StartGameProgress));
			Host.Step();
			Assert.Equal(30, ThePrelude_Progress.ProgressFull);
			Assert.Equal(20, ThePrelude_Progress.ProgressStory);
			// The stored story value of 20 is shown as 40 %. The full text shows 30% with no space
			// before the sign.
			Assert.Equal("STORY PROGRESS: 40 %", Make("Story", null, typeof(Text), typeof(ProgressMainStory)).GetComponent<Text>().text);
			Assert.Equal("GAME PROGRESS: 30%", Make("Full", null, typeof(Text), typeof(TextGamePlayFull)).GetComponent<Text>().text);
		}

		[Fact]
		public void AChapterAddsOnlyItsIncreaseOverWhatEachFileHolds()
		{
			Write("Data/Save/Progress.sav", "<prgs><Main x=\"10\"/></prgs>");
			Write("Data/Save/ProgressStory.sav", "<prgs><Main x=\"4\"/></prgs>");
			// The files hold 10 and 4, so chapter 15 adds 15 - 10 = 5 to full progress and 15 - 4
			// = 11 to story progress.
			Piece(15, null, false, false).Save();
			Assert.Equal(5, ThePrelude_Progress.ProgressFull);
			Assert.Equal(11, ThePrelude_Progress.ProgressStory);

			// Chapter 12 is below the stored 15, so it adds nothing and both files keep 15.
			Piece(12, null, false, false).Save();
			Assert.Equal(5, ThePrelude_Progress.ProgressFull);
			Assert.Equal(11, ThePrelude_Progress.ProgressStory);
			Assert.Equal("15", Stored("Progress.sav", "/prgs/Main").Attributes["x"].Value);
			Assert.Equal("15", Stored("ProgressStory.sav", "/prgs/Main").Attributes["x"].Value);
		}

		[Theory]
		[InlineData("Artefact", "<prgs><Artefacts x=\"7\"/></prgs>", 4, "ACHIEVEMENT_ALL_ARTEFACTS")]
		[InlineData("Bonus", null, 2, "ACHIEVEMENT_BONUSWIN")]
		[InlineData("Quest", null, 4, null)]
		public void EachPieceCountsOnceAndSetsItsAchievementOnlyWhileSteamIsActive(string piece, string stored, int points, string achievement)
		{
			Directory.CreateDirectory("Data/Save");
			// The same piece is saved twice, once with Steam active and once without. The points
			// count once each time, and the achievement is set only when Steam is active.
			foreach (bool steam in new[] { true, false })
			{
				SteamUserStats.Reset();
				SteamOff.SteamActive = steam;
				ThePrelude_Progress.ProgressFull = 0;
				File.Delete("Data/Save/Progress.sav");
				// With a stored Artefacts count of 7, one more artefact sets the all-artefacts
				// achievement.
				if (stored != null) Write("Data/Save/Progress.sav", stored);
				SaveProgress p = Piece(0, piece == "Quest" ? "DollisaGame" : null, piece == "Artefact", piece == "Bonus");
				p.Save();
				p.Save();
				Assert.Equal(points, ThePrelude_Progress.ProgressFull);
				if (achievement != null) Assert.Equal(steam, Ach(achievement));
			}
		}

		/// <summary>
		/// A quest is worth 4, so 96 reaches exactly 100 and unlocks the achievement. 97 goes to
		/// 101 and does not unlock it.
		/// </summary>
		[Theory]
		[InlineData(96, true, true)]
		[InlineData(97, true, false)]
		[InlineData(96, false, false)]
		public void FullProgressUnlocksOnlyAtExactlyAHundredWhileSteamIsActive(int before, bool steam, bool unlocked)
		{
			Directory.CreateDirectory("Data/Save");
			SteamOff.SteamActive = steam;
			ThePrelude_Progress.ProgressFull = before;
			Piece(0, "BookFlower", false, false).Save();
			Assert.Equal(unlocked, Ach("ACHIEVEMENT_100"));
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void SteamAchievmentRecordsItsNameOnlyWhileSteamIsActive(bool steam)
		{
			SteamOff.SteamActive = steam;
			GameObject go = Make("Trigger", null, typeof(SteamAchievment));
			go.GetComponent<SteamAchievment>().NameAch = "ACHIEVEMENT_KEY";
			Host.Step();
			go.SendMessage("CallAch");
			Assert.Equal(steam, Ach("ACHIEVEMENT_KEY"));
		}

		[Fact]
		public void ASideQuestSavesThePlayerRecordsItselfAndIsReplayedOnTheNextStart()
		{
			Directory.CreateDirectory("Data/Save");
			Host.AddResource("Interface/NewQuest", Host.Prefab(new GameObject("NewQuest")));
			Host.AddResource("Interface/NewSave", Host.Prefab(new GameObject("NewSave")));
			// GlobalInventary, MainReLighting and the "Player", "MainCamera" and "MainSave"
			// objects are placed in the scene before the quest is enabled.
			Make("GameController", "GameController", typeof(GlobalInventary), typeof(MainReLighting));
			Make("Player", "Player");
			Make("Camera", "MainCamera");
			SavingMass mass = Make("Level", "MainSave", typeof(SavingMass)).GetComponent<SavingMass>();
			mass.NameFile = mass.NameLevel = "Forest";
			int loads = 0, saves = 0;
			SavingQuestAddone quest = Quest("PochaStory", () => loads++, () => saves++);
			// Enabling the first quest creates both quest files as an empty AddQuest element.
			Assert.Equal("<AddQuest></AddQuest>", File.ReadAllText("Data/Save/Adqrt.sav"));
			Assert.Equal("<AddQuest></AddQuest>", File.ReadAllText("Data/Save/Adq.sav"));

			// The first save shows the NewQuest notice, writes the level name to Continue.sav and
			// stores the player's transform.
			quest.Save();
			GameObject notice = GameObject.Find("NewQuest(Clone)");
			Assert.NotNull(notice);
			Assert.Equal("Forest", File.ReadAllText("Data/Save/Continue.sav"));
			Assert.NotNull(Stored("Player.sav", "/Player/Transform"));
			GameObject.Destroy(notice);
			Host.Step();
			// A repeat save shows no new notice. Adqrt.sav gains a second entry, while Adq.sav
			// keeps one entry per quest.
			quest.Save();
			Assert.Null(GameObject.Find("NewQuest(Clone)"));
			Assert.Equal(2, saves);
			Assert.Equal(2, Stored("Adqrt.sav", "/AddQuest").SelectNodes("PochaStory").Count);
			Assert.Equal(1, Stored("Adq.sav", "/AddQuest").SelectNodes("PochaStory").Count);

			Host.Reset();
			// After reset only the recorded PochaStory replays its load event. BookFlower was
			// never saved, so loads ends at 1.
			Quest("PochaStory", () => loads++, null);
			Quest("BookFlower", () => loads++, null);
			Assert.Equal(1, loads);
		}

		[Theory]
		[InlineData(new string[0], "0", "NOT COMPLETED YET")]
		[InlineData(new[] { "PochaStory", "BookFlower" }, "50", "Pocha went home")]
		public void GamePlayPanelShowsDoneCardsAndTheirShareThenFadesToAClickedCard(string[] done, string percent, string shown)
		{
			string[] names = { "PochaStory", "MelondMusicStory", "DollisaGame", "BookFlower" };
			Color locked = new Color(0.5f, 0.5f, 0.5f, 1);
			Write("Data/Languages/English/Gamint/Quests.txt", "Pocha went home\nMelond sang\nDollisa won\nThe book bloomed\n");
			// The done list becomes empty elements in Adq.sav. Two of the four cards done reads as
			// 50%.
			Write("Data/Save/Adq.sav", "<AddQuest>" + string.Concat(done.Select(d => "<" + d + "/>")) + "</AddQuest>");
			GameObject go = new GameObject("GamePlay");
			// The panel object stays inactive until every field and card is set, so its Awake and
			// OnEnable run only after the wiring.
			go.SetActive(false);
			GamePlayPanel panel = go.AddComponent<GamePlayPanel>();
			go.AddComponent<AudioSource>();
			panel.NoneImg = Make("None", null, typeof(Image)).GetComponent<Image>();
			panel.MainImg = Make("Main", null, typeof(Image)).GetComponent<Image>();
			panel.ChangeImg = Make("Change", null, typeof(RectTransform)).GetComponent<RectTransform>();
			panel.NameText = Make("Name", null, typeof(Text)).GetComponent<Text>();
			panel.DescriptionText = Make("Description", null, typeof(Text)).GetComponent<Text>();
			panel.TextGameplayFull = Make("Progress", null, typeof(Text)).GetComponent<Text>();
			panel.CaseMenu = new CaseAddoneQuest[4];
			for (int i = 0; i < 4; i++)
			{
				GameObject c = Make("Case" + i, null, typeof(RectTransform), typeof(Image), typeof(CaseAddoneQuest), typeof(Button));
				c.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -40 * i);
				c.GetComponent<Image>().color = locked;
				CaseAddoneQuest card = panel.CaseMenu[i] = c.GetComponent<CaseAddoneQuest>();
				card.MainPanel = panel;
				card.CircleGreen = Make("Circle" + i, null, typeof(Image)).GetComponent<Image>();
				card.NameQuest = names[i];
				card.FileText = "Quests";
				card.StrokeName = card.DesNum = i + 1;
				c.GetComponent<Button>().onClick.AddListener(card.Click);
			}
			go.SetActive(true);
			for (int i = 0; i < 4; i++)
			{
				Assert.Equal(done.Contains(names[i]), panel.CaseMenu[i].Active);
				Assert.Equal(done.Contains(names[i]) ? Color.white : locked, panel.CaseMenu[i].GetComponent<Image>().color);
			}
			Assert.Equal("Pocha's Story", panel.NameText.text);
			Assert.Equal(shown, panel.DescriptionText.text);
			Assert.Equal("GAME PROGRESS: " + percent + "%", panel.TextGameplayFull.text);

			panel.CaseMenu[3].GetComponent<Button>().onClick.Invoke();
			// Five frames after the click the old name still shows. By 25 frames the panel has
			// faded over to the clicked card.
			Host.Step(5);
			Assert.Equal("Pocha's Story", panel.NameText.text);
			Host.Step(20);
			Assert.Equal("The Book Flower", panel.NameText.text);
			Assert.Equal(done.Length > 0 ? "The book bloomed" : "NOT COMPLETED YET", panel.DescriptionText.text);
			Assert.Equal(new Vector2(0, -117), panel.ChangeImg.anchoredPosition);
			Assert.Equal(done.Length > 0 ? 1f : 0f, panel.MainImg.color.g);
			Assert.True(panel.DescriptionText.color.a > 0.99f);
		}

		static SaveProgress Piece(int chapter, string quest, bool artefact, bool bonus)
		{
			// An empty quest name is passed for a piece with no quest.
			SaveProgress p = Make("Progress", null, typeof(SaveProgress)).GetComponent<SaveProgress>();
			p.MainStory = chapter;
			p.NameAddoneQuest = quest ?? "";
			p.Artefact = artefact;
			p.Bonus = bonus;
			return p;
		}

		static SavingQuestAddone Quest(string name, Action load, Action save)
		{
			GameObject go = new GameObject(name);
			// The quest component is added while its object is inactive, so its fields and
			// listeners are set before enabling runs it.
			go.SetActive(false);
			SavingQuestAddone q = go.AddComponent<SavingQuestAddone>();
			q.NameQuest = name;
			q.SavePlayer = go.AddComponent<SavingPlayer>();
			q.SavePlayer._Position = new Vector3(1, 2, 3);
			q._EventLoad.AddListener(() => load());
			if (save != null) q._EventSave.AddListener(() => save());
			go.SetActive(true);
			return q;
		}

		static XmlNode Stored(string file, string path)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load("Data/Save/" + file);
			return doc.SelectSingleNode(path);
		}

		static bool Ach(string name)
		{
			// Reads back whether the simulated Steam stats hold the named achievement as set.
			SteamUserStats.GetAchievement(name, out bool achieved);
			return achieved;
		}
	}
}
