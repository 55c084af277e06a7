using UnityEngine;

/// <summary>
/// Hands WalkDown, which KanalMonoolTrigger sets while the creature is in the canal, to its
/// Animator each frame.
/// </summary>
[System.Serializable]
public class MonoolMovingForest : MonoBehaviour {

	public bool WalkDown;

	Animator Anim;

	void Start()
	{
		Anim = GetComponent<Animator>();
	}

	void Update()
	{
		Anim.SetBool("WalkDown", WalkDown);
	}
}
