/*
 * Tests the cup game. Table builds Dollisa with four watcher animators, three cups numbered 1 to
 * 3, the prize under cup 1, a hidden candy and the death prefabs. Click holds Left Click for the
 * frame OnMouseOver arrives. Frame steps once and checks the cups, Shuffle steps until the player
 * may pick, and Opponent plays one of her turns. Tests seed Random so shuffles and her outcomes
 * repeat.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

namespace AssemblyCSharp.Tests
{
	public class CupGameTests : GameTest
	{
		/// <summary>
		/// 4410 samples at 44100 Hz make a tenth of a second.
		/// </summary>
		static AudioClip Clip(string name) { return AudioClip.Create(name, 4410, 1, 44100, false); }

		// The table as the level holds it: Dollisa, her watchers, three cups (the first, number 1,
		// over the prize), the hidden candy and the death prefabs.
		static DollisaGame Table(params System.Type[] player)
		{
			Make("Player", "Player", player).AddComponent<PlayerLife>();
			Transform table = new GameObject("Table").transform;
			DollisaGame game = Make("Dollisa", null, typeof(Animator), typeof(DollisaGame)).GetComponent<DollisaGame>();
			// GameStady -1 means no round has started.
			game.GameStady = -1;
			game._SpeedReset = 1;
			game.Animators = new Animator[4];
			for (int i = 0; i < 4; i++) game.Animators[i] = Make("Watcher", null, typeof(Animator)).GetComponent<Animator>();
			game.Gbox = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				game.Gbox[i] = Make("Cup", null, typeof(AudioSource), typeof(DollisaGameGbox));
				game.Gbox[i].transform.SetParent(table);
				DollisaGameGbox cup = game.Gbox[i].GetComponent<DollisaGameGbox>();
				cup.ScriptGame = game;
				cup.NumberBox = i + 1;
				cup.ChangeSound = Clip("pick");
				cup.ResetSound = new[] { Clip("slide") };
			}
			game.Patron = Make("Prize", null);
			game.Patron.transform.SetParent(table);
			game.Candy = Make("Candy", null, typeof(DollisaGameCandy));
			game.Candy.SetActive(false);
			game.PlayerDeadPreafab = Host.Prefab(new GameObject("PlayerDead"));
			game.PlayerDeadPreafab.AddComponent<ObjectNoDestroyLevels>();
			game.SoundDead = Host.Prefab(new GameObject("SoundDead"));
			// One frame lets every component start before the test acts.
			Host.Step();
			return game;
		}

		static void Click(GameObject target)
		{
			Host.Press("Left Click");
			target.SendMessage("OnMouseOver");
			Host.Step();
			Host.Release("Left Click");
		}

		// One frame; whenever no cup is mid-arc the three cups stand on the three slots.
		static bool Frame(DollisaGame game)
		{
			float a = game.BoxAX, b = game.BoxBX, c = game.BoxCX;
			Host.Step();
			// When no cup is lifted, sorting the x values must give exactly the three slots,
			// whichever cup stands on which.
			if (game.BoxAY == 0 && game.BoxBY == 0 && game.BoxCY == 0)
			{
				float[] x = { game.BoxAX, game.BoxBX, game.BoxCX };
				System.Array.Sort(x);
				Assert.Equal(new[] { -0.15f, 0, 0.15f }, x);
			}
			return a != game.BoxAX || b != game.BoxBX || c != game.BoxCX;
		}

		// Steps until the player may pick; returns the frames on which cups moved.
		static int Shuffle(DollisaGame game)
		{
			int moves = 0;
			// The 2000-frame cap makes a stuck shuffle fail instead of loop.
			for (int f = 0; !game.ChooseActive; f++) { Assert.True(f < 2000); if (Frame(game)) moves++; }
			return moves;
		}

		// The opponent's turn, as Dollisa's animation asks for it: a reshuffle, then her pick.
		static void Opponent(DollisaGame game)
		{
			game.SendMessage("AnimGame", 2);
			// Her turn is over when _Time reaches -125 or the game reaches stage 3.
			for (int f = 0; game._Time != -125 && game.GameStady != 3; f++) { Assert.True(f < 2000); Frame(game); }
		}

		static float Lift(GameObject cup) { return cup.transform.localPosition.y; }

		[Fact]
		public void AClickStartsTheShuffleAndAnEmptyCupPickedIsLiftedBeforeTheOpponentsTurn()
		{
			Random.InitState(1);
			DollisaGame game = Table();
			int starts = 0, turns = 0, ends = 0, dead = 0;
			game.Gbox[2].GetComponent<DollisaGameGbox>().StartEvents.AddListener(() => starts++);
			game.StartPlayerChange.AddListener(() => turns++);
			game.EndPlayerChange.AddListener(() => ends++);
			game.DeadFunction.AddListener(() => dead++);

			// Clicking cup 3 starts the game; within 100 frames watcher 3 is in play.
			Click(game.Gbox[2]);
			Host.Step(100);
			Assert.True(game.Animators[3].GetBool("InGame"));
			// A click while the cups move neither picks nor starts again.
			Click(game.Gbox[2]);
			Assert.True(Shuffle(game) > 2);
			Assert.Equal((1, 1), (starts, turns));
			// The shuffle plays each cup's slide sound.
			Assert.Equal("slide", game.Gbox[1].GetComponent<AudioSource>().clip.name);
			Host.Step(30);
			// When settled, the prize sits under cup number 1.
			Assert.Equal(game.Gbox[0].transform.localPosition.x, game.Patron.transform.localPosition.x, 3);

			// Picking cup 2 plays the pick sound. Cup 2 lifts first and cup 1 stays down; 40
			// frames later cup 1 lifts too. KripA is set, the end event fires once and no one
			// dies.
			Click(game.Gbox[1]);
			AudioSource picked = game.Gbox[1].GetComponent<AudioSource>();
			Assert.True(picked.clip.name == "pick" && picked.isPlaying);
			Host.Step(20);
			Assert.True(Lift(game.Gbox[1]) > 0.1f && Lift(game.Gbox[0]) < 0.01f);
			Host.Step(40);
			Assert.True(Lift(game.Gbox[0]) > 0.1f);
			Assert.True(game.GetComponent<Animator>().GetBool("KripA"));
			Assert.Equal((1, 0), (ends, dead));

			// Her turn clears KripA and starts no new player turn.
			Opponent(game);
			Assert.False(game.GetComponent<Animator>().GetBool("KripA"));
			Assert.Equal((1, 1), (turns, ends));
		}

		[Fact]
		public void PickingThePrizeCupKillsOnceAndDeadPlayerLoadsLevelBlack()
		{
			Random.InitState(2);
			DollisaGame game = Table();
			int dead = 0;
			game.DeadFunction.AddListener(() => dead++);
			bool black = false;
			Host.AddScene("LevelBlack", () => black = true);
			// Picking cup 1, over the prize, kills once: watchers 1 to 3 and Dollisa show
			// PlayerDead, and cup 1 stays down.
			Click(game.Gbox[0]);
			Shuffle(game);
			Click(game.Gbox[0]);
			Host.Step(120);
			Assert.Equal(1, dead);
			for (int i = 1; i < 4; i++) Assert.True(game.Animators[i].GetBool("PlayerDead"));
			Animator anim = game.GetComponent<Animator>();
			Assert.True(anim.GetBool("PlayerDead") && !anim.GetBool("KripA"));
			Assert.True(Lift(game.Gbox[0]) < 0.01f);

			// DeadPlayer mutes audio at once. The next frame loads LevelBlack, destroying the
			// game, while the dead-player clone lasts through the load.
			game.SendMessage("DeadPlayer");
			Assert.Equal(0, AudioListener.volume);
			Host.Step();
			Assert.True(black && SceneManager.GetActiveScene().name == "LevelBlack");
			Assert.True(game == null && GameObject.Find("PlayerDead(Clone)") != null);
		}

		[Fact]
		public void LaterRoundsShuffleFasterAndInRoundThreeTheOpponentMayDieLeavingTheCandy()
		{
			Random.InitState(4);
			DollisaGame game = Table();
			Animator anim = game.GetComponent<Animator>();
			Click(game.Gbox[0]);
			int one = Shuffle(game);
			Click(game.Gbox[1]);
			Host.Step(100);

			// AnimGame 1 starts round two, with watcher 2 in play.
			game.SendMessage("AnimGame", 1);
			int two = Shuffle(game);
			Assert.True(game.Animators[2].GetBool("InGame"));
			Click(game.Gbox[2]);
			Host.Step(100);
			Assert.True(anim.GetBool("KripB"));
			// Her first turn ends KripB; her second sets KripBDead.
			Opponent(game);
			Assert.False(anim.GetBool("KripB") || anim.GetBool("KripBDead"));
			Opponent(game);
			Assert.True(anim.GetBool("KripBDead"));

			game.SendMessage("AnimGame", 3);
			int three = Shuffle(game);
			// Rounds two and three each take more than twice as many moving frames as round one.
			Assert.True(two > 2 * one && three > 2 * one);
			Click(game.Gbox[1]);
			Host.Step(100);
			Assert.True(anim.GetBool("DollisaStep"));
			// Her first two picks are the empty cups; then each pick may be the prize.
			Opponent(game); Opponent(game);
			Assert.False(anim.GetBool("DollisaStep"));
			int survived = -1;
			// Her turns repeat, capped at 20, until she dies; at least one turn is survived first.
			while (game.GameStady == 2) { Assert.True(++survived < 20); Opponent(game); }
			Assert.True(survived > 0);
			Assert.True(anim.GetBool("DollisaDead"));
			// The candy stays where the prize was until it is set going.
			float cup = game.Gbox[0].transform.position.x;
			Host.Step(20);
			// Within 20 frames the prize is gone and the candy shows at cup 1's x.
			Assert.True(game.Patron == null && game.Candy.activeSelf);
			Assert.Equal(cup, game.Candy.transform.position.x, 3);

			// Once set going, the candy settles at a fixed local point within 1e-3.
			game.Candy.SendMessage("ActiveCandy", true);
			Host.Step(100);
			Assert.True((game.Candy.transform.localPosition - new Vector3(0.1417f, 1.081f, -0.8765f)).magnitude < 1e-3f);
		}

		[Fact]
		public void TheEndHandsItsAnimationAndEventsToThePlayer()
		{
			DollisaGame game = Table(typeof(Animator), typeof(FirstPersonController));
			GameObject player = GameObject.FindWithTag("Player");
			Make("Camera", "MainCamera", typeof(Camera)).transform.SetParent(player.transform, false);
			EyeInterface eye = Make("Eyes", null, typeof(EyeInterface)).GetComponent<EyeInterface>();
			eye.RecUpQw = Rect("Up"); eye.RecDownQw = Rect("Down"); eye.LineEyeUp = Rect("LU"); eye.LineEyeDown = Rect("LD");
			game.PlayerAnimationEndDollisa = new AnimationClip { name = "EndDollisa" };
			int end = 0, ev = 0;
			game.EndDollisaFunction.AddListener(() => end++);
			game.EventsForPlayer = new[] { new UnityEvent() };
			game.EventsForPlayer[0].AddListener(() => ev++);

			// The end fires its event once. Within 100 frames the player is playing EndDollisa at
			// a fixed pose with yaw 250. The player's event call then runs EventsForPlayer[0].
			game.SendMessage("GameDollisaEnd");
			Assert.Equal(1, end);
			for (int f = 0; !GlobalInterfaceC.PlayerRunTimeAnim; f++) { Assert.True(f < 100); Host.Step(); }
			Assert.True(player.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("EndDollisa"));
			Assert.True((player.transform.position - new Vector3(41.621f, 1.652f, 61.211f)).magnitude < 0.01f);
			Assert.Equal(250, player.transform.eulerAngles.y, 2);
			player.SendMessage("EventNumberPlayerJV", 0);
			Assert.Equal(1, ev);
		}

		static RectTransform Rect(string name) { return (RectTransform)Make(name, null, typeof(RectTransform)).transform; }

		[Fact]
		public void KapsulFiresAfterTwentyCloseHoverFramesAndGoesWhenThePlayerLeaves()
		{
			Transform player = Make("Player", "Player").transform;
			player.position = new Vector3(0.4f, 0, 0);
			GameObject go = Make("Kapsul", null, typeof(Animator), typeof(DollisaSitKapsul));
			Animator anim = go.GetComponent<Animator>();
			int fired = 0;
			go.GetComponent<DollisaSitKapsul>().ActiveFunction.AddListener(() => fired++);
			// At 0.4 the player is too far, so 30 hover frames fire nothing. At 0.3 the count
			// runs.
			go.SendMessage("OnMouseEnter");
			Host.Step(30);
			Assert.Equal(0, fired);
			player.position = new Vector3(0.3f, 0, 0);
			Host.Step(15);
			// Leaving before twenty starts the count over.
			go.SendMessage("OnMouseExit");
			go.SendMessage("OnMouseEnter");
			Host.Step(15);
			Assert.Equal(0, fired);
			Host.Step(5);
			// Twenty hover frames since the last entry fire once and set Pointer.
			Assert.True(fired == 1 && anim.GetBool("Pointer"));
			player.position = new Vector3(1, 0, 0);
			Host.Step();
			// At 1 unit Pointer clears but the capsule remains; at 3 it is destroyed.
			Assert.True(fired == 1 && !anim.GetBool("Pointer") && go != null);
			player.position = new Vector3(3, 0, 0);
			Host.Step();
			Assert.True(go == null);
		}

		[Fact]
		public void TheTableGivesTheTeaCupAndThenThePaper()
		{
			Make("Player", "Player").transform.position = new Vector3(0.3f, 0, 0);
			GameObject go = Make("Table", null, typeof(Animator), typeof(DollisaSitTableWait));
			DollisaSitTableWait table = go.GetComponent<DollisaSitTableWait>();
			Animator anim = go.GetComponent<Animator>();
			int tea = 0, paper = 0;
			table.CupteaFunction.AddListener(() => tea++);
			table.PaperFunction.AddListener(() => paper++);
			// Asked before its Start, the load pose waits for the animator.
			table.WaitPlayer();
			Host.Step();
			Assert.True(anim.GetBool("Load"));

			// Ten hover frames give the tea cup.
			go.SendMessage("OnMouseEnter");
			Host.Step(9);
			Assert.Equal(0, tea);
			Host.Step();
			Assert.True(tea == 1 && anim.GetBool("Pointer Cuptea"));
			go.SendMessage("OnMouseExit");
			// After the hover ends, the cup pose holds through 250 frames and has cleared by 60
			// more.
			Host.Step(250);
			Assert.True(anim.GetBool("Pointer Cuptea"));
			Host.Step(60);
			Assert.True(tea == 1 && !anim.GetBool("Pointer Cuptea"));

			// CupteaOk gives the paper, and hovering then sets "Paper A". WaitPlayer clears it
			// without giving tea again.
			go.SendMessage("CupteaOk");
			Assert.Equal(1, paper);
			go.SendMessage("OnMouseEnter");
			Host.Step(10);
			Assert.True(anim.GetBool("Paper A"));
			table.WaitPlayer();
			Assert.True(!anim.GetBool("Paper A") && tea == 1);
		}
	}
}
