using UnityEngine;

/// <summary>
/// Put on a mob the player can target. Within DistancePlayer of the Player it holds one slot of
/// GlobalPlayer.NearMobs; while it is the target it offers its Actions and the centre prompt.
/// </summary>
public class MobTarget : MonoBehaviour {
	public float DistancePlayer;
	public ActionEventarget[] Actions;

	Transform Player;
	int Slot = -1;

	void Start () {
		Player = GameObject.FindWithTag ("Player").transform;
	}

	void Update () {
		if (Vector3.Distance (Player.position, transform.position) < DistancePlayer) {
			for (int i = 0; i < GlobalPlayer.NearMobs.Length && Slot < 0; i++)
				if (GlobalPlayer.NearMobs [i] == null) {
					GlobalPlayer.NearMobs [i] = gameObject;
					Slot = i;
				}
		} else
			FreeSlot ();

		if (GlobalPlayer.TargetActive && GlobalPlayer.NearMobs [GlobalPlayer.TargetMob] == gameObject && Actions.Length > 0) {
			// Two frames, as GlobalPlayer counts Action down before it reads F and Return.
			GlobalPlayer.ActionTarget = Actions;
			GlobalPlayer.Action = 2;
			GlobalInterface.TextActive = Actions [GlobalPlayer.ActionTargetNum].ActionText;
			GlobalInterface.CenterActive = 2;
		}
	}

	void OnDisable () {
		FreeSlot ();
	}

	void FreeSlot () {
		if (Slot >= 0 && GlobalPlayer.NearMobs [Slot] == gameObject)
			GlobalPlayer.NearMobs [Slot] = null;
		Slot = -1;
	}
}
