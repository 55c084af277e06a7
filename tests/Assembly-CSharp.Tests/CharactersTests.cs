/*
 * Tests the companions and enemies. Dolirra and Lonace walk their first-meeting steps through a
 * NavMeshAgent and fire FunctionEvents. HeadForce and HeadForceRandom weight a LookAtIK, and
 * HandsWeis hands the weight between LimbIK solvers. Amanda chases, searches and kills through
 * AmandaKillPlayer and AmandaMovingForest. Also covered are Krip's stop, the canal trigger and the
 * keeper. Each test builds objects with Make, advances frames with Host.Step, and checks animator
 * bools, event counts and positions.
 */
using System;
using RootMotion.FinalIK;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

namespace AssemblyCSharp.Tests
{
	public class CharactersTests : GameTest
	{
		/// <summary>
		/// Builds a walking companion at the given spot. FunctionEvents gets four events so the
		/// indexes the tests listen on (1 and 3) exist. T is added last, after the agent and events
		/// are set up.
		/// </summary>
		static GameObject Companion<T>(Vector3 at, float stopping, out FunctionEvents events) where T : Component
		{
			GameObject go = Make(typeof(T).Name, null, typeof(Animator), typeof(NavMeshAgent), typeof(FunctionEvents));
			go.transform.position = at;
			go.GetComponent<NavMeshAgent>().stoppingDistance = stopping;
			events = go.GetComponent<FunctionEvents>();
			events.events = new[] { new UnityEvent(), new UnityEvent(), new UnityEvent(), new UnityEvent() };
			go.AddComponent<T>();
			return go;
		}

		[Fact]
		public void DolirraWalksToTheMeetingAndRunsTheNextStepsByHerself()
		{
			GameObject go = Companion<DolirraFirstMeet>(new Vector3(24.6f, 18.2f, 17.3f), 0.05f, out FunctionEvents events);
			DolirraFirstMeet dolirra = go.GetComponent<DolirraFirstMeet>();
			string log = "";
			dolirra.WhenWalkInMeetPlayer.AddListener(() => log += "walk-in ");
			dolirra.SeeMain.AddListener(() => log += "see ");
			dolirra.FirstDialogue.AddListener(() => log += "dialogue ");
			Animator anim = go.GetComponent<Animator>();
			Host.Step();

			// The meeting starts at step 0. After 30 frames she is still walking and no event has
			// fired yet.
			dolirra.FirstMeetInPlayer(0);
			Host.Step(30);
			Assert.True(anim.GetBool("Walk"));
			Assert.Equal("", log);
			Host.Step(300);

			// All three events fire in order, and she stops within 0.5 of the meeting point.
			Assert.Equal("walk-in see dialogue ", log);
			Assert.False(anim.GetBool("Walk"));
			Assert.True(Vector3.Distance(go.transform.position, new Vector3(29.579f, 18.2f, 17.282f)) < 0.5f);

			// Step 20 walks to the next point; on arrival step 21 calls the companion's event 3.
			int called = 0;
			events.events[3].AddListener(() => called++);
			// The agent is off while the transform moves, so it starts again from the new spot.
			go.GetComponent<NavMeshAgent>().enabled = false;
			go.transform.position = new Vector3(44, 18.2f, 43.8f);
			go.GetComponent<NavMeshAgent>().enabled = true;
			dolirra.FirstMeetInPlayer(20);
			Host.Step(300);
			Assert.Equal(1, called);
			Assert.False(anim.GetBool("Walk"));
		}

