/*
 * Drives the dialogue system through a built scene. Scene() connects a GlobalDialogue on the
 * GameController to a hidden panel that holds the typer, name plate, portrait and an answer button
 * prefab. Npc() builds a speaker whose lines, answers and end each add a tag to log. The tests
 * call DialogAction, advance the host and check the panel texts, portrait, audio, cursor lock,
 * player-stop flags and the order of the logged events. Tests that play lines call Scene() first,
 * so the episode file exists before a line is read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

namespace AssemblyCSharp.Tests
{
	public class DialogueTests : GameTest
	{
		readonly List<string> log = new List<string>();
		GlobalDialogue global;
		GameObject panel;
		Text said, name;
		Image icon;

		/// <summary>
		/// The episode path that Scene() writes is fixed under English, so the language must match
		/// it.
		/// </summary>
		public DialogueTests() { GlobalGame.Language = "English"; }

		[Fact]
		public void DialogueTypesItsLinesOffersAnswersAndEnds()
		{
			Scene();
			// This speaker has name 2, one second per line and two lines: the first offers two
			// answers and the second none. With Ep.txt the lines read "Hello" and "Second" and the
			// answers "Yes" and "No".
			Dialogue npc = Npc(2, 1, 2, 0);
			HaracterDialogue h = npc.Dilogue;
			h.Dialogue[0].ClipSound = AudioClip.Create("hi", 44100, 1, 44100, false);
			h.Dialogue[1].NameReset = 3;
			h.Dialogue[1].PartreitReset = new Sprite();
			npc.DialogAction();
			Host.Step();

			Assert.True(panel.activeSelf);
			Assert.Equal("Dolirra", name.text);
			Assert.Same(global.IfUnknowPartreit, icon.sprite);
			Assert.True(GlobalPlayer.PlayerStopMove && GlobalPlayer.PlayerStopTarget);
			Assert.Same(h.Dialogue[0].ClipSound, npc.GetComponent<AudioSource>().clip);
			Host.Step(30);
			Assert.Equal("Hello", said.text);
			Assert.Empty(panel.GetComponentsInChildren<TableAnswerDialogue>());

			// After 55 steps the first line has finished and its two answers appear, with answer 1
			// placed at (50, 70).
			Host.Step(25);
			TableAnswerDialogue[] answers = panel.GetComponentsInChildren<TableAnswerDialogue>();
			Assert.Equal(new[] { "Yes", "No" }, Array.ConvertAll(answers, a => a.text.text));
			Assert.Equal(new Vector2(50, 70), answers[1].GetComponent<RectTransform>().anchoredPosition);
			Assert.Equal(CursorLockMode.None, Cursor.lockState);
			// Choosing "No" logs the line's next event before the answer's own event, and the
			// cursor is locked again.
			answers[1].Click();
			Assert.Equal(new[] { "next0", "answer1" }, log);
			Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
			Host.Step(30);
			Assert.Empty(panel.GetComponentsInChildren<TableAnswerDialogue>());
			Assert.Equal("Second", said.text);
			Assert.Equal("Lonace", name.text);
			Assert.Same(h.Dialogue[1].PartreitReset, icon.sprite);

			// The second line has no answers, so it ends by itself: its next event fires, then the
			// end event, and the player is freed. The panel hides 12 steps later.
			Host.Step(20);
			Assert.Equal(new[] { "next0", "answer1", "next1", "end" }, log);
			Assert.False(GlobalDialogue.Action || GlobalPlayer.PlayerStopMove || GlobalPlayer.PlayerStopTarget);
			Host.Step(12);
			Assert.False(panel.activeSelf);
		}

		[Fact]
		public void AnotherDialogueStartsAfterTheEndWithUnknownNameItsPortraitAndGivenAudio()
		{
			Scene();
			// This is a single line with no answers at 0.2 s, run to its end before the second
			// speaker starts.
			Npc(2, 0.2f, 0).DialogAction();
			Host.Step(12);
			// Name 0 is shown as "?". The line has no reset, so the speaker's own Partreit is
			// used.
			Dialogue npc = Npc(0, 0.2f, 0, 0);
			npc.Dilogue.Partreit = new Sprite();
			npc.ObjectAudio = Make("Radio", null, typeof(AudioSource)).GetComponent<AudioSource>();
			npc.DialogAction();
			Host.Step(11);

			Assert.Equal(new[] { "next0", "end", "next0" }, log);
			Assert.Equal("?", name.text);
			Assert.Same(npc.Dilogue.Partreit, icon.sprite);
			Assert.Same(npc.ObjectAudio, GlobalDialogue.AudioObject);
			// The typer's ending flag left by the first dialogue is cleared by the second start.
			Assert.False(global.TextDialogue.ending);
		}

		[Theory]
		[InlineData(true, true, false, false)]
		[InlineData(false, false, false, false)]
		[InlineData(true, false, true, true)]
		public void DialogActionIsIgnoredWhileBusyOrInactiveUnlessForcedAndANullAudioClears(bool busy, bool active, bool force, bool taken)
		{
			GlobalDialogue.Action = busy;
			GlobalDialogue.AudioObject = Make("Radio", null, typeof(AudioSource)).GetComponent<AudioSource>();
			Dialogue d = Make("Npc", null, typeof(Dialogue)).GetComponent<Dialogue>();
			d.PlayerIdleSpeak = true;
			d.gameObject.SetActive(active);
			if (force) d.DialogActionForce(); else d.DialogAction();

			Assert.Equal(taken, GlobalDialogue.ObjectTargetDialogue == d.transform);
			Assert.Equal(taken, GlobalDialogue.AudioObject == null);
			Assert.Equal(taken, GlobalInterfaceC.PlayerStopMove);
		}

		[Theory]
		[InlineData("[NAME]", "ВАШЕ ИМЯ")]
		[InlineData("Hi [NAME]", "Hi [NAME]")]
		public void ReTextAddReplacesTheNameTokenOnly(string text, string shown)
		{
			// Only a text that is exactly the token is replaced; a token inside other text is left
			// as it is.
			Assert.Equal(shown, DialogueReTextAdds.ReTextAdd(text));
		}

		// The GameController's GlobalDialogue and the hidden dialogue panel, with an answer button prefab.
		void Scene()
		{
			// Lines are numbered from 1: TextLine 1 is "Hello" and 2 is "Second", and answer
			// numbers 3 and 4 are "Yes" and "No".
			Write("Data/Languages/English/Episodes/Ep.txt", "Hello\nSecond\nYes\nNo\n");
			global = Make("GameController", "GameController", typeof(GlobalDialogue)).GetComponent<GlobalDialogue>();
			panel = new GameObject("Dialog");
			// The panel starts hidden, and the first test checks that starting a dialogue shows
			// it.
			panel.SetActive(false);
			Image back = Child<Image>(panel, "Panel");
			icon = Child<Image>(panel, "Icon");
			DialogueNameLength plate = Child<DialogueNameLength>(panel, "Plate", typeof(RectTransform), typeof(Image));
			name = plate.TextMe = Child<Text>(plate.gameObject, "Name");
			UI_TextDialogue typer = Child<UI_TextDialogue>(panel, "Text", typeof(Text), typeof(AudioSource));
			said = typer.GetComponent<Text>();
			typer.RootObject = panel;
			typer.PanelDialogue = back;
			typer.IconPersonage = icon;
			typer.NameText = plate;
			typer.TextName = name;

			GameObject button = new GameObject("Answer", typeof(RectTransform), typeof(Image), typeof(TableAnswerDialogue));
			TableAnswerDialogue answer = button.GetComponent<TableAnswerDialogue>();
			answer.imgs = new[] { button.GetComponent<Image>() };
			answer.text = Child<Text>(button, "Text");
			global.ObjectAnswer = Host.Prefab(button);
			global.ParentForAnswer = panel.transform;
			global.ObjectsDiualogues = new[] { panel };
			global.TextDialogue = typer;
			global.NameText = name;
			global.IconPartreit = icon;
			global.IfUnknowPartreit = new Sprite();
			global.AudioText = typer.GetComponent<AudioSource>();
		}

		static T Child<T>(GameObject parent, string name, params Type[] before) where T : Component
		{
			// The components in before are added ahead of T, so they already exist on the object
			// when T is attached.
			GameObject go = new GameObject(name);
			go.transform.SetParent(parent.transform);
			foreach (Type t in before) go.AddComponent(t);
			return go.AddComponent<T>();
		}

		// An NPC whose lines (one per count of answers) each last the given time; it logs its events.
		Dialogue Npc(int name, float time, params int[] answers)
		{
			Dialogue d = Make("Npc", null, typeof(AudioSource), typeof(Dialogue)).GetComponent<Dialogue>();
			HaracterDialogue h = d.Dilogue;
			h.Name = name;
			h.FileText = "Ep";
			h.Dialogue = new DialogueText[answers.Length];
			// Serialize runs after the array is sized and before its elements are read below.
			Host.Serialize(h);
			for (int i = 0; i < answers.Length; i++)
			{
				DialogueText line = h.Dialogue[i];
				// Copying i into n gives each listener its own index. The for variable is shared
				// by every closure, so after the loop it would read answers.Length.
				string n = i.ToString();
				line.TextLine = i + 1;
				line.TimeSpeak = time;
				line.EventNext.AddListener(() => log.Add("next" + n));
				line.UseAnswer = new AnswerDialogue[answers[i]];
				Host.Serialize(line);
				for (int a = 0; a < answers[i]; a++)
				{
					// The same per-iteration copy is made for the answer index.
					string m = a.ToString();
					line.UseAnswer[a].AnswerFile = "Ep";
					line.UseAnswer[a].AnswerNumber = 3 + a;
					line.UseAnswer[a].AnswerEvent.AddListener(() => log.Add("answer" + m));
				}
			}
			h.EventEnd.AddListener(() => log.Add("end"));
			return d;
		}
	}
}
