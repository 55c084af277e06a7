/*
 * Knocks the player's head loose on death: Dead tilts it, launches its Rigidbody backward,
 * randomly sideways and upward, and adds a random spin.
 */
using System;

[System.Serializable]
public class PlayerHead : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform PlayerTransform;
	private UnityEngine.Rigidbody rg;

	public PlayerHead()
	{
	}

	public virtual void Awake()
	{
		// Fetched in Awake rather than Start, so Dead still works if it is called before Start.
		rg = GetComponent<UnityEngine.Rigidbody>();
	}

	public virtual void Dead()
	{
		transform.eulerAngles = transform.eulerAngles + new UnityEngine.Vector3(15f, -15f, 0f);
		rg.velocity = PlayerTransform.forward * -2f + PlayerTransform.right * UnityEngine.Random.Range(-2f, 2f) + PlayerTransform.up * UnityEngine.Random.Range(4f, 6f);
		rg.AddTorque(new UnityEngine.Vector3(UnityEngine.Random.Range(-5f, 5f), UnityEngine.Random.Range(-5f, 5f), UnityEngine.Random.Range(-5f, 5f)));
	}
}
