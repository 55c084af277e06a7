/*
 * Starts a scripted player animation by writing the clip, position and view into GlobalInterfaceC.
 * It also installs this object's event arrays on the player's PlayerEvents and, when hand events
 * exist, on PlayerHandsEvents. After AnimationPlay, Update waits for
 * GlobalInterfaceC.PlayerRunTimeAnim to become true and invokes EventWithAnimation, then waits for
 * it to become false and invokes EventEndAnimation.
 */
namespace UnityStandardAssets.Characters.FirstPerson
{
    using UnityEngine;
    using UnityEngine.Events;

    public class AnimationPlayer : MonoBehaviour
    {

		public bool DontMoveAfter;

		public AnimationClip _AnimationPlayer;
        public AnimationClip AnimationHandsPlayer;
        public Vector3 PositionPlayer;
		public Vector3 RotationPlayer;

		public UnityEvent EventWithAnimation;
		public UnityEvent EventEndAnimation;

		public UnityEvent[] EventsForPlayer;


		public UnityEvent[] EventsForPlayerHands;


		PlayerEvents EventsPlayer;
		PlayerHandsEvents EventsPlayerHands;

		/// <summary>
		/// AnimPlayerWait is the first stage and AnimCont the second, so the end event fires only
		/// after the start has been seen.
		/// </summary>
		bool AnimPlayerWait;
		bool AnimCont;


		// Use this for initialization
		void Start ()
		{
			EventsPlayer = GameObject.FindWithTag ("Player").GetComponent<PlayerEvents> ();

			if (EventsForPlayerHands.Length > 0) {
				EventsPlayerHands = GameObject.FindWithTag ("HandsPlayer").GetComponent<PlayerHandsEvents> ();
			}
		}

		void Update(){
			if (AnimPlayerWait)
				if (GlobalInterfaceC.PlayerRunTimeAnim) {
					AnimCont = true;
					EventWithAnimation.Invoke ();
					AnimPlayerWait = false;
				}
			if (AnimCont) {
				if (!GlobalInterfaceC.PlayerRunTimeAnim) {
					AnimCont = false;
					EventEndAnimation.Invoke ();
				}
			}
		}
		

        public void AnimationPlay()
        {
			// Copied into a global that AnimationPlayerFunction reads; when it is true,
			// PlayerStopMove keeps the true value set below after the animation states run.
			if (DontMoveAfter) {
				GlobalInterfaceC.DontMoveAfterAnimation = true;
			} else {
				GlobalInterfaceC.DontMoveAfterAnimation = false;
			}

			GlobalInterfaceC.PlayerAnim = true;
			GlobalInterfaceC.PlayerStopMove = true;
			GlobalInterfaceC.PlayerStopEyes = true;

			GlobalInterfaceC.PlayerPointerEyeStop = RotationPlayer;
			GlobalInterfaceC.PlayerPositionAnim = PositionPlayer;
			GlobalInterfaceC.OtherAnimation = _AnimationPlayer;
			GlobalInterfaceC.OtherAnimationHands = AnimationHandsPlayer;

			// Both are looked up again while still null, for example when this is called before
			// this object's Start.
			if (EventsPlayer == null)
				EventsPlayer = GameObject.FindWithTag ("Player").GetComponent<PlayerEvents> ();
			
			if (EventsPlayer != null)
				EventsPlayer.EventsPlayer = EventsForPlayer;

			if (EventsForPlayerHands.Length > 0) {
				if (EventsPlayerHands == null)
					EventsPlayerHands = GameObject.FindWithTag ("HandsPlayer").GetComponent<PlayerHandsEvents> ();
				EventsPlayerHands.EventsHands = EventsForPlayerHands;
			}


			AnimPlayerWait = true;
		}
	}
}
