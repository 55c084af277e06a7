/*
 * Blends the IK position weight of one LimbIK in Hands at a time, selected by the index
 * HandActive. With OrderWait, the previously active hand drops by 0.05 per physics step until it
 * is under 0.01 and is then zeroed; only after that is the new hand raised by 0.05 per step.
 * Otherwise, only the current hand is eased 8% per step toward 1 or 0, depending on HandActiveOn.
 */
using UnityEngine;
namespace RootMotion.FinalIK
{
    public class HandsWeis : MonoBehaviour
    {
        public bool Active = true;
        public int HandActive;
        public bool HandActiveOn;
        public LimbIK[] Hands;

        public bool OrderWait = true;
        /// <summary>
        /// The hand still fading out; it keeps the old index until that hand's weight reaches zero.
        /// </summary>
        int LastHandActive;

        // Use this for initialization
        void Start()
        {
            LastHandActive = HandActive;
        }

        void FixedUpdate()
        {
            if (Active) {
				if (OrderWait) {
					if(LastHandActive!=HandActive){
						Hands[LastHandActive].solver.IKPositionWeight -=0.05F;
						if(Hands[LastHandActive].solver.IKPositionWeight<0.01F){
							Hands[LastHandActive].solver.IKPositionWeight =0;
							LastHandActive = HandActive;
						}
					}
					if (LastHandActive==HandActive && Hands [LastHandActive].solver.IKPositionWeight < 1F) {
						Hands[LastHandActive].solver.IKPositionWeight +=0.05F;
					}
				}

				if (!OrderWait) {

	                if ((Hands[HandActive].solver.IKPositionWeight < 1) && HandActiveOn)
	                {
	                    Hands[HandActive].solver.IKPositionWeight = Mathf.Lerp(Hands[HandActive].solver.IKPositionWeight, 1, 0.08F);
	                }
	                if ((Hands[HandActive].solver.IKPositionWeight > 0) && (!HandActiveOn))
	                {
	                    Hands[HandActive].solver.IKPositionWeight = Mathf.Lerp(Hands[HandActive].solver.IKPositionWeight, 0, 0.08F);
	                }
            }
        }
            
        }

        public void Activation(bool Bool)
        {
            Active = Bool;
        }

        public void HandNumber(int num)
        {
            HandActive = num;
        }
        public void HandNumberOn(bool x)
        {
            HandActiveOn = x;
        }
    }
}