		[Fact]
		public void LonaceWaitsForTheAnimatorBeforeSwappingItsControllerAndTurns()
		{
			GameObject go = Companion<LonaceFirstMeet>(new Vector3(47.5f, 18.2f, 42.5f), 0.1f, out FunctionEvents events);
			LonaceFirstMeet lonace = go.GetComponent<LonaceFirstMeet>();
			RuntimeAnimatorController stage2 = new RuntimeAnimatorController();
			lonace.AnimatorStady2 = stage2;
			Animator anim = go.GetComponent<Animator>();
			int called = 0;
			events.events[1].AddListener(() => called++);
			Host.Step();

			// Step 6 ends with "End" set, the controller cleared and the body turned to yaw 240.
			lonace.FirstMeetInPlayer(6);
			Host.Step(200);
			Assert.True(anim.GetBool("End"));
			Assert.Null(anim.runtimeAnimatorController);
			Assert.Equal(240, go.transform.eulerAngles.y, 0);

			// Clearing "End", as the animator would, lets the next frame put in AnimatorStady2 and
			// fire event 1.
			anim.SetBool("End", false);
			Host.Step();
			Assert.Same(stage2, anim.runtimeAnimatorController);
			Assert.Equal(1, called);

			// Steps 0, 1, 2: walk to the first point, see the player within 2 units, stop there.
			string log = "";
			lonace.SeePlayer.AddListener(() => log += "see ");
			go.GetComponent<NavMeshAgent>().enabled = false;
			go.transform.position = new Vector3(26.3f, 18.2f, 16.9f);
			go.GetComponent<NavMeshAgent>().enabled = true;
			// SeePlayer fires once, and she stops within 0.2 of the first point.
			lonace.FirstMeetInPlayer(0);
			Host.Step(400);
			Assert.Equal("see ", log);
			Assert.False(anim.GetBool("Walk"));
			Assert.True(Vector3.Distance(go.transform.position, new Vector3(30.327f, 18.2f, 16.929f)) < 0.2f);
		}

		/// <summary>
		/// A head whose body is itself, with LimitClamp 90 and unit speeds. Targets are placed in
		/// front of it along +z or behind it along -z.
		/// </summary>
		GameObject Head(out LookAtIK ik, out HeadForce head)
		{
			GameObject go = Make("Head", null, typeof(LookAtIK));
			ik = go.GetComponent<LookAtIK>();
			head = go.AddComponent<HeadForce>();
			head.MyBody = go.transform;
			head.LimitClamp = 90;
			head.MoothSpeed = 1;
			head.Respeed = 1;
			return go;
		}

		[Fact]
		public void HeadForceLooksAtTargetsInRangeAndFadesBeforeSwitching()
		{
			Head(out LookAtIK ik, out HeadForce head);
			GameObject a = new GameObject("A");
			a.transform.position = new Vector3(0, 0, 2);
			head.Target = a;
			// A target 2 units ahead reaches weight 0.8 on both head and body within 40 frames.
			Host.Step(40);
			Assert.Same(a.transform, ik.solver.target);
			Assert.Equal(0.8f, ik.solver.headWeight, 2);
			Assert.Equal(0.8f, ik.solver.bodyWeight, 2);

			GameObject b = new GameObject("B");
			b.transform.position = new Vector3(1, 0, 2);
			// Switching fades the weight on the old target first. Three frames later the target is
			// still A, but below 0.8; after 60 more it is B, back at 0.8.
			head.SeeObject(b);
			Host.Step(3);
			Assert.Same(a.transform, ik.solver.target);
			Assert.True(ik.solver.headWeight < 0.8f);
			Host.Step(60);
			Assert.Same(b.transform, ik.solver.target);
			Assert.Equal(0.8f, ik.solver.headWeight, 2);

			// Behind the body the target is dropped, unless MainSee holds it.
			head.MainSee = true;
			// B at z -2 is behind the body. MainSee keeps it. Once MainSee is cleared, the target
			// becomes null and the weight falls below 0.01.
			b.transform.position = new Vector3(0, 0, -2);
			Host.Step(5);
			Assert.Same(b, head.Target);
			head.MainSee = false;
			Host.Step(60);
			Assert.Null(head.Target);
			Assert.True(ik.solver.headWeight < 0.01f);

			// Beyond distance too: the head turns away, the body follows only within it.
			GameObject far = new GameObject("Far");
			far.transform.position = new Vector3(0, 0, 6);
			// At 6 units the target is out of range and dropped within five frames, while 2 units
			// was in range.
			head.Target = far;
			Host.Step(5);
			Assert.Null(head.Target);
		}

