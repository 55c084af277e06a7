/*
 * Tests the audio and light components: easing of volume, pitch and low-pass cutoff, the ways a
 * sound object removes itself, random ambient sounds, a reverb zone driven by trigger messages, a
 * light with random range and two movers. The Sound helper starts the AudioSource playing before
 * adding the tested components, so their setup sees a source that is already playing. Frames
 * advance with Host.Step, and removal is checked through each object's bool conversion.
 */
using System;
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
	public class SoundLightTests : GameTest
	{
		// An object playing a clip of the given length, with components added after its source.
		static GameObject Sound(float seconds, params Type[] components)
		{
			GameObject go = Make("Sound", null, typeof(AudioSource));
			// At 100 samples per second, seconds × 100 gives the length, so 0.5 seconds is 50
			// samples.
			go.GetComponent<AudioSource>().clip = AudioClip.Create("c", (int)(seconds * 100), 1, 100, false);
			go.GetComponent<AudioSource>().Play();
			foreach (Type t in components) go.AddComponent(t);
			return go;
		}

		[Fact]
		public void AudioFunctionAEasesToItsTargetsAndStopSmoothFades()
		{
			GameObject go = Sound(10, typeof(AudioLowPassFilter), typeof(AudioFunctionA));
			AudioSource s = go.GetComponent<AudioSource>();
			s.volume = 0;
			AudioFunctionA f = go.GetComponent<AudioFunctionA>();
			f.Volume = 0.8f;
			f.Pitch = 2;
			f.Cout = 1000;
			CoutLowSmooth c = Make("Cave", null, typeof(AudioLowPassFilter), typeof(CoutLowSmooth)).GetComponent<CoutLowSmooth>();
			c.Cout = 9000;
			c.Smooth = 4;
			// Forty steps bring volume to 0.8, pitch to 2 and cutoff to within 1 of 1000. The
			// separate CoutLowSmooth with Smooth 4 gets within 3 of 9000.
			Host.Step(40);
			Assert.Equal((0.8f, 2f), (MathF.Round(s.volume, 3), MathF.Round(s.pitch, 3)));
			Assert.InRange(go.GetComponent<AudioLowPassFilter>().cutoffFrequency, 1000, 1001);
			Assert.InRange(c.GetComponent<AudioLowPassFilter>().cutoffFrequency, 8997, 9000);
			// StopSmooth fades the volume below 0.11 within three steps while the sound still
			// plays, and stops it within five more.
			f.StopSmooth();
			Host.Step(3);
			Assert.True(s.isPlaying && s.volume < 0.11f);
			Host.Step(5);
			Assert.False(s.isPlaying);
		}

		/// <summary>
		/// Each call waits for the half-second clip to go silent. The component still exists after
		/// the kept steps and is gone 30 steps later. AudioComponent removes only the component,
		/// while _Object removes the whole GameObject.
		/// </summary>
		[Theory]
		[InlineData("DestroyAudioObject", DestType._Object, 4)]
		[InlineData("DestroyAudioSmooth", DestType.AudioComponent, 4)]
		[InlineData("DestroyAudioNoIsPlaying", DestType._Object, 15)]
		public void TheDestroyCallsRemoveTheSoundOnceItIsSilent(string call, DestType type, int kept)
		{
			GameObject go = Sound(0.5f, typeof(AudioFunctionA));
			AudioFunctionA f = go.GetComponent<AudioFunctionA>();
			f.DestroyType = type;
			Host.Step();
			go.SendMessage(call);
			Host.Step(kept);
			Assert.True(f);
			Host.Step(30);
			Assert.Equal((false, type == DestType.AudioComponent), ((bool)f, (bool)go));
		}

		[Fact]
		public void SoundObjectsGoWhenTheirSoundHasEndedAndIgnoryVolumeSetsTheirs()
		{
			GameObject a = Sound(0.2f, typeof(AudioIsplayingDelete));
			GameObject b = Sound(0.2f, typeof(AudioIsplayingFunction));
			GameObject c = Sound(0.2f, typeof(AudioIsplayingFunction));
			// c is told not to remove itself. a and b last past five steps and are gone by
			// fifteen, once the 0.2-second clip has ended.
			c.GetComponent<AudioIsplayingFunction>().BoolDestroyAfterSound(false);
			Host.Step(5);
			Assert.True(a && b);
			Host.Step(10);
			Assert.Equal((false, false, true), ((bool)a, (bool)b, (bool)c));
			PlayerPrefs.SetFloat("Volume", 0.4f);
			// IgnoryVolume is added while c is inactive, so its start-up runs on reactivation and
			// reads the stored Volume of 0.4.
			c.SetActive(false);
			c.AddComponent<IgnoryVolume>().VolumeByGlobal = true;
			c.SetActive(true);
			Assert.Equal((0.4f, true), (c.GetComponent<AudioSource>().volume, c.GetComponent<AudioSource>().ignoreListenerVolume));
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void RandomSoundsPlayEachPeriodWithPitchVolumeAndPlaceAsSet(bool in3D)
		{
			GameObject go = Make("Birds", null, typeof(AudioRandomTime));
			go.transform.position = new Vector3(10, 0, 0);
			AudioSource s = go.GetComponent<AudioSource>();
			AudioRandomTime r = go.GetComponent<AudioRandomTime>();
			r.AudioRandom = new[] { AudioClip.Create("bird", 100, 1, 100, false) };
			r.PeriodSound = 0.1f;
			// With one pitch entry and equal volume bounds, each play has pitch 1.5 and volume
			// 0.3. A 0.1 period plays nothing in four steps but does by six.
			r.RandomPitch = r.RandomVolume = true;
			r.MyRandomPitch = new[] { 1.5f };
			r.RandomVolumeMin = r.RandomVolumeMax = 0.3f;
			r._3D = in3D;
			r._3DObject = go.transform;
			r._3DDistanceMax = 1;
			Host.Step(4);
			Assert.False(s.isPlaying || GameObject.Find("One shot audio"));
			Host.Step(2);
			GameObject shot = GameObject.Find("One shot audio");
			// In 2D the clip plays on the object's own source. In 3D it plays as a separate "One
			// shot audio" object, which the bound below places within √3 ≈ 1.73 of the emitter, a
			// unit cube's diagonal for _3DDistanceMax 1.
			Assert.Equal((1.5f, 0.3f, !in3D, in3D), (s.pitch, s.volume, s.isPlaying, (bool)shot));
			if (in3D) Assert.InRange(Vector3.Distance(shot.transform.position, go.transform.position), 0, 1.74f);
		}

		[Fact]
		public void TheReverbZoneEasesOutOnlyWhileThePlayerIsInside()
		{
			Collider player = Make("Player", "Player", typeof(BoxCollider)).GetComponent<Collider>();
			GameObject z = Make("Hall", null, typeof(AudioReverbZone), typeof(AudioReverbZoneTrigger), typeof(BoxCollider));
			AudioReverbZone rz = z.GetComponent<AudioReverbZone>();
			AudioReverbZoneTrigger t = z.GetComponent<AudioReverbZoneTrigger>();
			t.MaxReverbOn = 30;
			t.MinReverbOn = 20;
			t.MaxReverbOff = 5;
			t.MinReverbOff = 1;
			// One step applies the off distances before the first message.
			Host.Step();
			void After(string message, Collider other, float max, float min)
			{
				z.SendMessage(message, other);
				Host.Step(150);
				Assert.Equal((max, min), (MathF.Round(rz.maxDistance, 1), MathF.Round(rz.minDistance, 1)));
			}
			// A collider other than the player's leaves the zone at its off values 5 and 1. The
			// player entering eases it to 30 and 20, and leaving eases it back.
			After("OnTriggerEnter", z.GetComponent<Collider>(), 5, 1);
			After("OnTriggerEnter", player, 30, 20);
			After("OnTriggerExit", player, 5, 1);
		}

		[Fact]
		public void LightNoiseWandersInItsBoundsAndResetRestoresIt()
		{
			// The fixed seed makes the 500-step random walk repeatable. Starting from range 5, it
			// must reach near both 4 and 6 without passing far beyond them.
			UnityEngine.Random.InitState(3);
			Light l = Make("Lamp", null, typeof(Light)).GetComponent<Light>();
			l.range = 5;
			l.intensity = 2;
			LightNoise n = l.gameObject.AddComponent<LightNoise>();
			n.RandomRangeLight = true;
			n.RangeMin = 4;
			n.RangeMax = 6;
			n.SpeedRandom = 0.5f;
			float lo = 5, hi = 5;
			for (int i = 0; i < 500; i++)
			{
				Host.Step();
				lo = Math.Min(lo, l.range);
				hi = Math.Max(hi, l.range);
			}
			Assert.True(lo > 3.5f && lo < 4.3f && hi > 5.7f && hi < 6.5f);
			// ResetLight restores the range and intensity the light had when LightNoise was added,
			// overriding the static intensity of 9.
			n.SetStaticIntensity(9);
			n.ResetLight();
			Host.Step();
			Assert.Equal((5f, 2f), (l.range, l.intensity));
		}

		[Fact]
		public void MoversRunAlongTheirPointsAndJumpBetweenTheirPlaces()
		{
			ObjectElectro e = Make("Spark", null, typeof(ObjectElectro)).GetComponent<ObjectElectro>();
			e.transform.position = new Vector3(5, 0, 0);
			e.Points = new[] { Vector3.zero, new Vector3(10, 0, 0) };
			HeadotherPositionRandom h = Make("Head", null, typeof(HeadotherPositionRandom)).GetComponent<HeadotherPositionRandom>();
			h._Position = new[] { new Vector3(1, 2, 3), new Vector3(4, 5, 6) };
			h._Rotation = new[] { new Vector3(0, 40, 0), new Vector3(0, 80, 0) };
			float lo = 5, hi = 5;
			for (int i = 0; i < 100; i++)
			{
				Host.Step();
				lo = Math.Min(lo, e.transform.position.x);
				hi = Math.Max(hi, e.transform.position.x);
			}
			// The spark, starting at x 5, reaches both end points 0 and 10 within 100 steps.
			Assert.True(lo < 0.1f && hi > 9.9f);
			Host.Step(10000);
			// After many steps the head should sit at one of its positions with the matching
			// rotation. If it matches neither, IndexOf returns −1 and Math.Max checks the first
			// rotation.
			int k = Array.IndexOf(h._Position, h.transform.position);
			Assert.Equal(h._Rotation[Math.Max(k, 0)].y, h.transform.eulerAngles.y, 2);
		}
	}
}
