/*
 * Simulates tuning a radio. Line is a dial value clamped to -1..1 that sets the object's local x,
 * and Right and Left move it. While active, FixedUpdate checks five bands of Line, each with its
 * own clip and optional dialogue object, fading music in and static out near a band's peak.
 * PlayAnimationMelond takes over and fades to quiet, non-spatial music with no noise.
 */
using System;
using UnityEngine;

[Serializable]
public class ThePastRadio : MonoBehaviour
{
	public bool active;
	public float Line = 1;

	public AudioSource AudioNoise;
	public AudioSource AudioMusic;
	public AudioClip ClipMusicA;
	public GameObject DialogA;
	public AudioClip ClipMusicB;
	public GameObject DialogB;
	public AudioClip ClipMusicC;
	public AudioClip ClipMusicD;
	public GameObject DialogD;
	public AudioClip ClipMusicE;
	[HeaderAttribute("Dialogue")]
	public GameObject Dialog1;
	public GameObject Dialog2;
	float VolumeNoise = 1;
	float VolumeMusic;
	bool MelondAnimation;

	[HeaderAttribute("Buttons")]
	public AudioSource AudioClick;
	public Transform ButtonRight;
	public Transform ButtonLeft;
	int blR;
	int blL;
	AudioSource au;

	public virtual void Start ()
	{
		au = GetComponent<AudioSource>();
	}
	
	public virtual void Update ()
	{
		Line = Mathf.Clamp(Line, -1, 1);
		Vector3 pos = transform.localPosition;
		pos.x = Line;
		transform.localPosition = pos;
		// A button press sets its counter to 3, so the button eases toward the pressed depth 0.89
		// for three frames, then back toward 0.98; on the frame the counter reaches zero, both
		// branches run.
		if (blR > 0){
			blR -= 1;
			Vector3 posR = ButtonRight.localPosition;
			posR.z = Mathf.Lerp(ButtonRight.localPosition.z, 0.89f, 0.25f);
			ButtonRight.localPosition = posR;
		}
		if (blR == 0){
			Vector3 posR = ButtonRight.localPosition;
			posR.z = Mathf.Lerp(ButtonRight.localPosition.z, 0.98f, 0.1f);
			ButtonRight.localPosition = posR;
		}

		if (blL > 0){
			blL -= 1;
			Vector3 posL = ButtonLeft.localPosition;
			posL.z = Mathf.Lerp(ButtonLeft.localPosition.z, 0.89f, 0.25f);
			ButtonLeft.localPosition = posL;
		}
		if (blL == 0){
			Vector3 posL = ButtonLeft.localPosition;
			posL.z = Mathf.Lerp(ButtonLeft.localPosition.z, 0.98f, 0.1f);
			ButtonLeft.localPosition = posL;
		}
	}

	public virtual void FixedUpdate ()
	{
		if (active == true && MelondAnimation == false){
			AudioMusic.spatialBlend = Mathf.Lerp(AudioMusic.spatialBlend, 1, 0.05f);
			// Noise is raised only while it is below 0.6, aiming at half of VolumeNoise.
			if (AudioNoise.volume < 0.6f)
				AudioNoise.volume = Mathf.Lerp(AudioNoise.volume, VolumeNoise / 2, 0.1f);
			AudioMusic.volume = Mathf.Lerp(AudioMusic.volume, VolumeMusic, 0.1f);

			// Bands are open intervals, so a Line of exactly 0.7 hits none; outside all bands,
			// VolumeMusic and VolumeNoise keep their last values.
			MusicLine(-0.9f, -0.7f, ClipMusicC, null);
			MusicLine(-0.5f, -0.3f, ClipMusicB, DialogB);
			MusicLine(0, 0.2f, ClipMusicD, DialogD);
			MusicLine(0.4f, 0.7f, ClipMusicA, DialogA);
			MusicLine(0.7f, 0.9f, ClipMusicE, null);
		
		}

		if (MelondAnimation == true){
			AudioNoise.volume = Mathf.Lerp(AudioNoise.volume, 0, 0.01f);
			AudioMusic.volume = Mathf.Lerp(AudioMusic.volume, 0.3f, 0.01f);
			AudioMusic.spatialBlend = Mathf.Lerp(AudioMusic.spatialBlend, 0, 0.01f);
		}
	}

	public virtual void MusicLine ( float StartF ,   float EndF ,   AudioClip clip ,   GameObject obj  )
	{
		float Center = (StartF + EndF) / 2;

		if (Line > StartF && Line < EndF)
		{
			if (AudioMusic.clip != clip){
				AudioMusic.clip = clip;
				AudioMusic.Play();
			}

			VolumeMusic = 1 - Mathf.Abs(Center - StartF - (Line - Center) * 10);
			// Uses the current, still easing music volume, not the new target.
			VolumeNoise = 1 - AudioMusic.volume;

			// The band's dialogue object appears once the noise has faded to 0.3 or less.
			if (AudioNoise.volume <= 0.3f && obj != null)
				obj.SetActive(true);

			if (clip == ClipMusicA){
				if (DialogB != null)	DialogB.SetActive(false);
				if (DialogD != null)	DialogD.SetActive(false);
			}
			if (clip == ClipMusicB){
				if (DialogA != null)	DialogA.SetActive(false);
				if (DialogD != null)	DialogD.SetActive(false);
			}
			if (clip == ClipMusicD){
				if (DialogB != null)	DialogB.SetActive(false);
				if (DialogA != null)	DialogA.SetActive(false);
			}

			if (clip == ClipMusicD && AudioNoise.volume <= 0.3f){
				if (Dialog1 != null)	Dialog1.SetActive(false);
				if (Dialog2 != null)	Dialog2.SetActive(true);
			}

			// Exact complement of the condition above, so Dialog2 is on only in the ClipMusicD
			// band with low noise, and Dialog1 is on otherwise.
			if (clip != ClipMusicD || clip == ClipMusicD && AudioNoise.volume > 0.3f){
				if (Dialog1 != null)	Dialog1.SetActive(true);
				if (Dialog2 != null)    Dialog2.SetActive(false);
			}
		}
	}

	public virtual void Right (  )
	{
		Line -= 0.01f;
		blR = 3;
	}

	public virtual void Left (  )
	{
		Line += 0.01f;
		blL = 3;
	}

	public virtual void Activation (  bool bl )
	{
		active = bl;
	}

	public virtual void PlayAnimationMelond (  bool x )
	{
		MelondAnimation = x;
	}
}