		[Fact]
		public void HeadForceTogglesThePlayerAndLooksAroundAtRandom()
		{
			GameObject go = Head(out LookAtIK ik, out HeadForce head);
			GameObject eyes = Make("Camera", "MainCamera");
			eyes.transform.position = new Vector3(0, 0, 3);
			// The player is found as the MainCamera-tagged object. A second call toggles it off,
			// and the weight falls below 0.05 within 30 frames.
			head.SeeObjectPlayer();
			Host.Step(60);
			Assert.Same(eyes, head.Target);
			Assert.Equal(0.8f, ik.solver.headWeight, 2);
			// Again: the head fades away from the player.
			head.SeeObjectPlayer();
			float least = 1;
			for (int i = 0; i < 30; i++) { Host.Step(); least = Math.Min(least, ik.solver.headWeight); }
			Assert.True(least < 0.05f);

			HeadForceRandom random = go.AddComponent<HeadForceRandom>();
			random.TargetRandom = new GameObject("Random");
			// RandomGo(true) switches HeadForceRandom on. Within 460 frames the head looks at
			// TargetRandom, which has been moved off the origin. SeeOff switches it off again.
			head.RandomGo(true);
			Assert.True(random.Active);
			Host.Step(460);
			Assert.Same(random.TargetRandom, head.Target);
			Assert.NotEqual(Vector3.zero, random.TargetRandom.transform.position);
			head.SeeOff();
			Assert.False(random.Active);
		}

		[Fact]
		public void HeadForceWithUseTargetGlidesItsTargetObjectToTheRandomPoint()
		{
			GameObject go = Head(out LookAtIK ik, out HeadForce head);
			// With UseTarget, the head follows TargetObject, which glides to the random point and
			// ends within 0.01 of it.
			head.UseTarget = true;
			head.TargetObject = new GameObject("Look").transform;
			HeadForceRandom random = go.AddComponent<HeadForceRandom>();
			random.TargetRandom = new GameObject("Random");
			random.TargetRandom.transform.position = new Vector3(0, 1.5f, 2);
			head.RandomGo(true);
			Host.Step(60);
			Assert.Equal(0.8f, ik.solver.headWeight, 2);
			Assert.Equal(0.8f, ik.solver.bodyWeight, 2);
			Assert.True(Vector3.Distance(random.TargetRandom.transform.position, head.TargetObject.position) < 0.01f);
		}

		[Fact]
		public void HandsWeisHandsTheWeightOverInOrderOrEasesTheActiveHand()
		{
			GameObject go = Make("Hands", null, typeof(LimbIK), typeof(LimbIK));
			LimbIK[] hands = go.GetComponents<LimbIK>();
			HandsWeis weis = go.AddComponent<HandsWeis>();
			weis.Hands = hands;
			// Hand 0 reaches full weight within 25 frames.
			Host.Step(25);
			Assert.True(hands[0].solver.IKPositionWeight >= 1);
			// In order: hand 0 fades out first while hand 1 stays at 0, and only then does hand 1
			// rise to full.
			weis.HandNumber(1);
			Host.Step(10);
			Assert.True(hands[0].solver.IKPositionWeight > 0 && hands[0].solver.IKPositionWeight < 1);
			Assert.Equal(0, hands[1].solver.IKPositionWeight);
			Host.Step(40);
			Assert.Equal(0, hands[0].solver.IKPositionWeight);
			Assert.True(hands[1].solver.IKPositionWeight >= 1);

			// Without the order wait, hand 0 climbs past 0.5 within 10 frames while hand 1 keeps
			// full weight.
			weis.OrderWait = false;
			weis.HandNumber(0);
			weis.HandNumberOn(true);
			Host.Step(10);
			Assert.True(hands[0].solver.IKPositionWeight > 0.5f && hands[0].solver.IKPositionWeight < 1);
			Assert.True(hands[1].solver.IKPositionWeight >= 1);
		}

