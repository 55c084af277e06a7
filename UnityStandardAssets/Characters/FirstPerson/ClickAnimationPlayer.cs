/*
 * Lets the player start a scripted animation by left-clicking this object within DistancePlayer,
 * or from code through VokeClickAnimation. Both paths write the request into GlobalInterfaceC,
 * install event arrays on the player's PlayerEvents and PlayerHandsEvents, and invoke
 * Klick_Function. They also arm a wait that Update clears by invoking FunctionWhenAnimation once
 * PlayerRunTimeAnim becomes true. OtherEventsReset holds alternative settings that ResetAddone
 * copies over the live fields.
 */
namespace UnityStandardAssets.Characters.FirstPerson
{
    using UnityEngine;
    using UnityEngine.Events;
    
    /// <summary>
    /// A preset with the same settings as ClickAnimationPlayer plus NameAddone; it has no hand
    /// event array.
    /// </summary>
    [System.Serializable]
    public class OtherEventsReset
    {
		public string NameAddone;
        public bool ActiveThis = false;
        public bool NotActivAfter = false;
		public bool DontMoveAfter = false;

		public AnimationClip AnimationPlayer;
		public AnimationClip AnimationHandsPlayer;
		public float DistancePlayer;
        public Vector3 PositionPlayer;
        public Vector3 ViewPlayer;

        public UnityEvent Klick_Function;
        public UnityEvent FunctionWhenAnimation;
        public UnityEvent[] Anim_Function;

        public UnityEvent[] EventsForPlayer;
    }

    public class ClickAnimationPlayer : MonoBehaviour
    {
        public bool ActiveThis = false;
        public bool NotActivAfter = false;
		public bool DontMoveAfter = false;

		public AnimationClip AnimationPlayer;
		public AnimationClip AnimationHandsPlayer;
		public float DistancePlayer;
        public Vector3 PositionPlayer;
        public Vector3 ViewPlayer;

        public UnityEvent Klick_Function;
        public UnityEvent FunctionWhenAnimation;
        public UnityEvent[] Anim_Function;


        public UnityEvent[] EventsForPlayer;

		public UnityEvent[] EventsForPlayerHands;

		[Space(15)]
		public OtherEventsReset[] OtherAddone;
        /// <summary>
        /// Cached from the Player-tagged object in Start; the click path and VokeClickAnimation use
        /// these without looking them up again.
        /// </summary>
        Transform Player;

        PlayerEvents EventsPlayer;
		PlayerHandsEvents EventsPlayerHands;
		bool AnimPlayerWait;


        void Start()
        {
            Player = GameObject.FindWithTag("Player").transform;

            EventsPlayer = GameObject.FindWithTag("Player").GetComponent<PlayerEvents>();

			if (EventsForPlayerHands.Length > 0) {
				EventsPlayerHands = GameObject.FindWithTag ("HandsPlayer").GetComponent<PlayerHandsEvents> ();
			}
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
        }

        /// <summary>
        /// Unity calls this every frame the cursor is over this object's collider, so the click is
        /// caught on the frame the Left Click button goes down.
        /// </summary>
        void OnMouseOver()
        {
            if(ActiveThis){
            if ( Input.GetButtonDown("Left Click") )
                {
                    // The comparison is strict: with DistancePlayer 2, a player exactly 2 units
                    // away cannot trigger it.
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

			EventsPlayer.EventsPlayer = EventsForPlayer;

			// The hand lookup in Start happens only for a non-empty array, and this guard checks
			// the same condition.
			if (EventsForPlayerHands.Length > 0) {
				EventsPlayerHands.EventsHands = EventsForPlayerHands;
			}


                        Klick_Function.Invoke();
                        AnimPlayerWait = true;

                        // With NotActivAfter set, the object works once, until ActiveComponent or
                        // ResetAddone turns ActiveThis back on.
                        if (NotActivAfter)
                        {
                            ActiveThis = false;
                        }

                    }
                }
            }
        }

		/// <summary>
		/// Makes the same request as a click but skips the ActiveThis and distance checks, so it
		/// runs whenever it is called.
		/// </summary>
		public void VokeClickAnimation(){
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

			EventsPlayer.EventsPlayer = EventsForPlayer;
			if (EventsForPlayerHands.Length > 0) {
				EventsPlayerHands.EventsHands = EventsForPlayerHands;
			}


				Klick_Function.Invoke ();
				AnimPlayerWait = true;

				if (NotActivAfter) {
					ActiveThis = false;
				}
		}

	public void ActiveComponent(bool ActiveBool)
        {
            ActiveThis = ActiveBool;
        }

        /// <summary>
        /// Invokes one entry of Anim_Function; NumberAnim must be a valid index.
        /// </summary>
        public void VokeAnimation(int NumberAnim)
        {
            Anim_Function[NumberAnim].Invoke();
        }

        /// <summary>
        /// Copies every field of the chosen preset except NameAddone onto this component, and
        /// _Number must index OtherAddone. Arrays and UnityEvents are assigned by reference, so the
        /// preset and the component share the same instances.
        /// </summary>
        public void ResetAddone(int _Number)
        {
		    
		ActiveThis = OtherAddone[_Number].ActiveThis ;
            NotActivAfter =OtherAddone[_Number].NotActivAfter ;
		DontMoveAfter = OtherAddone[_Number].DontMoveAfter ;

		AnimationPlayer = OtherAddone[_Number].AnimationPlayer ;
		AnimationHandsPlayer = OtherAddone[_Number].AnimationHandsPlayer ;
		DistancePlayer = OtherAddone[_Number].DistancePlayer ;
            PositionPlayer =OtherAddone[_Number].PositionPlayer ;
            ViewPlayer =OtherAddone[_Number].ViewPlayer ;

            Klick_Function =OtherAddone[_Number].Klick_Function ;
            FunctionWhenAnimation =OtherAddone[_Number].FunctionWhenAnimation ;
            Anim_Function =OtherAddone[_Number].Anim_Function ;


            EventsForPlayer =OtherAddone[_Number].EventsForPlayer ;
        }
    }
}
