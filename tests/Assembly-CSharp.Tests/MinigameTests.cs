/*
 * Plays through minigame components with the test host: bell flowers struck in order, the
 * flower-bubble game that kills roots, a single bubble's tint and attack, the tree-hole duel, and
 * the water strike with the fish that ends it. Tests wire bare objects into public fields and seed
 * Random so runs repeat. They drive the games with simulated clicks, SendMessage calls to mouse
 * and trigger callbacks, and host steps. UnityEvent listeners count or log each firing, and the
 * asserts read those counters along with animator flags, audio and particles. Helpers supply short
 * clips, a click over a target, a wait for a risen bubble, a ready duel and a player tool.
 */
using RootMotion.FinalIK;
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
	public class MinigameTests : GameTest
	{
		/// <summary>
		/// One clip a tenth of a second long, used wherever a component needs a sound array.
		/// </summary>
		static AudioClip[] Clips() { return new[] { AudioClip.Create("a", 4410, 1, 44100, false) }; }

		/// <summary>
		/// Left Click is held only for the one step after OnMouseOver is sent, then released, so
		/// each call is a single click on the target.
		/// </summary>
		static void Click(GameObject target)
		{
			Host.Press("Left Click");
			target.SendMessage("OnMouseOver");
			Host.Step();
			Host.Release("Left Click");
		}

		/// <summary>
		/// Four flowers numbered 1 to 4 sit half a unit apart at z 1. Striking them in order counts
		/// up sound.Right and raises the music, and the fourth fires LasrFlowerEvent.
		/// </summary>
		[Fact]
		public void BellFlowersStruckInOrderFireTheLastFlowerEventAndRaiseTheMusic()
		{
			Make("Player", "Player");
			KoloSound sound = Make("Music", null, typeof(AudioSource), typeof(KoloSound)).GetComponent<KoloSound>();
			AudioSource music = sound.GetComponent<AudioSource>();
			music.volume = 0;
			GameObject particle = Host.Prefab(new GameObject("Particle"));
			Kolokolo[] flowers = new Kolokolo[4];
			// last counts LasrFlowerEvent firings; the full ordered run at the end should raise it
			// exactly once.
			int last = 0;
			for (int i = 0; i < 4; i++)
			{
				GameObject go = Make("Flower", null, typeof(Animator), typeof(AudioSource));
				go.GetComponent<AudioSource>().clip = Clips()[0];
				go.transform.position = new Vector3(i * 0.5f, 0, 1);
				flowers[i] = go.AddComponent<Kolokolo>();
				flowers[i].NumberFlower = i + 1;
				flowers[i].ScrSound = sound;
				flowers[i].ParticleFlower = particle;
				flowers[i].LasrFlowerEvent.AddListener(() => last++);
			}
			Host.Step();

			Click(flowers[0].gameObject);
			Assert.True(flowers[0].GetComponent<Animator>().GetBool("Active"));
			Assert.True(flowers[0].GetComponent<AudioSource>().isPlaying);
			Assert.NotNull(GameObject.Find("Particle(Clone)"));
			// One correct strike puts the streak at 1, and 60 steps later the music volume reads
			// 0.2.
			Assert.Equal(1, sound.Right);
			Host.Step(60);
			Assert.Equal(0.2f, music.volume, 2);

			// A wrong flower starts over, and does not count as the first.
			Click(flowers[2].gameObject);
			Assert.Equal(0, sound.Right);
			Host.Step(60);
			Assert.Equal(0, music.volume, 2);

			// A flower still playing, or too far, does not answer.
			Click(flowers[0].gameObject);
			Assert.Equal(0, sound.Right);
			// Moving the flower to z 3 puts it out of reach, and StopAnimation with six steps
			// clears its playing state. Distance is then the only thing that can block the click.
			flowers[0].transform.position = new Vector3(0, 0, 3);
			flowers[0].StopAnimation();
			Host.Step(6);
			Click(flowers[0].gameObject);
			Assert.False(flowers[0].GetComponent<Animator>().GetBool("Active"));
			flowers[0].transform.position = new Vector3(0, 0, 1);

			// Every flower is reset first so that none is still playing from the earlier clicks.
			foreach (Kolokolo f in flowers) { f.StopAnimation(); }
			Host.Step(6);
			foreach (Kolokolo f in flowers) Click(f.gameObject);
			Assert.Equal(4, sound.Right);
			Assert.Equal(1, last);
		}

		[Fact]
		public void FlowerBubblesHitInTimeKillTheRootsUntilTheGameEnds()
		{
			// Seed 7 fixes Random so the same bubbles rise in the same order on every run.
			Random.InitState(7);
			Make("Camera", "MainCamera");
			GameObject go = new GameObject("Flower");
			ThePastFlowerStady game = go.AddComponent<ThePastFlowerStady>();
			game.TargetRight = new GameObject("R").transform;
			game.TargetLeft = new GameObject("L").transform;
			game.HandLonaceRight = new GameObject("HR").transform;
			game.HandLonaceRight.position = new Vector3(0, 1, 0);
			game.HandLonaceLeft = new GameObject("HL").transform;
			// Both hands use LimbIK components on the game's own object; only the right solver's
			// weight is checked.
			game.HandLimbRight = go.AddComponent<LimbIK>();
			game.HandLimbLeft = go.AddComponent<LimbIK>();
			game.AudioFlower = go.AddComponent<AudioSource>();
			game.AudioMusic = Make("Music", null, typeof(AudioSource)).GetComponent<AudioSource>();
			game.AudioMusic.volume = 0;
			game.SoundCalls = game.SoundLifeRoot = Clips();
			GameObject[] bubbles = new GameObject[3];
			Animator[] anims = new Animator[3], roots = new Animator[3];
			for (int i = 0; i < 3; i++)
			{
				bubbles[i] = Make("Bubble", null, typeof(Animator));
				bubbles[i].SetActive(false);
				anims[i] = bubbles[i].GetComponent<Animator>();
				roots[i] = Make("Root", null, typeof(Animator)).GetComponent<Animator>();
			}
			game.BubbleA = bubbles[0]; game.BubbleB = bubbles[1]; game.BubbleC = bubbles[2];
			game.AnimBubbleA = anims[0]; game.AnimBubbleB = anims[1]; game.AnimBubbleC = anims[2];
			game.RootA = roots[0]; game.RootB = roots[1]; game.RootC = roots[2];
			// All six shot particles are one system, so ParticleAShot1.isPlaying reports a shot
			// from any bubble.
			game.ParticleAShot1 = game.ParticleAShot2 = game.ParticleBShot1 = game.ParticleBShot2 = game.ParticleCShot1 = game.ParticleCShot2 = go.AddComponent<ParticleSystem>();
			// ends counts End firings and speaks counts DolirraSpeak firings.
			int ends = 0, speaks = 0;
			game.End.AddListener(() => ends++);
			game.DolirraSpeak.AddListener(() => speaks++);

			// PlayGame then TakeHands start the game, after which bubbles rise, the music becomes
			// audible, and the first hit marks RootA Dead and plays the shot particle.
			game.PlayGame();
			game.TakeHands();
			int up = WaitForBubble(anims, bubbles);
			Assert.True(bubbles[up].activeSelf);
			Assert.True(game.AudioMusic.volume > 0);
			game.ShotFlower(up);
			Assert.True(roots[0].GetBool("Dead"));
			Assert.True(game.ParticleAShot1.isPlaying);

			// A bubble left alone sinks when its timer runs out, and a dead root lives again.
			up = WaitForBubble(anims, bubbles);
			// A bubble left alone for 120 steps sinks (SubLand). RootA lives again, and the right
			// hand's IK weight climbs above 0.5.
			Host.Step(120);
			Assert.True(anims[up].GetBool("SubLand"));
			Assert.False(roots[0].GetBool("Dead"));
			Assert.True(game.HandLimbRight.solver.IKPositionWeight > 0.5f);

			// Hitting sunk bubbles: the second such miss makes Dolirra speak.
			game.ShotFlower(up);
			game.ShotFlower(up);
			Assert.Equal(1, speaks);
			Assert.False(roots[0].GetBool("Dead"));

			// Four more hits on risen bubbles leave all three roots Dead, fire End once and set
			// bubble A's Dead flag. 500 steps later the bubbles are not all up and the music has
			// stopped.
			for (int hit = 0; hit < 4; hit++) game.ShotFlower(WaitForBubble(anims, bubbles));
			Assert.True(roots[0].GetBool("Dead") && roots[1].GetBool("Dead") && roots[2].GetBool("Dead"));
			Assert.Equal(1, ends);
			Assert.True(anims[0].GetBool("Dead"));
			Host.Step(500);
			Assert.False(bubbles[0].activeSelf && !anims[0].GetBool("SubLand") && bubbles[1].activeSelf && bubbles[2].activeSelf);
			Assert.False(game.AudioMusic.isPlaying);
		}

		// Steps until a bubble is up and not sunk; returns its index.
		static int WaitForBubble(Animator[] anims, GameObject[] bubbles)
		{
			// Waits at most 3000 steps and then throws an xUnit failure, so a bubble that never
			// rises fails the test instead of hanging it.
			for (int f = 0; f < 3000; f++)
			{
				for (int i = 0; i < 3; i++)
					if (bubbles[i].activeSelf && !anims[i].GetBool("SubLand")) return i;
				Host.Step();
			}
			throw new Xunit.Sdk.XunitException("no bubble came up");
		}

		/// <summary>
		/// Pointing at the bubble tints its first material to r 0.92, g 0.6 after one step, and
		/// without further pointing the green climbs back above 0.8 within five steps.
		/// </summary>
		[Fact]
		public void AFlowerBubbleTintsWhenPointedAtAndStartsTheToolsAttack()
		{
			Make("Player", "Player");
			GameObject tool = Make("Tool", null, typeof(Animator), typeof(ToolAnimation));
			// The tool gets one event slot, which the attack fills with the bubble's ShotMevent.
			tool.GetComponent<ToolAnimation>().EventsAnimation = new UnityEngine.Events.UnityEvent[1];
			GameObject go = Make("Bubble", null, typeof(MeshRenderer), typeof(Animator), typeof(AudioSource));
			go.transform.position = new Vector3(0, 0, 1);
			ThePastFlowerBubble bubble = go.AddComponent<ThePastFlowerBubble>();
			bubble.RendColor = go.GetComponent<MeshRenderer>();
			bubble.MyAnim = go.GetComponent<Animator>();
			bubble.ToolAnimationObj = tool;
			bubble.ShotSounds = Clips();
			bubble.SoundsNot = new[] { AudioClip.Create("not", 4410, 1, 44100, false) };
			Host.Step();

			go.SendMessage("OnMouseOver");
			Host.Step();
			Assert.Equal(0.92f, bubble.RendColor.materials[0].color.r, 2);
			Assert.Equal(0.6f, bubble.RendColor.materials[0].color.g, 2);
			Host.Step(5);
			Assert.True(bubble.RendColor.materials[0].color.g > 0.8f);

			// A click does nothing until the bubble's animator has ReadyAttack. With it set, the
			// click sets the tool's Attack, clears ReadyAttack and puts ShotMevent in the tool's
			// first event slot.
			go.SendMessage("OnMouseOver");
			go.SendMessage("OnMouseDown");
			Assert.False(tool.GetComponent<Animator>().GetBool("Attack"));
			bubble.MyAnim.SetBool("ReadyAttack", true);
			go.SendMessage("OnMouseDown");
			Assert.True(tool.GetComponent<Animator>().GetBool("Attack"));
			Assert.False(bubble.MyAnim.GetBool("ReadyAttack"));
			Assert.Same(bubble.ShotMevent, tool.GetComponent<ToolAnimation>().EventsAnimation[0]);

			// While SubLand is set, ShotMe loads the SoundsNot clip into the bubble's audio
			// source. After Off, ten steps bring red below 1.
			bubble.MyAnim.SetBool("SubLand", true);
			bubble.ShotMe();
			Assert.Same(bubble.SoundsNot[0], go.GetComponent<AudioSource>().clip);
			bubble.Off();
			Host.Step(10);
			Assert.True(bubble.RendColor.materials[0].color.r < 1);
		}

		/// <summary>
		/// The tree object's LimbIK, Animator and MeshFilter serve as the hand IK, hand animator
		/// and hole mesh, and Player and HandsDolirra share one transform. Three blue and three red
		/// signal systems and four hole meshes are supplied; each blue hit moves the hole on to the
		/// next of HoleMesh[1] to HoleMesh[3].
		/// </summary>
		static ThePastTreeHoleStady Duel()
		{
			Make("Camera", "MainCamera");
			GameObject go = Make("Tree", null, typeof(AudioSource));
			ThePastTreeHoleStady duel = go.AddComponent<ThePastTreeHoleStady>();
			duel.TargetHand = new GameObject("Target").transform;
			duel.Player = duel.HandsDolirra = new GameObject("Player").transform;
			duel.HandLimb = go.AddComponent<LimbIK>();
			duel.HandAnimator = go.AddComponent<Animator>();
			duel.AudioBlue = Make("Blue", null, typeof(AudioSource)).GetComponent<AudioSource>();
			duel.SoundsSvel = Clips();
			duel.SignalBlue = new[] { new GameObject().AddComponent<ParticleSystem>(), new GameObject().AddComponent<ParticleSystem>(), new GameObject().AddComponent<ParticleSystem>() };
			duel.SignalRed = new[] { new GameObject().AddComponent<ParticleSystem>(), new GameObject().AddComponent<ParticleSystem>(), new GameObject().AddComponent<ParticleSystem>() };
			duel.HoleMesh = new[] { new Mesh(), new Mesh(), new Mesh(), new Mesh() };
			duel.HoleMeshObj = go.AddComponent<MeshFilter>();
			return duel;
		}

		/// <summary>
		/// Points ToolTransform back at the tool's own object.
		/// </summary>
		static PlayerTool Tool()
		{
			PlayerTool tool = Make("Tool", null, typeof(PlayerTool)).GetComponent<PlayerTool>();
			tool.ToolTransform = tool.gameObject;
			return tool;
		}

		[Fact]
		public void TheTreeHoleDuelCountsBlueHitsToAWinAndRedStrikesToDeath()
		{
			// Seed 3 fixes Random so the red and blue signals come in the same order on every run.
			Random.InitState(3);
			ThePastTreeHoleStady duel = Duel();
			string log = "";
			duel.EndEvent.AddListener(() => log += "end ");
			duel.Miss1.AddListener(() => log += "miss1 ");
			duel.Miss2.AddListener(() => log += "miss2 ");
			duel.Dead.AddListener(() => log += "dead ");

			// The sword counts only while the game runs and only when it comes in fast.
			GameObject sword = Make("Sword", null, typeof(BoxCollider));
			ThePastTreeHoleCollider hole = Make("Hole", null, typeof(AudioSource), typeof(ThePastTreeHoleCollider)).GetComponent<ThePastTreeHoleCollider>();
			hole.Sword = sword;
			hole.TreeGame = duel;
			hole.PlayerTransform = duel.Player;
			hole.ToolPlayerSword = Tool();
			hole.SoundsShot = Clips();
			Host.Step();
			// Before GameStart, a sword moved one unit in one step and sent into the hole logs
			// nothing.
			sword.transform.position = new Vector3(0, 0, 1);
			Host.Step();
			hole.SendMessage("OnTriggerEnter", sword.GetComponent<BoxCollider>());
			Assert.Equal("", log);

			duel.GameStart();
			Assert.True(duel.SignalRed[0].isPlaying);
			Host.Step();
			// After GameStart, a sword that has not moved since the last step logs nothing. A
			// one-unit move in one step then counts: with no blue signal playing, it stops the
			// player's tool and fires Miss1.
			hole.SendMessage("OnTriggerEnter", sword.GetComponent<BoxCollider>());
			Assert.Equal("", log);
			sword.transform.position = new Vector3(0, 0, 2);
			Host.Step();
			Assert.False(duel.SignalBlue[2].isPlaying);
			hole.SendMessage("OnTriggerEnter", sword.GetComponent<BoxCollider>());
			Assert.True(hole.ToolPlayerSword.Stop);
			Assert.Equal("miss1 ", log);

			// Each shot waits for SignalBlue[2] to play and counts as a hit. The first three swap
			// the hole mesh to HoleMesh[1], [2] and [3], and the fourth fires EndEvent, clears
			// Game and stops both signal sets.
			for (int hit = 1; hit <= 4; hit++)
			{
				while (!duel.SignalBlue[2].isPlaying) Host.Step();
				duel.Shot();
				if (hit < 4) Assert.Same(duel.HoleMesh[hit], duel.HoleMeshObj.mesh);
			}
			Assert.EndsWith("end ", log);
			Assert.False(duel.Game);
			Assert.False(duel.SignalRed[0].isPlaying || duel.SignalBlue[0].isPlaying);
		}

		[Fact]
		public void ThreeStrikesDuringRedEndTheDuel()
		{
			ThePastTreeHoleStady duel = Duel();
			string log = "";
			duel.Miss1.AddListener(() => log += "miss1 ");
			duel.Miss2.AddListener(() => log += "miss2 ");
			duel.Dead.AddListener(() => log += "dead ");
			Host.Step();
			duel.GameStart();
			// Four shots right after GameStart, without waiting for blue, fire Miss1, Miss2 and
			// then Dead; the fourth shot adds nothing to the log.
			duel.Shot();
			duel.Shot();
			duel.Shot();
			duel.Shot();
			Assert.Equal("miss1 miss2 dead ", log);
		}

		[Fact]
		public void TheWaterTakesTheStrikePoseSplashesAndTheFishEndsTheGame()
		{
			// Seed 1 fixes Random so the fish's side value and the other random choices repeat on
			// every run.
			Random.InitState(1);
			GameObject player = Make("Player", "Player");
			player.transform.position = new Vector3(0, 0, 40);
			GameObject camera = Make("Camera", "MainCamera");
			GameObject water = Make("Water", null, typeof(BoxCollider));
			water.transform.position = new Vector3(0, 0, 1.5f);
			water.GetComponent<BoxCollider>().size = new Vector3(2, 2, 0.2f);
			ThePastWaterTrigger trigger = water.AddComponent<ThePastWaterTrigger>();
			trigger.ToolPos = Tool();
			trigger.ToolAnim = Make("ToolAnim", null, typeof(Animator));
			trigger.ParticlWater = Make("Drop", null, typeof(BoxCollider));
			trigger.ParticlWater.transform.position = new Vector3(3, 0, 5);
			trigger.ParticleAttack = Make("Splash", null, typeof(AudioSource));
			trigger.SoundsCatwat = Clips();
			trigger._Particles = new[] { water.AddComponent<ParticleSystem>() };
			trigger.HandDolirra = Make("Dolirra", null, typeof(Animator), typeof(LookAtIK)).GetComponent<LookAtIK>();
			trigger.HandLonace = Make("Lonace", null, typeof(Animator), typeof(LookAtIK)).GetComponent<LookAtIK>();
			trigger.Dolirra = trigger.HandDolirra.gameObject;
			trigger.Lonace = trigger.HandLonace.gameObject;
			trigger.Lonace.transform.position = new Vector3(20, 0, 0);
			trigger.Fish = new GameObject("Fish");
			trigger.FishAnim = trigger.Fish.AddComponent<Animator>();
			Host.Step();

			trigger.GamePlay();
			// A left click during the game sets the tool's pose offset to (0.1, -0.3, 0.3) and the
			// Attack flag. Moving the camera to z -1 changes the offset to (-0.08, -0.5, 0.3) by
			// the next step.
			Host.Press("Left Click");
			Host.Step();
			Assert.Equal(new Vector3(0.1f, -0.3f, 0.3f), trigger.ToolPos.PositionTool);
			Assert.True(trigger.ToolAnim.GetComponent<Animator>().GetBool("Attack"));
			camera.transform.position = new Vector3(0, 0, -1);
			Host.Step();
			Assert.Equal(new Vector3(-0.08f, -0.5f, 0.3f), trigger.ToolPos.PositionTool);

			// The drop entering the water sets tmInWater to 3, moves the splash to the drop's x
			// and z at y 17.75, and plays its sound.
			water.SendMessage("OnTriggerEnter", trigger.ParticlWater.GetComponent<BoxCollider>());
			Assert.Equal(3, trigger.tmInWater);
			Assert.Equal(new Vector3(3, 17.75f, 5), trigger.ParticleAttack.transform.position);
			Assert.True(trigger.ParticleAttack.GetComponent<AudioSource>().isPlaying);
			// Over 60 steps Dolirra gets Pointer and Lonace does not, Dolirra's look-at weight
			// passes 0.3, and the fish's side float becomes non-zero.
			Host.Step(60);
			Assert.True(trigger.Dolirra.GetComponent<Animator>().GetBool("Pointer"));
			Assert.False(trigger.Lonace.GetComponent<Animator>().GetBool("Pointer"));
			Assert.True(trigger.HandDolirra.solver.IKPositionWeight > 0.3f);
			Assert.NotEqual(0, trigger.FishAnim.GetFloat("side"));

			GameObject sphere = Make("Sphere", null, typeof(BoxCollider));
			ThePastInvisibleFish fish = trigger.Fish.AddComponent<ThePastInvisibleFish>();
			fish.Colspher = sphere;
			fish.GameWater = trigger;
			int ends = 0;
			fish.End.AddListener(() => ends++);
			// The sphere reaching the fish counts nothing at first. After the drop enters the
			// water again, the same contact fires End once and clears Game, and by the next step
			// the fish object is destroyed, which Unity's == reports as null.
			fish.SendMessage("OnTriggerEnter", sphere.GetComponent<BoxCollider>());
			Assert.Equal(0, ends);
			water.SendMessage("OnTriggerEnter", trigger.ParticlWater.GetComponent<BoxCollider>());
			fish.SendMessage("OnTriggerEnter", sphere.GetComponent<BoxCollider>());
			Assert.Equal(1, ends);
			Assert.False(trigger.Game);
			Host.Step();
			Assert.True(trigger.Fish == null);
		}
	}
}
