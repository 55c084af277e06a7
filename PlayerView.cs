using UnityEngine;

/// <summary>
/// The eyes of a creature: a trigger that knows whether the Player is inside it.
/// </summary>
[System.Serializable]
public class PlayerView : MonoBehaviour {

	public bool See;

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject == GameObject.FindWithTag("Player"))
			See = true;
	}

	void OnTriggerExit(Collider other)
	{
		if(other.gameObject == GameObject.FindWithTag("Player"))
			See = false;
	}
}
