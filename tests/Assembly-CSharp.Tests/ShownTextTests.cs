/*
 * Tests the text and UI display components: spoken 3D subtitles read from a language file,
 * distance-faded 3D text, a tip frame, growing titles, fading images, self-sizing labels and a
 * help panel. Each test builds objects with Make or the local Add helper, then advances frames
 * with Host.Step. It then checks text, alpha, size, or whether the object is gone, since a
 * destroyed Unity object converts to false. The constructor fixes the language so that Text3dSpeak
 * reads from the English folder written below.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace AssemblyCSharp.Tests
{
	public class ShownTextTests : GameTest
	{
		public ShownTextTests() { GlobalGame.Language = "English"; }

		[Fact]
		public void Text3dSpeakShowsEachLineInTurnThenGoes()
		{
			// The file has two lines, and TextNum counts them from 1, so Speak[0] with TextNum 2
			// shows "Second" first.
			Write("Data/Languages/English/Episodes/Sp.txt", "First\nSecond\n");
			Make("Player", "Player");
			GameObject prefab = Make("TextSpeak", null, typeof(MeshRenderer), typeof(TextMesh), typeof(Text3DAlpha));
			// Each spoken line instantiates this resource under PlaceText, which is why the test
			// reads the lines as children of place.
			Host.AddResource("Interface/TextSpeak", Host.Prefab(prefab));
			Text3dSpeak s = Add<Text3dSpeak>("Speaker", typeof(AudioSource));
			Transform place = Make("Place", null).transform;
			List<string> log = new List<string>();
			s._Audio = s.GetComponent<AudioSource>();
			s.PlaceText = place;
			s.TextFile = "Sp";
			s.EventOnStart.AddListener(() => log.Add("start"));
			s.Speak = new SpeakPoint[2];
			// Serialize runs before the entries are touched, so both Speak slots exist when they
			// are set below.
			Host.Serialize(s);
			// 44100 samples at 44100 Hz make a one-second clip, and only the first point gets a
			// sound.
			s.Speak[0]._Sound = AudioClip.Create("a", 44100, 1, 44100, false);
			for (int i = 0; i < 2; i++)
			{
				// Each iteration copies the name into its own local, so every listener logs its
				// own label rather than the last one.
				string n = "exit" + i;
				s.Speak[i].TextNum = 2 - i;
				s.Speak[i]._Time = 0.2f;
				s.Speak[i].EventOnExit.AddListener(() => log.Add(n));
			}
			// EventOnStart fires at once, and the first point's line and sound start in the same
			// call.
			s.ActionSpeak();

			Assert.Equal(new[] { "start" }, log);
			Assert.Equal("Second", place.GetChild(0).GetComponent<TextMesh>().text);
			Assert.True(s._Audio.isPlaying);
			Host.Step(10);
			Assert.Equal(new[] { "start", "exit0" }, log);
			Assert.Equal("First", place.GetChild(1).GetComponent<TextMesh>().text);
			Host.Step(10);
			Assert.Equal(new[] { "start", "exit0", "exit1" }, log);
			// After the last point exits, the Speaker object itself is gone. Its text objects
			// remain under place until about 15 more steps have passed.
			Assert.False(s);
			Host.Step(15);
			Assert.Equal(0, place.childCount);
		}

		[Fact]
		public void Text3DAlphaFadesInNearThePlayerOutBeyondAndGoesAfterItsTime()
		{
			Transform player = Make("Player", "Player").transform;
			Text3DAlpha t = Add<Text3DAlpha>("Note", typeof(MeshRenderer), typeof(TextMesh));
			Material m = t.GetComponent<MeshRenderer>().material;
			// At 7.5 units the text stays invisible. At 3 units it reaches full alpha within 12
			// steps, and at 10 units it falls to about half within 5 steps.
			player.position = new Vector3(7.5f, 0, 0);
			Host.Step(3);
			Assert.Equal(0, m.color.a);
			player.position = new Vector3(3, 0, 0);
			Host.Step(12);
			Assert.InRange(m.color.a, 1, 1.1f);
			player.position = new Vector3(10, 0, 0);
			Host.Step(5);
			Assert.InRange(m.color.a, 0.45f, 0.65f);

			player.position = Vector3.zero;
			// Create with a time of 0.1 makes the text remove itself well within the 20 steps.
			t.Create(0.1f, "Hi");
			Host.Step(20);
			Assert.False(t);
		}

		[Fact]
		public void TipFrameMovesUnderTheInterfaceFadesInHoldsFadesAndGoes()
		{
			GameObject ui = Make("Canvas", "Interface");
			GameObject prefab = Make("Tip", null, typeof(RectTransform), typeof(Image), typeof(TextRamkaDisplay));
			TextRamkaDisplay r = prefab.GetComponent<TextRamkaDisplay>();
			r._text = Add<Text>("Text");
			r._text.transform.SetParent(prefab.transform);
			r._Time = 5;
			r.anchoredPosition = new Vector2(10, 20);
			// The tip is a copy of the prefab. After 12 steps it sits under the object tagged
			// Interface, takes the prefab's anchoredPosition and shows TextIn. It then fades in,
			// begins fading out after 20 more steps and is gone within 100.
			TextRamkaDisplay tip = Object.Instantiate(Host.Prefab(prefab)).GetComponent<TextRamkaDisplay>();
			tip.TextIn = "TIP";
			Host.Step(12);

			Assert.Same(ui.transform, tip.transform.parent);
			Assert.Equal(new Vector2(10, 20), tip.GetComponent<RectTransform>().anchoredPosition);
			Assert.Equal("TIP", tip._text.text);
			Assert.InRange(tip.GetComponent<Image>().color.a, 0.99f, 1.1f);
			Host.Step(20);
			Assert.InRange(tip._text.color.a, 0.5f, 0.99f);
			Host.Step(100);
			Assert.False(tip);
		}

		[Theory]
		[InlineData(false, false, 20)]
		[InlineData(true, true, 24)]
		public void TextDeltaSizeGrowsToItsSizeThenFadesOrShrinksAndGoes(bool smooth, bool img, int grown)
		{
			GameObject g = Make("Title", null, typeof(RectTransform), typeof(Text), typeof(TextDeltaSize));
			RectTransform rec = g.GetComponent<RectTransform>();
			rec.sizeDelta = new Vector2(100, 20);
			TextDeltaSize s = g.GetComponent<TextDeltaSize>();
			s.Smooth = smooth;
			s.UI_Img = img;
			// Text and Image modes are set opposite each other, so each case drives only one
			// graphic.
			s.UI_Text = !img;
			s.DestroyAlpha = true;
			s.TimeDestroy = 3;
			Host.Step(grown - 1);
			Assert.True(rec.sizeDelta.x < 99.5f);
			Host.Step(2);
			Assert.InRange(rec.sizeDelta.x, 99.5f, 100);
			Assert.Equal(1, g.GetComponent<Text>().color.a);
			Host.Step(35);
			Assert.False(g);
		}

		[Fact]
		public void UIAlphaDestroyWaitsThenFadesAndGoes()
		{
			UIAlphaDestroy u = Add<UIAlphaDestroy>("Flash", typeof(Image));
			u.TimeStart = 3;
			u.SpeedDestroy = 0.25f;
			// After 2 steps of the 3-step wait alpha is untouched. After 5 steps it is 0.25, which
			// is three drops of 0.25 from 1, and the next drop removes the object.
			Host.Step(2);
			Assert.Equal(1, u.GetComponent<Image>().color.a);
			Host.Step(3);
			Assert.Equal(0.25f, u.GetComponent<Image>().color.a);
			Host.Step();
			Assert.False(u);
		}

		[Fact]
		public void LabelsAndNamePlatesSizeToTheirText()
		{
			Text t = Add<Text>("Label");
			t.text = "abcd";
			UI_SizeText s = Add<UI_SizeText>("Frame", typeof(RectTransform));
			s.TextMe = t;
			GameObject p = Make("Plate", null, typeof(RectTransform), typeof(Image));
			// Unity defers Awake and OnEnable for a component added to an inactive object, so
			// DialogueNameLength starts only after TextMe is set.
			p.SetActive(false);
			Text name = Add<Text>("Name");
			p.AddComponent<DialogueNameLength>().TextMe = name;
			p.SetActive(true);
			Host.Step();
			// The label frame starts at width 10 for "abcd" and grows to 100 over the next 99
			// steps. The name plate shows "?" and grows to 30.
			Assert.Equal(10, s.GetComponent<RectTransform>().sizeDelta.x, 3);
			Assert.Equal("?", name.text);
			Host.Step(99);
			Assert.Equal(100, s.GetComponent<RectTransform>().sizeDelta.x, 0);
			Assert.Equal(30, p.GetComponent<RectTransform>().sizeDelta.x, 0);

			// EndName shrinks the plate back to 0 and fades the name text out.
			p.GetComponent<DialogueNameLength>().EndName();
			Host.Step(100);
			Assert.Equal(0, p.GetComponent<RectTransform>().sizeDelta.x, 0);
			Assert.True(name.color.a < 0.01f);
		}

		[Fact]
		public void HelpPanelOpensAndClosesByThirds()
		{
			HelpProjectPanel h = Add<HelpProjectPanel>("Help", typeof(RectTransform));
			RectTransform rec = h.GetComponent<RectTransform>();
			rec.sizeDelta = new Vector2(300, 80);
			// The panel collapses to height 0 on its first step. ActionPanel then opens it toward
			// 80 by closing a third of the remaining gap each step: 80 × (1 − (2/3)³) ≈ 56.3 after
			// three steps.
			Host.Step();
			Assert.Equal(0, rec.sizeDelta.y);
			h.ActionPanel();
			Host.Step(3);
			Assert.Equal(56.3f, rec.sizeDelta.y, 1);
			h.ActionPanel();
			Host.Step(20);
			Assert.Equal(0, rec.sizeDelta.y);
		}

		// A scene object with the given components, then T (whose Awake and OnEnable may need them).
		static T Add<T>(string name, params System.Type[] components) where T : Component
		{
			return Make(name, null, components).AddComponent<T>();
		}
	}
}
