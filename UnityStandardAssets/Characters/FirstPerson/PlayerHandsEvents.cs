namespace UnityStandardAssets.Characters.FirstPerson
{
    using UnityEngine;
    using UnityEngine.Events;

    /// <summary>
    /// Holds the events handed over with the hands' animation; the animation's events call
    /// EventNumberHands with an index.
    /// </summary>
    public class PlayerHandsEvents : MonoBehaviour
    {
		public UnityEvent[] EventsHands;

		/// <summary>
		/// _Number must be a valid index into EventsHands.
		/// </summary>
		public void EventNumberHands (int _Number)
		{
			EventsHands[_Number].Invoke ();
		}
	}
}