		/// <summary>
		/// The floor is centred at -0.5 and is 1 tall, so its top is at y 0, and the player stands
		/// 0.5 above it. A MainCamera child goes with the player.
		/// </summary>
		static GameObject Player(float z)
		{
			GameObject floor = Make("Floor", null, typeof(BoxCollider));
			floor.transform.position = new Vector3(0, -0.5f, 0);
			floor.GetComponent<BoxCollider>().size = new Vector3(200, 1, 200);
			GameObject player = Make("Player", "Player", typeof(FirstPersonController), typeof(PlayerLife));
			player.transform.position = new Vector3(0, 0.5f, z);
			Make("Camera", "MainCamera").transform.SetParent(player.transform);
			return player;
		}

		[Fact]
		public void AmandaChasesThePlayerSheSeesAndKillsOnce()
		{
			GameObject player = Player(6);
			GameObject amanda = Make("Amanda", null, typeof(Animator), typeof(NavMeshAgent), typeof(AudioSource));
			PlayerView eyes = Make("Eyes", null, typeof(PlayerView)).GetComponent<PlayerView>();
			eyes.transform.SetParent(amanda.transform);
			AmandaKillPlayer kill = amanda.AddComponent<AmandaKillPlayer>();
			kill.MyEyes = eyes;
			kill.HeadMy = eyes.transform;
			kill.IRandomMeeting = new[] { new Vector3(-5, 0, 0) };
			int attacks = 0;
			kill.AttakaEvent.AddListener(() => attacks++);
			Host.Step(5);
			Assert.False(kill.PlayerSee);

			// The eyes are told the player entered their trigger.
			eyes.SendMessage("OnTriggerEnter", player.AddComponent<BoxCollider>());
			player.GetComponent<BoxCollider>().enabled = false;
			Host.Step(150);
			// Within 150 frames she kills: the attack event fires once, the player is stopped and
			// his view turns to her eyes.
			Assert.True(amanda.GetComponent<Animator>().GetBool("Kill"));
			Assert.Equal(1, attacks);
			Assert.True(GlobalInterfaceC.PlayerStopMove);
			Assert.Same(eyes.transform, player.GetComponent<FirstPersonController>().TargetRotate);

			kill.PlayerDeadAttaka();
			Assert.True(GlobalInterface.Dead);
			// After PlayerDeadAttaka sets Dead, later frames add no attack.
			Host.Step(5);
			Assert.Equal(1, attacks);
		}

		[Fact]
		public void AmandaLosesThePlayerBehindAWallAndGoesToTheWaitingSpots()
		{
			GameObject player = Player(8);
			GameObject amanda = Make("Amanda", null, typeof(Animator), typeof(NavMeshAgent), typeof(AudioSource));
			PlayerView eyes = amanda.AddComponent<PlayerView>();
			AmandaKillPlayer kill = amanda.AddComponent<AmandaKillPlayer>();
			kill.MyEyes = eyes;
			kill.IRandomMeeting = new[] { new Vector3(-5, 0, 0) };
			kill.WaitPlayerWarhouse = new Vector3(5, 0, 0);
			eyes.See = true;
			// The wall stands between her and the player at z 8, so See alone does not make
			// PlayerSee true.
			GameObject wall = Make("Wall", null, typeof(BoxCollider));
			wall.transform.position = new Vector3(0, 1, 4);
			wall.GetComponent<BoxCollider>().size = new Vector3(4, 4, 0.2f);
			Host.Step(2);
			Assert.False(kill.PlayerSee);

			// Seen: she heads for the player; out of her sight she searches his last spot, then her meeting points.
			wall.GetComponent<BoxCollider>().enabled = false;
			Host.Step(40);
			Assert.True(kill.PlayerSee);
			eyes.See = false;
			Host.Step(2);
			Assert.False(kill.PlayerSee);
			// Losing sight stores the player's last position. After 400 frames LastPlayer becomes
			// her only meeting point.
			Assert.Equal(player.transform.position, kill.LastPlayer);
			Host.Step(400);
			Assert.Equal(new Vector3(-5, 0, 0), kill.LastPlayer);

			eyes.See = true;
			Host.Step(2);
			Assert.True(kill.PlayerSee);
			// Entering the warehouse drops sight and sets LastPlayer to WaitPlayerWarhouse.
			kill.PlayerInWarehouseBool(true);
			Host.Step(2);
			Assert.False(kill.PlayerSee);
			Assert.Equal(new Vector3(5, 0, 0), kill.LastPlayer);
		}

