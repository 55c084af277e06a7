/*
 * When the Player-tagged object enters this trigger, passes this zone's footstep clips to the
 * ObjectEyeHead on its EyeHead child and sets the player's AudioSource volume.
 */
using UnityEngine;

public class TriggerPlayerFootSound : MonoBehaviour {
	public AudioClip[] SoundsFoot;
	GameObject Player;
	ObjectEyeHead ScrPlayer;
	public float VolumeSounds = 0.1f;

	// Use this for initialization
	void Start () {
		Player = GameObject.FindWithTag("Player");
		ScrPlayer = Player.transform.Find("EyeHead").GetComponent<ObjectEyeHead> ();
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject== Player) {
			ScrPlayer.SoundsFoot = SoundsFoot;
			Player.GetComponent<AudioSource> ().volume = VolumeSounds;
		}
	}
}
