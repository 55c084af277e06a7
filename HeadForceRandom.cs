using UnityEngine;

/// <summary>
/// Random looking for HeadForce: while Active, TargetRandom jumps to a random point in front of
/// this object's head after a random number of frames, as HeadotherPositionRandom counts them.
/// </summary>
public class HeadForceRandom : MonoBehaviour {
	public bool Active;
	public GameObject TargetRandom;

	int tm;
	int tmax;

	void Start () {
		tmax = Random.Range (100, 400);
	}

	/// <summary>
	/// Frame-counted, so the wait of 100 to 399 frames between jumps depends on frame rate.
	/// </summary>
	void Update () {
		if (!Active || TargetRandom == null)
			return;

		tm++;
		if (tm > tmax) {
			// At head height, 1.5 to 3 units ahead and up to 1 unit to either side, well inside
			// HeadForce's usual distance and angle limits.
			TargetRandom.transform.position = transform.position + transform.forward * Random.Range (1.5F, 3F) + transform.right * Random.Range (-1F, 1F) + new Vector3 (0, Random.Range (1.2F, 1.8F), 0);
			tmax = Random.Range (100, 400);
			tm = 0;
		}
	}
}
