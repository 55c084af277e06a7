using UnityEngine;

public class MecAnimatorReRoot : StateMachineBehaviour
{
	[Header("on/off")]
	public string StartRoot;
	public string ExitRoot;

	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// Only the exact strings "off" and "on" act; any other value, including a different case
		// or empty, leaves root motion unchanged.
		if (StartRoot == "off") animator.applyRootMotion =false;
		if (StartRoot == "on") animator.applyRootMotion = true;
	}

	// OnStateExit is called before OnStateExit is called on any state inside this state machine
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (ExitRoot == "off") animator.applyRootMotion = false;
		if (ExitRoot == "on") animator.applyRootMotion = true;
	}
}
