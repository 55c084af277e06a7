/*
 * Starts a scripted player animation when the input button named Button is pressed within
 * DistancePlayer of this object. It writes the same GlobalInterfaceC request as
 * ClickAnimationPlayer but installs no player event arrays. MouseOver chooses the path: when
 * false, Update accepts the press anywhere; when true, OnMouseOver accepts it only while the
 * cursor is over this object's collider, so one press never fires both. Update also invokes
 * FunctionWhenAnimation once PlayerRunTimeAnim becomes true after a request.
 */
namespace UnityStandardAssets.Characters.FirstPerson
{
    using UnityEngine;
    using UnityEngine.Events;

    public class KeyAnimationPlayer : MonoBehaviour
    {
		public string Button;
        public bool ActiveThis = false;
        public bool NotActivAfter = false;
		public bool DontMoveAfter = false;
		public bool MouseOver = false;

        public AnimationClip AnimationPlayer;
		public AnimationClip AnimationHandsPlayer;
		public float DistancePlayer;
        public Vector3 PositionPlayer;
        public Vector3 ViewPlayer;

        public UnityEvent Klick_Function;
        public UnityEvent FunctionWhenAnimation;
        public UnityEvent[] Anim_Function;

        /// <summary>
        /// Cached in Start from the Player-tagged object; both input paths read its position.
        /// </summary>
        Transform Player;

        bool AnimPlayerWait;

        // Use this for initialization
        void Start()
        {
		    Player = GameObject.FindWithTag("Player").transform;
        }

		void Update()
		{
		    if (AnimPlayerWait)
		    {
		        if (GlobalInterfaceC.PlayerRunTimeAnim)
		        {
		            FunctionWhenAnimation.Invoke();
		            AnimPlayerWait = false;
		        }
		    }

	        // The distance test is strict: with DistancePlayer 3 and the player exactly 3 units
	        // away, nothing happens.
	        if (ActiveThis && !MouseOver && Input.GetButtonDown(Button) )
	        {
	            if (Vector3.Distance(Player.position, transform.position) < DistancePlayer)
	            {
	                // Copied into a global for AnimationPlayerFunction, which then leaves
	                // PlayerStopMove at the true value set here.
	                if (DontMoveAfter) {
	                    GlobalInterfaceC.DontMoveAfterAnimation = true;
	                } else {
	                    GlobalInterfaceC.DontMoveAfterAnimation = false;
	                }

	                GlobalInterfaceC.PlayerAnim = true;
	                GlobalInterfaceC.PlayerStopMove = true;
	                GlobalInterfaceC.PlayerStopEyes = true;

	                GlobalInterfaceC.PlayerPointerEyeStop = ViewPlayer;
	                GlobalInterfaceC.PlayerPositionAnim = PositionPlayer;
	                GlobalInterfaceC.OtherAnimation = AnimationPlayer;
	                GlobalInterfaceC.OtherAnimationHands = AnimationHandsPlayer;

	                Klick_Function.Invoke();
	                AnimPlayerWait = true;

	                // After one use, ActiveComponent must turn ActiveThis back on.
	                if (NotActivAfter)
	                {
	                    ActiveThis = false;
	                }

	            }
	        }
	    }

		/// <summary>
		/// Unity calls this every frame the cursor is over the collider.
		/// </summary>
		void OnMouseOver()
            {
                if (ActiveThis && MouseOver && Input.GetButtonDown(Button) )
                {
                    if (Vector3.Distance(Player.position, transform.position) < DistancePlayer)
                    {
                if (DontMoveAfter) {
                    GlobalInterfaceC.DontMoveAfterAnimation = true;
                } else {
                    GlobalInterfaceC.DontMoveAfterAnimation = false;
                }

                        GlobalInterfaceC.PlayerAnim = true;
		                GlobalInterfaceC.PlayerStopMove = true;
		                GlobalInterfaceC.PlayerStopEyes = true;
		
		                GlobalInterfaceC.PlayerPointerEyeStop = ViewPlayer;
		                GlobalInterfaceC.PlayerPositionAnim = PositionPlayer;
		                GlobalInterfaceC.OtherAnimation = AnimationPlayer;
		                GlobalInterfaceC.OtherAnimationHands = AnimationHandsPlayer;

                        Klick_Function.Invoke();
                        AnimPlayerWait = true;

                        if (NotActivAfter)
                        {
                            ActiveThis = false;
                        }

                    }
                }
            }

        public void ActiveComponent(bool ActiveBool)
        {
            ActiveThis = ActiveBool;
        }

        /// <summary>
        /// Invokes one Anim_Function entry; NumberAnim must index the array.
        /// </summary>
        public void VokeAnimation(int NumberAnim)
        {
            Anim_Function[NumberAnim].Invoke();
        }
    }
}
