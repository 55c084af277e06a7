/*
 * Sets this object's Animator playback speed once at Start, to Speed or, when RandomUse is on, a
 * random value between Min and Max.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimatorSpeed : MonoBehaviour
{
	public float Speed = 1;

	[HeaderAttribute("Random Start")]
	public bool RandomUse;
	public float Min = 1;
	public float Max = 1;

	Animator Anim;

	public virtual void Start ()
	{
		Anim = GetComponent<Animator>();
		Anim.speed = Speed;

		if (RandomUse == true)
			Anim.speed = UnityEngine.Random.Range(Min, Max);
	}
}
