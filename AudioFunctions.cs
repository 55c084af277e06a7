/*
 * Thin wrappers that let events play, pause and adjust the AudioSource on the same object; each
 * call needs Start to have cached the source first.
 */
using System;
using UnityEngine;

[Serializable]
public class AudioFunctions : MonoBehaviour
{
	 AudioSource Aud;

	public virtual void Start ()
	{
		Aud = GetComponent<AudioSource>();
	}

	
	public virtual void AudioPlay (  )
	{
		Aud.Play();
	}

	
	public virtual void AudioPause (  )
	{
		Aud.Pause();
	}

	
	public virtual void AudioVolume ( float Volume )
	{
		Aud.volume = Volume;
	}

	
	public virtual void AudioPitch ( float Pitch )
	{
		Aud.pitch = Pitch;
	}

	
	public virtual void AudioLoop ( bool Loop )
	{
		Aud.loop = Loop;
	}
}
