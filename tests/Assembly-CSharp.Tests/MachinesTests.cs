/*
 * Drives three machine components through the test host and checks what they visibly do: the
 * radio's tuning, its station music and dialogue switching, the arcade cabinet's power-up, lives
 * and button presses, and the Hikl game's clock, running, mirroring and flip. Each test builds its
 * component on bare game objects and fills the public fields it reads before the first Activation,
 * StartAutomation or Step call. It then alternates direct calls or simulated input with Host.Step
 * and asserts on transforms, audio sources, animator flags and active states.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace AssemblyCSharp.Tests
{
	public class MachinesTests : GameTest
	{
		/// <summary>
		/// A one-channel clip of 44100 * 60 samples at 44100 Hz, which makes it sixty seconds long.
		/// </summary>
		static AudioClip Clip(string name) { return AudioClip.Create(name, 44100 * 60, 1, 44100, false); }

		/// <summary>
		/// Dialogs start inactive, so any activeSelf that later reads true was switched on by the
		/// radio.
		/// </summary>
		static GameObject Shown() { GameObject go = new GameObject("Dialog"); go.SetActive(false); return go; }

		/// <summary>
		/// One Left press sets Line to 1 and pushes the left button in. Forty-four Right presses,
		/// each followed by one step, carry the radio's own transform to local x 0.56. After 50
		/// steps the right button is back at rest, and 100 steps later station A is tuned in.
		/// </summary>
		[Fact]
		public void TheRadioTunesToAStationAndShowsItsDialogueOnceTheNoiseIsDown()
		{
			GameObject go = Make("Radio", null, typeof(AudioSource));
			ThePastRadio radio = go.AddComponent<ThePastRadio>();
			radio.AudioNoise = Make("Noise", null, typeof(AudioSource)).GetComponent<AudioSource>();
			// Noise starts at 0.5 and music at 0, so the later checks can see the noise fall and
			// the music take over.
			radio.AudioNoise.volume = 0.5f;
			radio.AudioMusic = Make("Music", null, typeof(AudioSource)).GetComponent<AudioSource>();
			radio.AudioMusic.volume = 0;
			radio.ClipMusicA = Clip("A");
			radio.ClipMusicD = Clip("D");
			radio.DialogA = Shown();
			radio.DialogD = Shown();
			radio.Dialog1 = Shown();
			radio.Dialog2 = Shown();
			radio.ButtonRight = new GameObject("Right").transform;
			radio.ButtonLeft = new GameObject("Left").transform;
			// Both buttons rest at z 0.98, the depth the right button is expected to return to
			// after its presses.
			radio.ButtonRight.localPosition = radio.ButtonLeft.localPosition = new Vector3(0, 0, 0.98f);
			radio.Activation(true);

			radio.Left();
			Host.Step();
			Assert.Equal(1, radio.Line);
			Assert.True(radio.ButtonLeft.localPosition.z < 0.98f);
			for (int i = 0; i < 44; i++) { radio.Right(); Host.Step(); }
			Assert.Equal(0.56f, go.transform.localPosition.x, 3);
			Host.Step(50);
			Assert.Equal(0.98f, radio.ButtonRight.localPosition.z, 2);

			Host.Step(100);
			Assert.Same(radio.ClipMusicA, radio.AudioMusic.clip);
			Assert.True(radio.AudioMusic.isPlaying);
			Assert.True(radio.AudioNoise.volume <= 0.3f);
			Assert.True(radio.DialogA.activeSelf);
			Assert.True(radio.Dialog1.activeSelf);
			// Keeps the music volume at station A's tuning as the reference for the quieter check
			// below.
			float middle = radio.AudioMusic.volume;

			// Near the band's edge the station is quieter.
			for (int i = 0; i < 12; i++) radio.Right();
			Host.Step(100);
			Assert.True(radio.AudioMusic.volume < middle);

			// With 12 + 34 = 46 presses past station A, the radio reaches station D. That swaps
			// the clip to ClipMusicD and hides A's dialogues while showing D's.
			for (int i = 0; i < 34; i++) radio.Right();
			Host.Step(100);
			Assert.Same(radio.ClipMusicD, radio.AudioMusic.clip);
			Assert.False(radio.DialogA.activeSelf);
			Assert.True(radio.DialogD.activeSelf);
			Assert.True(radio.Dialog2.activeSelf);
			Assert.False(radio.Dialog1.activeSelf);

			// Over 600 steps this drops the noise below 0.01, sets the music to 0.3 and sets
			// spatialBlend to 0, which makes the music fully 2D.
			radio.PlayAnimationMelond(true);
			Host.Step(600);
			Assert.True(radio.AudioNoise.volume < 0.01f);
			Assert.Equal(0.3f, radio.AudioMusic.volume, 2);
			Assert.Equal(0, radio.AudioMusic.spatialBlend, 2);
		}

		/// <summary>
		/// StartAutomation powers the cabinet on within 120 steps. StartGame sets three lives, each
		/// DamageEnemy hides one life icon, and held keys move button 1 and swap the player sprite.
		/// </summary>
		[Fact]
		public void TheArcadeCabinetTurnsOnCountsLivesAndAnswersItsButtons()
		{
			GameObject go = Make("Automat", null, typeof(SpriteRenderer));
			GameControlAutomation cabinet = go.AddComponent<GameControlAutomation>();
			cabinet.PlayerSprite = new[] { new Sprite(), new Sprite(), new Sprite() };
			cabinet.HpPlayerImg = new[] { new GameObject("Hp0"), new GameObject("Hp1"), new GameObject("Hp2") };
			cabinet.ScreenMaterial = Make("Screen", null, typeof(MeshRenderer)).GetComponent<MeshRenderer>();
			cabinet.ScreenMaterial.material.color = Color.black;
			// Five button transforms are supplied, but only index 1 is checked.
			cabinet.ButtonsAutomat = new Transform[5];
			for (int i = 0; i < 5; i++) cabinet.ButtonsAutomat[i] = new GameObject("Button").transform;
			GameObject enemy = new GameObject("Enemy");
			// EnemyObject is indexed without being assigned here, so it has to exist as soon as
			// the component is added.
			cabinet.EnemyObject[0] = enemy;

			cabinet.StartAutomation();
			Host.Step(120);
			Assert.True(cabinet.AutomationActive);
			// Unity's == reports a destroyed object as null, so this shows that powering on
			// destroyed the enemy.
			Assert.True(enemy == null);
			Assert.Equal(0.2f, cabinet.ScreenMaterial.material.color.r, 2);

			cabinet.StartGame();
			Assert.Equal(3, cabinet.HpPlayer);
			// Lives go from the top down: the first hit hides HpPlayerImg[2] and leaves [1], and
			// three hits hide them all.
			cabinet.DamageEnemy();
			Assert.False(cabinet.HpPlayerImg[2].activeSelf);
			Assert.True(cabinet.HpPlayerImg[1].activeSelf);
			cabinet.DamageEnemy();
			cabinet.DamageEnemy();
			Assert.False(cabinet.HpPlayerImg[1].activeSelf || cabinet.HpPlayerImg[0].activeSelf);

			Host.Press("Right");
			Host.Step();
			Assert.Equal(3.97f, cabinet.ButtonsAutomat[1].localPosition.y, 3);
			Assert.Same(cabinet.PlayerSprite[1], go.GetComponent<SpriteRenderer>().sprite);
			// Holding Right mirrors the cabinet object with local scale x of -1 and shows sprite
			// 1.
			Assert.Equal(-1, go.transform.localScale.x);
			Host.Release("Right");
			Host.Press("Up");
			Host.Step(30);
			Assert.Equal(4.01f, cabinet.ButtonsAutomat[1].localPosition.y, 2);
			Assert.Same(cabinet.PlayerSprite[2], go.GetComponent<SpriteRenderer>().sprite);

			// A second StartAutomation call switches the cabinet off. Sixty steps later the screen
			// red is back to 0, and holding Down leaves the sprite at index 2.
			cabinet.StartAutomation();
			Assert.False(cabinet.AutomationActive);
			Host.Release("Up");
			Host.Press("Down");
			Host.Step(60);
			Assert.Same(cabinet.PlayerSprite[2], go.GetComponent<SpriteRenderer>().sprite);
			Assert.Equal(0, cabinet.ScreenMaterial.material.color.r, 2);
		}

		/// <summary>
		/// The Hikl clock text starts at "time 00:00" and reads "time 00:01" after 60 steps.
		/// Horizontal input sets Run, moves the player and mirrors it, and Space flips it from
		/// standing.
		/// </summary>
		[Fact]
		public void TheHiklClockCountsAndThePlayerRunsFlipsAndMirrors()
		{
			MainGameHikl game = Make("Game", null, typeof(MainGameHikl)).GetComponent<MainGameHikl>();
			game.TimeText = Make("Time", null, typeof(Text)).GetComponent<Text>();
			GameObject go = Make("Hikl", null, typeof(Animator), typeof(Rigidbody), typeof(HiklPlayer));
			// Scale 2 shows that turning changes only the sign of x: 2 while facing right and -2
			// after one step of left input.
			go.transform.localScale = new Vector3(2, 2, 2);
			Animator anim = go.GetComponent<Animator>();
			Host.Step();
			Assert.Equal("time 00:00", game.TimeText.text);

			Host.SetAxis("Horizontal", 1);
			Host.Step(60);
			Assert.Equal("time 00:01", game.TimeText.text);
			Assert.True(anim.GetBool("Run"));
			Assert.True(go.transform.position.x > 0.5f);
			Assert.Equal(2, go.transform.localScale.x);

			Host.SetAxis("Horizontal", -1);
			Host.Step();
			Assert.Equal(-2, go.transform.localScale.x);
			Host.SetAxis("Horizontal", 0);
			Host.Step(30);
			Assert.False(anim.GetBool("Run"));

			// A flip from standing goes the way the sprite faces, with less drag.
			float x = go.transform.position.x;
			// The sprite faces left here (scale x -2), so within ten steps the flip carries the
			// player more than 0.2 toward negative x, and the drag reads 5.
			Host.Press("Space");
			Host.Step(10);
			Assert.True(anim.GetBool("Flip"));
			Assert.Equal(5, go.GetComponent<Rigidbody>().drag);
			Assert.True(go.transform.position.x < x - 0.2f);
		}
	}
}