		[Fact]
		public void AmandaGoesToTheEyeSpotWhenTheEyeIsPutOutUnseen()
		{
			Player(8);
			GameObject amanda = Make("Amanda", null, typeof(Animator), typeof(NavMeshAgent), typeof(AudioSource), typeof(PlayerView));
			AmandaKillPlayer kill = amanda.AddComponent<AmandaKillPlayer>();
			kill.MyEyes = amanda.GetComponent<PlayerView>();
			kill.IRandomMeeting = new[] { new Vector3(-5, 0, 0) };
			kill.WaitPlayerEyeTerr = new Vector3(3, 0, 0);
			Host.Step(2);
			// Taking the eye and then putting it out unseen sends her to WaitPlayerEyeTerr; she
			// ends within 1.15 of it.
			kill.PlayerTakeEye();
			kill.PlayerInTerEyePutOut(true);
			Host.Step(100);
			Assert.Equal(kill.WaitPlayerEyeTerr, kill.LastPlayer);
			Assert.True(Vector3.Distance(amanda.transform.position, kill.WaitPlayerEyeTerr) <= 1.15f);
		}

		[Fact]
		public void AmandaInTheForestChasesAtSpeedMaxAndKills()
		{
			GameObject player = Player(10);
			GameObject amanda = Make("Amanda", null, typeof(Animator), typeof(NavMeshAgent), typeof(AudioSource));
			AmandaMovingForest forest = amanda.AddComponent<AmandaMovingForest>();
			forest.SpeedMax = 5;
			int attacks = 0;
			forest.AttakaEvent.AddListener(() => attacks++);
			Host.Step(2);
			// SpeedMax becomes the agent's speed, and she walks. She reaches the player at z 10
			// and attacks once within 100 frames.
			Assert.Equal(5, amanda.GetComponent<NavMeshAgent>().speed);
			Assert.True(amanda.GetComponent<Animator>().GetBool("Walk"));
			Host.Step(100);
			Assert.Equal(1, attacks);
			Assert.True(amanda.GetComponent<Animator>().GetBool("Kill"));
			forest.PlayerDeadAttaka();
			Assert.True(GlobalInterface.Dead);
		}

		[Fact]
		public void KripStopsWhileWatchedCloseAndTurnsToThePlayer()
		{
			GameObject player = Player(0);
			player.transform.position = new Vector3(2, 0.5f, 0);
			GameObject krip = Make("Krip", null, typeof(Animator));
			KripClassicSmot smot = krip.AddComponent<KripClassicSmot>();
			smot.Anim = krip.GetComponent<Animator>();
			Host.Step();
			Assert.False(smot.Anim.GetBool("Stop"));
			// Hovering stops Krip. Once the hover ends he walks again within 60 frames and has
			// turned to yaw 90, facing the player along +x.
			krip.SendMessage("OnMouseOver");
			Host.Step();
			Assert.True(smot.Anim.GetBool("Stop"));
			krip.SendMessage("OnMouseExit");
			Host.Step(60);
			Assert.False(smot.Anim.GetBool("Stop"));
			Assert.Equal(90, krip.transform.eulerAngles.y, 0);

			// At 1 unit the player stops him with no hover, which 2 units did not.
			player.transform.position = new Vector3(1, 0.5f, 0);
			Host.Step();
			Assert.True(smot.Anim.GetBool("Stop"));
		}

