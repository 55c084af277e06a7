/*
 * Tests the interactive prop components by building scenes with Make, driving input and frames
 * through Host.Press, Host.Release and Host.Step, then reading animator parameters, audio state
 * and listener counters. They cover a click-and-hold animated drawer, a key callback with a delay,
 * animator speed setup, and a gate that opens by player distance. The Prop helper wires a counter
 * into each of the drawer's three events, so the tests can see which events fired and how often.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using Xunit;

namespace AssemblyCSharp.Tests
{
	public class PropsTests : GameTest
	{
		// A drawer a metre from the player; n counts AgainStart, End and the event at 0.5.
		static AnimationClickAction Prop(int[] n)
		{
			Make("Player", "Player");
			GameObject go = Make("Drawer", null, typeof(MeshRenderer), typeof(ObjectColorMaterial), typeof(Animator), typeof(AudioSource));
			go.transform.position = Vector3.forward;
			AnimationClickAction a = go.AddComponent<AnimationClickAction>();
			a.AudioAction = go.GetComponent<AudioSource>();
			// AudioClip.Create takes samples, channels and frequency, so 1000 samples at 100 Hz
			// last ten seconds and the clip cannot end during the test.
			a.AudioAction.clip = AudioClip.Create("creak", 1000, 1, 100, false);
			a.AddoneEvents = new[] { new EventAction { IfAction = 0.5f, EventVoke = new UnityEvent() } };
			a.AgainStartFunction.AddListener(() => n[0]++);
			a.EndAnimationFunction.AddListener(() => n[1]++);
			a.AddoneEvents[0].EventVoke.AddListener(() => n[2]++);
			return a;
		}

		[Fact]
		public void HoldingClickPlaysThePropToItsEndAndLettingGoRunsItBack()
		{
			int[] n = new int[3];
			AnimationClickAction a = Prop(n);
			Animator anim = a.GetComponent<Animator>();
			// The button is held and the pointer hovers while the prop is still inactive. The
			// assertion below expects Value to stay at 0, so nothing moves before
			// ActiveComponentFunction(true).
			Host.Press("Left Click");
			a.SendMessage("OnMouseOver");
			Host.Step(2);
			a.ActiveComponentFunction(true);
			a.SendMessage("OnMouseExit");
			Host.Step(2);
			Assert.Equal(0f, anim.GetFloat("Value"));
			// Now active and still held, two steps give Value 0.03, volume 0.2 and hand cursor
			// state 4.
			a.SendMessage("OnMouseOver");
			Host.Step(2);
			Assert.Equal(4, GlobalInterface.HandKeepMouse);
			Assert.Equal((0.03f, 0.2f), (anim.GetFloat("Value"), a.AudioAction.volume));
			// Forty more steps bring Value to 0.99. End and the 0.5 event each fire once, and
			// AgainStart never does.
			Host.Step(40);
			Assert.Equal(0.99f, anim.GetFloat("Value"));
			Assert.Equal(new[] { 0, 1, 1 }, n);
			Assert.Equal(0.2f, a.GetComponent<MeshRenderer>().material.GetColor("_EmissionColor").r, 2);
			// Letting go runs the prop back to Value 0 and silences it. The counters are
			// unchanged, so the run back fires none of the three events.
			Host.Release("Left Click");
			Host.Step(60);
			Assert.Equal((0f, 0f), (anim.GetFloat("Value"), a.AudioAction.volume));
			Assert.Equal(new[] { 0, 1, 1 }, n);
			// Load is expected to set Value straight to 0.99 while ActiveColor stays false.
			a.Load();
			Assert.Equal((0.99f, false), (anim.GetFloat("Value"), a.GetComponent<ObjectColorMaterial>().ActiveColor));
		}

		/// <summary>
		/// A release after two steps leaves AgainStart uncalled, while three steps call it once,
		/// whether the button is released or the pointer leaves. In every case Value is back at 0
		/// within 20 steps.
		/// </summary>
		[Theory]
		[InlineData(2, false, 0)]
		[InlineData(3, false, 1)]
		[InlineData(3, true, 1)]
		public void ThePropReturnsWhenLeftAndCallsBackOnlyAfterARealPush(int held, bool exit, int called)
		{
			int[] n = new int[3];
			AnimationClickAction a = Prop(n);
			// Sets the field directly rather than through ActiveComponentFunction.
			a.ActiveComponent = true;
			a.SendMessage("OnMouseOver");
			Host.Press("Left Click");
			Host.Step(held);
			if (exit) a.SendMessage("OnMouseExit");
			else Host.Release("Left Click");
			Host.Step(20);
			Assert.Equal((0f, called), (a.GetComponent<Animator>().GetFloat("Value"), n[0]));
		}

		/// <summary>
		/// With UseGetKey set, both the Use button and key E trigger. TimeAfter 3 makes
		/// DownFunction fire three steps after a press. The E press two steps after Use falls
		/// inside the delay and does not restart it, so the call lands one step later. The second E
		/// press fires three steps after itself.
		/// </summary>
		[Fact]
		public void KeyFunctionFiresItsDelayAfterEachPressAndIgnoresPressesMeanwhile()
		{
			KeyFunction k = Make("Door", null, typeof(KeyFunction)).GetComponent<KeyFunction>();
			k.ButtonKey = "Use";
			k.UseGetKey = true;
			k.GetKey = KeyCode.E;
			k.TimeAfter = 3;
			int n = 0;
			k.DownFunction.AddListener(() => n++);
			Host.Press("Use");
			Host.Step(2);
			Host.Press(KeyCode.E);
			Assert.Equal(0, n);
			Host.Step();
			Assert.Equal(1, n);
			Host.Release(KeyCode.E);
			Host.Step(5);
			Host.Press(KeyCode.E);
			Host.Step(2);
			Assert.Equal(1, n);
			Host.Step();
			Assert.Equal(2, n);
		}

		/// <summary>
		/// With RandomUse off the Animator gets Speed 0.5. With it on the speed is drawn between
		/// Min and Max, and since both are 2 the result is exactly 2.
		/// </summary>
		[Theory]
		[InlineData(false, 0.5f)]
		[InlineData(true, 2f)]
		public void AnimatorSpeedSetsItsSpeedOrARandomOneAtStart(bool random, float speed)
		{
			AnimatorSpeed s = Make("Fan", null, typeof(Animator), typeof(AnimatorSpeed)).GetComponent<AnimatorSpeed>();
			s.Speed = 0.5f;
			s.RandomUse = random;
			s.Min = s.Max = 2;
			Host.Step();
			Assert.Equal(speed, s.GetComponent<Animator>().speed);
		}

		[Fact]
		public void TheGateOpensByXYDistanceItsVokesObeyTheSwitchAndTheCanvasDropsSelection()
		{
			GameObject player = Make("Player", "Player");
			// Only x and y count. The player is 30 units off in z, yet the gate opens with
			// DistancePlayer 2. Moving x from 1 to 2.5 afterwards closes it.
			player.transform.position = new Vector3(1, 1, 30);
			GameObject go = Make("Gate", null, typeof(Animator), typeof(FunctionEvents), typeof(AnimatorContA), typeof(AnimatorDistanceA), typeof(ClickEventsCanvas));
			string s = "";
			FunctionEvents fe = go.GetComponent<FunctionEvents>();
			AnimatorContA c = go.GetComponent<AnimatorContA>();
			// Both components share one event array, so CallEvent(1) and VokesVoke(1) reach the
			// same listener. After OnOffVoke(false) the second VokesVoke adds nothing, which gives
			// "11".
			fe.events = c.OtherVokes = new[] { new UnityEvent(), new UnityEvent() };
			fe.events[1].AddListener(() => s += "1");
			fe.CallEvent(1);
			c.VokesVoke(1);
			c.OnOffVoke(false);
			c.VokesVoke(1);
			go.GetComponent<AnimatorDistanceA>().AnimatorBool = "Open";
			go.GetComponent<AnimatorDistanceA>().DistancePlayer = 2;
			// The gate is selected before the step, and the assertion expects ClickEventsCanvas to
			// have cleared the selection.
			EventSystem.current.SetSelectedGameObject(go);
			Host.Step();
			Assert.Equal(("11", true, false), (s, go.GetComponent<Animator>().GetBool("Open"), (bool)EventSystem.current.currentSelectedGameObject));
			player.transform.position = new Vector3(2.5f, 1, 0);
			Host.Step();
			Assert.False(go.GetComponent<Animator>().GetBool("Open"));
		}
	}
}
