/*
 * Animates a Light's range. LiRange is a target that can random-walk between RangeMin and
 * RangeMax, and Li.range eases toward it by the Speed fraction each frame. ResetLight restores the
 * range and intensity cached in Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class LightNoise : MonoBehaviour
{
	public bool UseLerp = true;
	public bool RandomRangeLight;
	public bool Fix;
	public float RangeMax;
	public float RangeMin;
	public float SpeedRandom;
	[Range(0, 1)]
	public float Speed = 0.1f;
	Light Li;
	float LiRange;
	float LgRange;
	float LgIntensity;

	public virtual void Awake ()
	{
		Li = GetComponent<Light>();
		LiRange = Li.range;
		LgRange = Li.range;
		LgIntensity = Li.intensity;
	}
	
	public virtual void Update ()
	{
		if (RandomRangeLight == true){
			// The walk moves up to SpeedRandom per frame; past a bound the target is nudged back
			// by half that, so SpeedRandom 0.2 turns 5.1 over a max of 5 into 5.0.
			LiRange += UnityEngine.Random.Range(-SpeedRandom , SpeedRandom);
			if (LiRange > RangeMax)
				LiRange -= SpeedRandom / 2;
			if (LiRange < RangeMin)
				LiRange += SpeedRandom / 2;
		}

		if (UseLerp == true)
			Li.range = Mathf.Lerp(Li.range , LiRange , Speed);

		// With UseLerp also on, this eases the range a second time in the same frame.
		if (Fix == true && RandomRangeLight == false){
			Li.range = Mathf.Lerp(Li.range , LiRange , Speed);
			if (LiRange > RangeMax)
				LiRange -= SpeedRandom / 2;
			if (LiRange < RangeMin)
				LiRange += SpeedRandom / 2;
		}
	}

	public virtual void SetRange ( float Value )
	{
		LiRange = Value;
		Li.range = Value;
	}

	public virtual void SetRangeMax ( float Value )
	{
		RangeMax = Value;
	}

	public virtual void SetRangeMin ( float Value )
	{
		RangeMin = Value;
	}

	public virtual void RangeRandomSpeed ( float Value )
	{
		SpeedRandom = Value;
	}

	public virtual void SpeedLight ( int Value )
	{
		Speed = Value;
	}

	/// <summary>
	/// Changes only the actual range; with UseLerp on, it drifts back toward LiRange.
	/// </summary>
	public virtual void SetStaticRange ( float Value )
	{
		Li.range = Value;
	}

	public virtual void ActiveRandom ( bool Bool )
	{
		RandomRangeLight = Bool;
	}

	
	public virtual void SetStaticIntensity ( float Value )
	{
		Li.intensity = Value;
	}

	
	public virtual void ResetLight (  )
	{
		RandomRangeLight = false;
		LiRange = LgRange;
		Li.range = LgRange;
		Li.intensity = LgIntensity;
	}

	public virtual void LerpUseBool ( bool bl )
	{
		UseLerp = bl;
	}
}
