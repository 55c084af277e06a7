/*
 * Each physics step, moves the object part of the way toward the current entry in Points and adds
 * random jitter of up to Noise on each axis. Once it is within 0.1 plus Noise of that point, it
 * moves on to the next point and wraps to the first.
 */
using UnityEngine;

[System.Serializable]
public class ObjectElectro : UnityEngine.MonoBehaviour
{
	public Vector3[] Points;
	[UnityEngine.RangeAttribute(0f, 1f)]
	public float _Speed;
	public float Noise;
	private int ie = 0;

	public ObjectElectro()
	{
		Points = new UnityEngine.Vector3[2];
		_Speed = 0.2f;
	}

	public virtual void FixedUpdate()
	{
		transform.position = Vector3.Lerp(transform.position, Points[ie], _Speed);
		transform.position = transform.position + new Vector3(UnityEngine.Random.Range(-Noise, Noise), UnityEngine.Random.Range(-Noise, Noise), UnityEngine.Random.Range(-Noise, Noise));
		if (Vector3.Distance(transform.position, Points[ie]) < 0.1f + Noise)
		{
			ie++;
			if (ie > Points.Length - 1)
			{
				ie = 0;
			}
		}
	}

	public virtual void Main()
	{
	}
}
