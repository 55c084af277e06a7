/*
 * Runs on the player's animator states. On enter it turns on root motion, sets the eye and move
 * stop flags from its fields, and clears PlayerRunTimeAnim; on exit it sets the flags again. The
 * move flag is skipped whenever DontMoveAfterAnimation was set by the component that requested the
 * animation.
 */
namespace UnityStandardAssets.Characters.FirstPerson
{
    using UnityEngine;

    public class AnimationPlayerFunction : StateMachineBehaviour
    {

		[Header ("Enter")]
		public bool StopEyesEnter = false;
        public bool StopMoveEnter = false;

		[Header ("Exit")]
		public bool StopEyesExit = false;
		public bool StopMoveExit = false;

		public bool AnimPlayerEnter = true;


		public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			
			animator.applyRootMotion = true;

			GlobalInterfaceC.PlayerStopEyes = StopEyesEnter;
			if (!GlobalInterfaceC.DontMoveAfterAnimation) {
				GlobalInterfaceC.PlayerStopMove = StopMoveEnter;
			}

			GlobalInterfaceC.PlayerAnim = AnimPlayerEnter;
			GlobalInterfaceC.PlayerRunTimeAnim = false;
		}

		public override void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{

			GlobalInterfaceC.PlayerStopEyes = StopEyesExit;
			if (!GlobalInterfaceC.DontMoveAfterAnimation) {
				GlobalInterfaceC.PlayerStopMove = StopMoveExit;
			}
		}

	}
}
