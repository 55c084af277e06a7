/*
 * Drives the first-person player through a simulated host and checks its behaviour: scripted
 * animations and their end states, key, click and button triggers, walking and looking, tools, the
 * HUD prompt, death, the view zoom, and the target and action picker. Each test builds its scene
 * from the static helpers at the bottom, steps frames with Host.Step and sends Unity messages
 * directly. The global flags on GlobalInterfaceC, GlobalPlayer, GlobalInterface and GlobalDialogue
 * are static and carry state between calls. So a test sets the flags it depends on and reads them
 * back to see what the code under test changed.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;
using C = UnityStandardAssets.Characters.FirstPerson.GlobalInterfaceC;

namespace AssemblyCSharp.Tests
{
	public class PlayerTests : GameTest
	{
		[Fact]
		public void AnimationRunsOnceTheEyesCloseAndEndsOnTheNextState()
		{
			// The hands object carries the "HandsPlayer" tag; the hand clip is expected to play on
			// its Animator.
			GameObject player = Player(), hands = Make("Hands", "HandsPlayer", typeof(Animator), typeof(PlayerHandsEvents));
			EyeInterface eye = Eyes();
			var ap = Add<AnimationPlayer>("Bed");
			ap._AnimationPlayer = new AnimationClip { name = "Sleep" };
			ap.AnimationHandsPlayer = new AnimationClip { name = "Hands" };
			ap.PositionPlayer = new Vector3(3, 0.9f, 4);
			ap.RotationPlayer = new Vector3(20, 90, 0);
			int with = 0, end = 0, ev = 0;
			ap.EventWithAnimation.AddListener(() => with++);
			ap.EventEndAnimation.AddListener(() => end++);
			// Index 0 is left null, so only the entry that EventNumberPlayer(1) selects counts. ev
			// ends at 1 from the player entry plus 10 from the hands entry, which gives the 11
			// checked at the end.
			ap.EventsForPlayer = new[] { null, On(() => ev++) };
			ap.EventsForPlayerHands = new[] { On(() => ev += 10) };
			// Called before the bed's Start, as a scene's event may.
			ap.AnimationPlay();
			// After six frames the player still stands at its spawn point of 0.9, so the move to
			// PositionPlayer has not finished yet.
			Host.Step(6);
			Assert.True(player.transform.position == Vector3.up * 0.9f);
			Host.Step(10);
			Near(ap.PositionPlayer, player.transform.position);
			Near(new Vector3(20, 90, 0), Camera.main.transform.eulerAngles);
			Animator anim = player.GetComponent<Animator>();
			Assert.True(C.PlayerRunTimeAnim && anim.GetBool("OtherAnimation") && anim.GetCurrentAnimatorStateInfo(0).IsName("Sleep") && hands.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Hands"));
			Host.Step(30);
			// Thirty frames later the upper lid has moved above 170, which the test takes as the
			// eyes having closed during the sleep clip.
			Assert.True(eye.RecUpQw.anchoredPosition.y > 170);
			player.GetComponent<PlayerEvents>().EventNumberPlayer(1);
			hands.GetComponent<PlayerHandsEvents>().EventNumberHands(0);
			// The state after the clip, with the behaviours the engine calls there.
			var ends = new AnimationStopEnd { StartNameBoolOff = new[] { "OtherAnimation" } };
			Host.Serialize(ends);
			StateMachineBehaviour[] next = { new AnimationPlayerFunction { AnimPlayerEnter = false }, ends, new MecAnimatorReRoot { StartRoot = "off", ExitRoot = "on" } };
			// Entering the state is expected to clear OtherAnimation and, through StartRoot "off",
			// turn root motion off. Exiting turns it back on through ExitRoot "on".
			foreach (var b in next) b.OnStateEnter(anim, default, 0);
			Assert.False(anim.GetBool("OtherAnimation") || anim.applyRootMotion);
			foreach (var b in next) b.OnStateExit(anim, default, 0);
			Host.Step(5);
			// Each listener fires once: with 1, end 1, ev 1 + 10 = 11, and root motion is back on.
			Assert.Equal((1, 1, 11, true), (with, end, ev, anim.applyRootMotion));
			Assert.False(C.PlayerStopMove || C.PlayerStopEyes || C.PlayerRunTimeAnim);
		}

		/// <summary>
		/// Reach is strict: a key 1.5 away starts, but one exactly at DistancePlayer 2 does not.
		/// With MouseOver set, the pointer must also be over the key.
		/// </summary>
		[Theory]
		[InlineData(false, false, 1.5f, true)]
		[InlineData(false, false, 2f, false)]
		[InlineData(true, false, 1.5f, false)]
		[InlineData(true, true, 1.5f, true)]
		public void KeyStartsItsAnimationWithinReachOnceUntilRearmed(bool mouseOver, bool over, float x, bool starts)
		{
			Player();
			var key = Add<KeyAnimationPlayer>("Door");
			key.transform.position = new Vector3(x, 0.9f, 0);
			key.Button = "Use";
			key.ActiveThis = key.NotActivAfter = true;
			key.MouseOver = mouseOver;
			key.DistancePlayer = 2;
			int with = 0;
			key.FunctionWhenAnimation.AddListener(() => with++);
			Host.Step();
			// Pass 0 starts the animation and NotActivAfter blocks pass 1. Pass 2 runs after
			// ActiveComponent(true) rearms the key, so a key that starts gives with = 2.
			for (int i = 0; i < 3; i++)
			{
				// Rearming happens before the press in the same pass.
				if (i == 2) key.ActiveComponent(true);
				C.PlayerAnim = C.PlayerStopMove = false;
				Press(key, "Use", over);
				Assert.Equal(starts && i != 1, C.PlayerAnim && C.PlayerStopMove);
				C.PlayerRunTimeAnim = true;
				Host.Step(2);
			}
			Assert.Equal(starts ? 2 : 0, with);
		}

		[Fact]
		public void ClickHandsItsEventsAndAnOtherAddoneSwapsTheSetup()
		{
			GameObject player = Player();
			var click = Add<ClickAnimationPlayer>("Box");
			click.transform.position = Vector3.right;
			click.ActiveThis = true;
			int ev = 0;
			// Host.Serialize is called before Anim_Function is set, so only the fields given in
			// the initializer go through it.
			var other = new OtherEventsReset { ActiveThis = true, DontMoveAfter = true, DistancePlayer = 2, EventsForPlayer = new[] { On(() => ev++) } };
			Host.Serialize(other);
			other.Anim_Function = new[] { null, On(() => ev += 10) };
			click.OtherAddone = new[] { null, other };
			click.EventsForPlayer = new[] { On(() => ev += 100) };
			Host.Step();
			// The first press leaves PlayerAnim off, so the click alone starts nothing here.
			Press(click, "Left Click", true);
			Assert.False(C.PlayerAnim);
			// After ResetAddone(1), player event 0 fires the other's ev++ and VokeAnimation(1)
			// fires its +10. The click's own +100 never runs, which is why ev is 11.
			click.ResetAddone(1);
			Press(click, "Left Click", true);
			player.GetComponent<PlayerEvents>().EventNumberPlayer(0);
			click.VokeAnimation(1);
			new AnimationPlayerFunction().OnStateExit(player.GetComponent<Animator>(), default, 0);
			Assert.Equal((11, true, true), (ev, C.PlayerAnim, C.PlayerStopMove));
			C.PlayerAnim = false;
			// VokeClickAnimation still starts the animation after ActiveComponent(false).
			click.ActiveComponent(false);
			click.VokeClickAnimation();
			Assert.True(C.PlayerAnim);
		}

		[Fact]
		public void CabinetButtonTurnsOnWithinReachThenOff()
		{
			Player();
			var b = Add<ButtonAutomation>("Button");
			int on = 0, off = 0;
			b.FunctionActiveAutomation.AddListener(() => on++);
			b.FunctionDeactiveAutomation.AddListener(() => off += 10);
			// At x 1.3 the button is out of reach, so the first press adds nothing. At 1.1 it
			// turns on once, so on + off is 1.
			b.transform.position = new Vector3(1.3f, 0.9f, 0);
			Host.Step();
			Press(b, "Left Click", true);
			b.transform.position = new Vector3(1.1f, 0.9f, 0);
			Press(b, "Left Click", true);
			Assert.Equal((1, true), (on + off, C.PlayerStopMove && C.PlayerAnim && C.PlayerPositionAnim == new Vector3(2.756f, 0.645f, 3.958f)));
			// A third press turns it off, adding 10 for a total of 11, and clears PlayerStopMove.
			Press(b, "Left Click", true);
			Assert.Equal((11, false), (on + off, C.PlayerStopMove));
		}

		[Fact]
		public void PlayerWalksByTheAxesAndStepsWithTheFootstepsOfItsGround()
		{
			GameObject player = Player();
			player.AddComponent<BoxCollider>();
			var head = Add<ObjectEyeHead>("EyeHead");
			head.transform.SetParent(player.transform);
			var zone = Add<TriggerPlayerFootSound>("Grass");
			zone.SoundsFoot = new[] { new AudioClip() };
			zone.VolumeSounds = 0.3f;
			Host.Step();
			// The trigger message is sent by hand with the player's box collider, so the Grass
			// footsteps are in use before walking starts.
			zone.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
			AudioSource audio = player.GetComponent<AudioSource>();
			Host.SetAxis("Vertical", 1);
			// No step sound has played in the first ten frames. After 25 frames the player is 1
			// unit ahead, that is 0.04 a frame.
			Host.Step(10);
			Assert.Null(audio.LastOneShot);
			Host.Step(15);
			Near(new Vector3(0, 0.9f, 1), player.transform.position);
			Assert.Equal((zone.SoundsFoot[0], 0.3f), (audio.LastOneShot, audio.volume));
		}

		/// <summary>
		/// Both axes at 1 for ten frames cover 0.4, the same pace as walking on one axis, so a
		/// diagonal is no faster. A carried item with SpeedWalkKeep 0.5 halves this to 0.2, and
		/// either stop flag keeps the player at 0.
		/// </summary>
		[Theory]
		[InlineData(false, false, false, 0.4f)]
		[InlineData(true, false, false, 0.2f)]
		[InlineData(false, true, false, 0)]
		[InlineData(false, false, true, 0)]
		public void WalkIsSlowedByACarriedItemAndStoppedByEitherLock(bool keeps, bool animLock, bool dialogueLock, float walked)
		{
			GameObject player = Player();
			if (keeps) C.KeepsItem = Host.Prefab(new GameObject("Crate"));
			C.SpeedWalkKeep = 0.5f;
			C.PlayerStopMove = animLock;
			GlobalPlayer.PlayerStopMove = dialogueLock;
			Host.SetAxis("Vertical", 1);
			Host.SetAxis("Horizontal", 1);
			Host.Step(10);
			Assert.Equal(walked, (player.transform.position - Vector3.up * 0.9f).magnitude, 3);
		}

		[Fact]
		public void MouseLooksUnlessTheEyesStopATargetTurnsTheViewAndNoclipFlies()
		{
			GameObject player = Player();
			Transform cam = Camera.main.transform;
			// Two frames at axis 5 end at yaw 20 and pitch 340, that is 20 degrees up. The third
			// frame runs with PlayerStopEyes set and leaves the view unchanged.
			Host.SetAxis("Mouse X", 5);
			Host.SetAxis("Mouse Y", 5);
			Host.Step(2);
			C.PlayerStopEyes = true;
			Host.Step();
			Near(new Vector3(340, 20, 0), cam.eulerAngles);
			var fpc = player.GetComponent<FirstPersonController>();
			fpc.TargetRotate = Make("Head", null).transform;
			// The eye is at 0.9 + 0.7 = 1.6, so the head lies 10 along -x and 10 up. That gives
			// yaw 270 and pitch 315, which is 45 degrees up.
			fpc.TargetRotate.position = new Vector3(-10, 11.6f, 0);
			Host.Step(150);
			Near(new Vector3(315, 270, 0), cam.eulerAngles);
			fpc.TargetRotate = null;
			// The floor spans -50 to 50, so at x 60 nothing is underneath and the player falls
			// below 4.9.
			player.transform.position = new Vector3(60, 5, 0);
			Host.Step(10);
			float y = player.transform.position.y;
			Assert.True(y < 4.9f);
			C.Noclip = true;
			Host.SetAxis("Vertical", 1);
			Host.Step(10);
			// With noclip the 0.4 covered in ten frames follows the 45-degree upward view toward
			// -x: 0.4 × cos 45 ≈ 0.2828 on each of x and y.
			Near(new Vector3(60 - 0.2828f, y + 0.2828f, 0), player.transform.position);
		}

		[Fact]
		public void SimpleWalkerTurnsSpeedsUpAndFalls()
		{
			var move = Make("Player", null, typeof(Rigidbody), typeof(PlayerMove)).GetComponent<PlayerMove>();
			move.CameraObj = new GameObject("Camera");
			move.CameraObj.transform.SetParent(move.transform);
			move.heightPlayer = 1;
			Host.SetAxis("Mouse X", 1);
			Host.SetAxis("Mouse Y", 1);
			Host.SetAxis("Vertical", 1);
			Host.Step(2);
			Vector3 v = move.GetComponent<Rigidbody>().velocity;
			Near(new Vector3(340, 20, 0), move.CameraObj.transform.eulerAngles);
			// Two frames of forward input bring spd to 0.75, with a small downward velocity. One
			// frame without input gives 0.7425, which is 0.75 × 0.99.
			Assert.True(move.spd == 0.75f && v.z > 1 && v.y < -0.059f && v.y > -0.061f);
			Host.SetAxis("Vertical", 0);
			Host.Step();
			Assert.Equal(0.7425f, move.spd, 4);
		}

		[Fact]
		public void TakenToolEasesToItsHoldPointWithItsOffsets()
		{
			Player();
			var tool = Add<PlayerTool>("PlayerTool");
			// The tool sits under an object tagged "GameController".
			tool.transform.SetParent(Make("GameController", "GameController").transform);
			tool.ToolTransform = Add<Animator>("Hold").gameObject;
			tool.ToolTransform.transform.SetParent(tool.transform);
			var axe = Make("Axe", null, typeof(BoxCollider), typeof(ObjectTooling), typeof(ObjectReTooling)).GetComponent<ObjectTooling>();
			axe.PositionTool = Vector3.forward;
			axe.AxisTool = Vector3.up;
			axe.GetComponent<ObjectReTooling>().PositionTool = Vector3.right;
			Host.Step();
			// Taking the axe turns its collider off. The tool eases to the eye height of 1.6 plus
			// PositionTool forward, and the axe sits at AxisTool in local space.
			axe.Take();
			Host.Step(60);
			Assert.False(axe.GetComponent<BoxCollider>().enabled);
			Near(new Vector3(0, 1.6f, 1), tool.transform.position);
			Near(Vector3.up, axe.transform.localPosition);
			// ReTool switches to the ObjectReTooling offset, which moves the hold point to (1,
			// 1.6, 0).
			axe.SendMessage("ReTool");
			Host.Step(30);
			Near(new Vector3(1, 1.6f, 0), tool.transform.position);
		}

		[Fact]
		public void PromptFadesAndDeathClosesTheEyesOnceUntilResetNull()
		{
			GameObject player = Player();
			var life = player.AddComponent<PlayerLife>();
			GlobalInterface hud = Hud();
			EyeInterface eye = Eyes();
			var head = Make("Head", null, typeof(Rigidbody), typeof(PlayerHead)).GetComponent<PlayerHead>();
			head.PlayerTransform = player.transform;
			int dead = 0;
			life.EventDead.AddListener(() => { dead++; head.Dead(); });
			life.PlayerEventJV = new[] { null, On(() => dead += 10) };
			eye.DeadEvents.AddListener(() => dead += 100);
			Host.Step();
			GlobalInterface.CenterActive = 10;
			GlobalInterface.TextActive = "Open";
			int[] seen = new int[13];
			// With CenterActive at 10, the prompt alpha rises by 0.1 a frame to 0.7, holds for
			// four frames, then falls.
			for (int k = 0; k < 13; k++)
			{
				Host.Step();
				seen[k] = (int)System.Math.Round(hud.CenterActiveUI[0].color.a * 10);
			}
			Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 7, 7, 7, 7, 6, 5 }, seen);
			Assert.Equal("Open", hud.CenterActiveUI_Text.text);
			life.PlayerDead();
			Vector3 v = head.GetComponent<Rigidbody>().velocity;
			// Death throws the head back at -2 on z, with an upward speed between 4 and 6.
			Assert.True(v.z == -2 && v.y >= 4 && v.y <= 6);
			Host.Step(100);
			Assert.Equal(180, eye.RecUpQw.anchoredPosition.y, 1);
			Host.Step(250);
			life.EventNumberPlayerJV(1);
			// 111 is one EventDead call, one jump into PlayerEventJV[1] and one DeadEvents call
			// from the eyes.
			Assert.Equal((111, true), (dead, GlobalInterface.Dead));
			Assert.True(eye.RecUpQw.anchoredPosition.y < 30);
			GlobalDialogue.Action = true;
			GlobalGame.Language = "Russian";
			// ResetNull clears the death and dialogue flags but leaves the chosen language in
			// place.
			Add<GlobalNull>("Null").SendMessage("ResetNull");
			Assert.Equal((false, false, "Russian"), (GlobalInterface.Dead, GlobalDialogue.Action, GlobalGame.Language));
		}

		[Theory]
		[InlineData(true, false, false, false, true)]
		[InlineData(false, false, false, false, false)]
		[InlineData(true, true, false, false, false)]
		[InlineData(true, false, true, false, false)]
		[InlineData(true, false, false, true, true)]
		public void InventoryShowsOnTabUnlessDeadOrAnimatingAndDialogueHidesPrompt(bool tab, bool dead, bool anim, bool dialogue, bool shown)
		{
			Player().GetComponent<Animator>().SetBool("OtherAnimation", anim);
			GlobalInterface hud = Hud();
			GlobalInterface.Dead = dead;
			GlobalDialogue.Action = dialogue;
			GlobalInterface.CenterActive = 5;
			if (tab) Host.Press("Tab");
			Host.Step(2);
			// Two frames bring CenterActive from 5 down to 3, unless a dialogue is active. A
			// dialogue holds it at 5 and hides the prompt text.
			Assert.Equal((shown, dialogue ? 5 : 3), (GlobalInterface.InterfaceInventary, GlobalInterface.CenterActive));
			Assert.Equal(dialogue ? 0 : 0.2f, hud.CenterActiveUI_Text.color.a, 3);
		}

		[Fact]
		public void LookedAtObjectNarrowsTheViewWithinRangeAndItEasesBack()
		{
			Player();
			Hud();
			Camera cam = Camera.main;
			cam.gameObject.AddComponent<PlayerCamera>();
			cam.fieldOfView = 80;
			var view = Add<ObjectViewPlayer>("Picture");
			view.Field = 30;
			view.transform.position = new Vector3(0, 0.9f, 3);
			Host.Step();
			// The first frame after the pointer enters takes the view from 80 to 78.04. With the
			// object 2 away it settles at Field 30 within 150 frames.
			view.SendMessage("OnMouseEnter");
			Host.Step();
			Assert.Equal(78.04f, cam.fieldOfView, 3);
			view.transform.position = new Vector3(0, 0.9f, 2);
			Host.Step(150);
			Assert.Equal(30, cam.fieldOfView, 0);
			view.SendMessage("OnMouseExit");
			// After the pointer leaves and PositionZero is sent, the view eases back to 55 and the
			// camera's local offset returns to zero.
			cam.SendMessage("PositionZero");
			Host.Step(100);
			Assert.Equal(55, cam.fieldOfView, 0);
			Near(Vector3.zero, cam.transform.localPosition);
		}

		[Fact]
		public void TargetPicksTheNearestMobAndActionsCycleAndFireTheChosenOne()
		{
			var gp = Add<GlobalPlayer>("GameController");
			gp.Player = Make("Player", "Player");
			gp._Target = Make("Target", null, typeof(AudioSource));
			gp.TargetOn = AudioClip.Create("on", 1000, 1, 1000, false);
			gp.TargetOff = AudioClip.Create("off", 1000, 1, 1000, false);
			AudioSource audio = gp._Target.GetComponent<AudioSource>();
			// Slots 1, 4 and 7 get mobs at x 3, 2 and -2, and slot 0 stays empty. The player is at
			// the origin, so slots 4 and 7 are both 2 away, and the test expects slot 7.
			float[] at = { 0, 3, 0, 0, 2, 0, 0, -2 };
			for (int i = 1; i < 8; i++) if (at[i] != 0) (GlobalPlayer.NearMobs[i] = new GameObject("Mob")).transform.position = Vector3.right * at[i];
			Press(gp, "Target", false);
			Assert.Equal((true, 7, gp.TargetOn), (GlobalPlayer.TargetActive, GlobalPlayer.TargetMob, audio.clip));
			Press(gp, "Target", false);
			Assert.Equal((false, gp.TargetOff), (GlobalPlayer.TargetActive, audio.clip));
			// A third press targets again. Once the targeted mob is destroyed, two frames are
			// enough for targeting to turn off.
			Press(gp, "Target", false);
			Object.Destroy(GlobalPlayer.NearMobs[7]);
			Host.Step(2);
			Assert.False(GlobalPlayer.TargetActive);

			int chosen = -1, num = -1;
			GlobalPlayer.ActionTarget = new ActionEventarget[3];
			for (int i = 0; i < 3; i++)
			{
				int n = i;
				GlobalPlayer.ActionTarget[i] = new ActionEventarget { ActionEvent = On(() => { chosen = n; num = GlobalPlayer.ActionTargetNum; }) };
			}
			GlobalPlayer.Action = 100;
			// Four F presses step through the three actions from 0 to 1, 2, 0 and 1. The F and
			// Return that follow, made while PlayerStopTarget is set, change nothing.
			for (int i = 0; i < 4; i++) Key(KeyCode.F);
			GlobalPlayer.PlayerStopTarget = true;
			Key(KeyCode.F);
			Key(KeyCode.Return);
			Assert.Equal((1, -1), (GlobalPlayer.ActionTargetNum, chosen));
			GlobalPlayer.PlayerStopTarget = false;
			// Return fires action 1, and inside its event ActionTargetNum already reads 0.
			Key(KeyCode.Return);
			Assert.Equal((1, 0, 0), (chosen, num, GlobalPlayer.ActionTargetNum));
			Key(KeyCode.F);
			// F moves to action 1 again. A frame with Action set to 1 brings the choice back to 0.
			GlobalPlayer.Action = 1;
			Host.Step();
			Assert.Equal(0, GlobalPlayer.ActionTargetNum);
		}

		[Fact]
		public void MobsInRangeTakeSlotsAndTheTargetOffersItsActionsInThePrompt()
		{
			var gp = Add<GlobalPlayer>("GameController");
			gp.Player = Make("Player", "Player");
			gp._Target = Make("Target", null, typeof(AudioSource));
			gp.TargetOn = AudioClip.Create("on", 1000, 1, 1000, false);
			GlobalInterface hud = Hud();
			// At 10 back from the origin neither mob is within DistancePlayer 3, so every slot
			// stays empty.
			gp.Player.transform.position = Vector3.back * 10;
			int fired = -1;
			var mobs = new MobTarget[2];
			for (int i = 0; i < 2; i++)
			{
				int n = i;
				mobs[i] = Add<MobTarget>("Mob");
				mobs[i].DistancePlayer = 3;
				// Mob 0 stands at x 2 and mob 1 at x 1, so targeting from the origin picks the
				// nearer mob 1.
				mobs[i].transform.position = Vector3.right * (2 - i);
				mobs[i].Actions = new[] { new ActionEventarget { ActionText = "Look" + i }, new ActionEventarget { ActionText = "Take" + i, ActionEvent = On(() => fired = n) } };
			}
			Host.Step();
			Assert.All(GlobalPlayer.NearMobs, m => Assert.True(m == null));
			gp.Player.transform.position = Vector3.zero;
			Host.Step();
			Press(gp, "Target", false);
			Assert.Equal((mobs[1].gameObject, gp.TargetOn), (GlobalPlayer.NearMobs[GlobalPlayer.TargetMob], gp._Target.GetComponent<AudioSource>().clip));
			Host.Step();
			// The prompt shows the first action of the targeted mob at alpha 0.1. F moves it to
			// the second action.
			Assert.Equal(("Look1", 0.1f), (hud.CenterActiveUI_Text.text, hud.CenterActiveUI_Text.color.a));
			Key(KeyCode.F);
			Host.Step();
			Assert.Equal("Take1", hud.CenterActiveUI_Text.text);
			Key(KeyCode.Return);
			Assert.Equal((1, false), (fired, GlobalPlayer.TargetActive));
			// From x 4, mob 0 is 2 away and keeps its slot. Mob 1 is exactly 3 away and loses its
			// slot, so range is strict.
			gp.Player.transform.position = Vector3.right * 4;
			Host.Step();
			Assert.Equal(new[] { mobs[0].gameObject }, System.Array.FindAll(GlobalPlayer.NearMobs, m => m != null));
		}

		// A press of one frame, sent over the object as the pointer would when over is set.
		static void Press(Component target, string button, bool over)
		{
			Host.Press(button);
			if (over) target.SendMessage("OnMouseOver");
			Host.Step();
			Host.Release(button);
		}

		static void Key(KeyCode key) { Host.Press(key); Host.Step(); Host.Release(key); }

		/// <summary>
		/// Only an object named "Player" gets the "Player" tag. Every other object is left
		/// untagged.
		/// </summary>
		static T Add<T>(string name) where T : Component { return Make(name, name == "Player" ? name : null, typeof(T)).GetComponent<T>(); }

		static UnityEvent On(UnityAction a) { UnityEvent e = new UnityEvent(); e.AddListener(a); return e; }

		/// <summary>
		/// Compares vectors with a tolerance of 1e-3 and puts both values in the failure message.
		/// </summary>
		static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual); }

		// The Player on a floor, with its camera, as the level holds it.
		static GameObject Player()
		{
			// A 100 by 1 by 100 box centred at -0.5 puts the floor's top face at y 0, where the
			// player stands at 0.9.
			Add<BoxCollider>("Floor").transform.localScale = new Vector3(100, 1, 100);
			GameObject.Find("Floor").transform.position = Vector3.down * 0.5f;
			GameObject p = Make("Player", "Player", typeof(Animator), typeof(AudioSource), typeof(PlayerEvents), typeof(FirstPersonController));
			p.transform.position = Vector3.up * 0.9f;
			Transform cam = Make("Camera", "MainCamera", typeof(Camera)).transform;
			cam.SetParent(p.transform, false);
			// The camera child sits 0.7 above the player, an eye height of 1.6 that the tool and
			// look-target tests depend on.
			cam.localPosition = Vector3.up * 0.7f;
			return p;
		}

		static EyeInterface Eyes()
		{
			var eye = Add<EyeInterface>("Eyes");
			// Each of the four lid transforms gets its own RectTransform object.
			eye.RecUpQw = Rect();
			eye.RecDownQw = Rect();
			eye.LineEyeUp = Rect();
			eye.LineEyeDown = Rect();
			return eye;
		}

		static RectTransform Rect() { return (RectTransform)Make("Lid", null, typeof(RectTransform)).transform; }

		static GlobalInterface Hud()
		{
			var hud = Add<GlobalInterface>("Hud");
			// The prompt needs at least one image in CenterActiveUI, because the fade tests read
			// element 0.
			hud.CenterActiveUI = new[] { Add<Image>("Panel") };
			hud.CenterActiveUI_Text = Add<Text>("Text");
			hud.HandCentr = Add<Image>("Hand");
			return hud;
		}
	}
}
