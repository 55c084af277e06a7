namespace UnityStandardAssets.Characters.FirstPerson
{
    using UnityEngine;
    using UnityEngine.Events;

    /// <summary>
    /// Holds the events handed over with the player's animation; the animation's events call
    /// EventNumberPlayer with an index.
    /// </summary>
    public class PlayerEvents : MonoBehaviour
    {
		public UnityEvent[] EventsPlayer;

		/// <summary>
		/// _Number must be a valid index into EventsPlayer.
		/// </summary>
		public void EventNumberPlayer (int _Number)
		{
			EventsPlayer[_Number].Invoke ();
		}
	}
}
