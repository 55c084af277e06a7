// Stand-in for the Unity engine's audio, which can't be had here: no sound is mixed. A source
// keeps the numbers the scripts set (volume clamped to 0..1, pitch to -3..3, as the engine does)
// and plays for the clip's length; AudioListener.volume is kept unclamped.
using System;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length { get; private set; }

		/// <summary>A clip of lengthSamples / frequency seconds (no samples are kept).</summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public sealed class AudioSource : Behaviour
	{
		float _volume = 1, _pitch = 1;
		float playTime = -1, oneShotTime = -1;
		public AudioClip clip;
		public bool loop;
		public bool ignoreListenerVolume;
		public float spatialBlend;
		public float minDistance = 1;
		public float maxDistance = 500;

		public float volume { get { return _volume; } set { _volume = Mathf.Clamp(value, 0, 1); } }

		public float pitch { get { return _pitch; } set { _pitch = Mathf.Clamp(value, -3, 3); } }

		public bool isPlaying { get { return playTime >= 0 || oneShotTime >= 0; } }

		public void Play()
		{
			if (clip == null) return;
			playTime = 0;
		}

		public void Stop() { playTime = -1; oneShotTime = -1; }

		public void Pause() { playTime = -1; }

		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip == null) return;
			LastOneShot = clip;
			oneShotTime = Math.Max(oneShotTime, 0);
			oneShotLength = Math.Max(oneShotLength, clip.length);
		}

		float oneShotLength;

		/// <summary>The clip last given to PlayOneShot (what the player would have heard).</summary>
		public AudioClip LastOneShot { get; private set; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1); }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource s = go.AddComponent<AudioSource>();
			s.clip = clip;
			s.volume = volume;
			s.Play();
			Object.Destroy(go, clip == null ? 0 : clip.length);
		}

		internal override void EndFrame()
		{
			float step = Time.deltaTime * Math.Abs(_pitch);
			if (playTime >= 0)
			{
				playTime += step;
				if (clip == null || playTime >= clip.length && !loop) playTime = -1;
				else if (loop && clip.length > 0) playTime %= clip.length;
			}
			if (oneShotTime >= 0)
			{
				oneShotTime += step;
				if (oneShotTime >= oneShotLength) { oneShotTime = -1; oneShotLength = 0; }
			}
		}

		internal override void CopyTo(Component clone) { ((AudioSource)clone).playTime = -1; ((AudioSource)clone).oneShotTime = -1; }
	}

	public sealed class AudioLowPassFilter : Behaviour
	{
		public float cutoffFrequency = 5000;
	}

	public sealed class AudioReverbZone : Behaviour
	{
		public float minDistance = 10;
		public float maxDistance = 15;
	}
}