		[Fact]
		public void TheCanalTriggerMakesMonoolWalkDown()
		{
			GameObject monool = Make("Monool", null, typeof(Animator), typeof(BoxCollider), typeof(MonoolMovingForest));
			KanalMonoolTrigger canal = Make("Canal", null, typeof(KanalMonoolTrigger)).GetComponent<KanalMonoolTrigger>();
			canal.MonoolObject = monool;
			canal.MonoolScript = monool.GetComponent<MonoolMovingForest>();
			// Another collider does not start the walk; only Monool's own collider does, and its
			// exit ends it.
			canal.SendMessage("OnTriggerEnter", Make("Other", null, typeof(BoxCollider)).GetComponent<BoxCollider>());
			Host.Step();
			Assert.False(monool.GetComponent<Animator>().GetBool("WalkDown"));
			canal.SendMessage("OnTriggerEnter", monool.GetComponent<BoxCollider>());
			Host.Step();
			Assert.True(monool.GetComponent<Animator>().GetBool("WalkDown"));
			canal.SendMessage("OnTriggerExit", monool.GetComponent<BoxCollider>());
			Host.Step();
			Assert.False(monool.GetComponent<Animator>().GetBool("WalkDown"));
		}

		[Fact]
		public void TheKeeperStopsThePlayerUntilHeBringsTheEye()
		{
			GameObject player = Player(10);
			GameObject eye = Host.Prefab(new GameObject("Eye"));
			GameObject keeperObject = Make("Keeper", null, typeof(Animator), typeof(ItemRemove));
			ThePast_Keeper keeper = keeperObject.AddComponent<ThePast_Keeper>();
			keeper.EyeItem = eye;
			keeper.ObjDialogues = new[] { new GameObject("Dialogue") };
			keeper.ObjTakeMe = new GameObject("TakeMe");
			keeper.ObjTakeMe.SetActive(false);
			keeper.ObjStop = new GameObject("Stop");
			keeper.EyeInHand = new GameObject("EyeInHand");
			keeper.EyeInHand.SetActive(false);
			keeper.ItemRe = keeperObject.GetComponent<ItemRemove>();
			keeper.ItemRe.ObjectItem = eye;
			int given = 0;
			keeper.WhenGiveItem.AddListener(() => given++);
			Animator anim = keeperObject.GetComponent<Animator>();

			Host.Step();
			Assert.False(anim.GetBool("PlayerStop"));
			// At z 10 the player is not stopped; at z 5 he is.
			player.transform.position = new Vector3(0, 0.5f, 5);
			Host.Step();
			Assert.True(anim.GetBool("PlayerStop"));
			Assert.False(anim.GetBool("Item"));

			// The eye in inventory slot 3 is enough: Item is set, TakeMe shows and the dialogues
			// are destroyed. The check uses == so that a destroyed object compares equal to null,
			// which Assert.Null would not see.
			GlobalInventary.ItemsPlayer[3] = eye;
			Host.Step();
			Assert.True(anim.GetBool("Item"));
			Assert.True(keeper.ObjTakeMe.activeSelf);
			Assert.True(keeper.ObjDialogues[0] == null);

			// Giving the eye clears the slot, destroys the stop and take-me objects, shows the eye
			// in hand, fires WhenGiveItem once and sets "Ok".
			keeper.GiveEye();
			Host.Step();
			Assert.Null(GlobalInventary.ItemsPlayer[3]);
			Assert.True(keeper.ObjStop == null);
			Assert.True(keeper.ObjTakeMe == null);
			Assert.True(keeper.EyeInHand.activeSelf);
			Assert.Equal(1, given);
			Assert.True(anim.GetBool("Ok"));
		}
	}
}
