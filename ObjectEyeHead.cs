using UnityEngine;

/// <summary>
/// Footsteps of the Player, on its child EyeHead: one of SoundsFoot, at random, for each stride
/// the Player walks. TriggerPlayerFootSound swaps the set by ground.
/// </summary>
public class ObjectEyeHead : MonoBehaviour {
	public AudioClip[] SoundsFoot;

	// Ground distance walked per step sound.
	float StrideLength = 0.8F;
	Transform Player;
	AudioSource AudioPlayer;
	Vector3 LastPosition;
	float Walked;

	void Start () {
		Player = GameObject.FindWithTag ("Player").transform;
		AudioPlayer = Player.GetComponent<AudioSource> ();
		LastPosition = Player.position;
	}

	void Update () {
		// Only ground distance counts: falling does not step.
		Vector3 step = Player.position - LastPosition;
		step.y = 0;
		LastPosition = Player.position;

		// A jump of more than a unit in one frame is the player being put somewhere, and flying
		// is not walking.
		if (step.magnitude > 1F || UnityStandardAssets.Characters.FirstPerson.GlobalInterfaceC.Noclip)
			return;

		Walked += step.magnitude;
		if (Walked >= StrideLength) {
			Walked -= StrideLength;
			if (SoundsFoot.Length > 0 && AudioPlayer != null)
				AudioPlayer.PlayOneShot (SoundsFoot[Random.Range (0, SoundsFoot.Length)]);
		}
	}
}
