using System;
using UnityEngine;

[Serializable]
public class AudioPoint
{
	public AudioClip _Sounds;
	[RangeAttribute(0, 1)]
	public float _Volume = 1;
}

[Serializable]
public class AudioOneShot : MonoBehaviour
{
	[HeaderAttribute("AudioShot [X]")]
	public AudioSource HaracterAudioSource;
	public AudioPoint[] AudioSounds;

	/// <summary>
	/// x indexes AudioSounds. Without a character source, PlayClipAtPoint spawns its own source
	/// here, so the sound outlives this object.
	/// </summary>
	public virtual void AudioShot ( int x )
	{
		if (HaracterAudioSource == null)
			AudioSource.PlayClipAtPoint( AudioSounds[x]._Sounds , transform.position , AudioSounds[x]._Volume );
		if (HaracterAudioSource != null)
			HaracterAudioSource.PlayOneShot( AudioSounds[x]._Sounds , AudioSounds[x]._Volume );
	}

	public virtual void SetComponent ( AudioOneShot cmp )
	{
		// Shares the same array with cmp rather than copying it.
		cmp.AudioSounds = AudioSounds;
	}
}
