namespace UnityStandardAssets.Characters.FirstPerson
{
    using UnityEngine;

    /// <summary>
    /// Shared player state kept in statics: the scripts that ask for a player animation set it, and
    /// FirstPersonController carries it out.
    /// </summary>
    public class GlobalInterfaceC : MonoBehaviour
    {
		/// <summary>
		/// An animation is asked for; the eyes close and the controller waits for Morg.
		/// </summary>
		[System.NonSerialized]
		public static bool PlayerAnim;
		/// <summary>
		/// Raised by the controller once the asked animation plays; AnimationPlayerFunction clears it.
		/// </summary>
		[System.NonSerialized]
		public static bool PlayerRunTimeAnim;
		[System.NonSerialized]
		public static bool PlayerStopMove;
		[System.NonSerialized]
		public static bool PlayerStopEyes;
		/// <summary>
		/// While set, AnimationPlayerFunction leaves PlayerStopMove as the request set it.
		/// </summary>
		[System.NonSerialized]
		public static bool DontMoveAfterAnimation;
		[System.NonSerialized]
		public static bool Noclip;
		/// <summary>
		/// Raised by EyeInterface when the eyes have closed; the controller clears it on the hand-over.
		/// </summary>
		[System.NonSerialized]
		public static bool Morg;
		/// <summary>
		/// The view for the animation: x the pitch of the camera, y the yaw of the player.
		/// </summary>
		[System.NonSerialized]
		public static Vector3 PlayerPointerEyeStop;
		[System.NonSerialized]
		public static Vector3 PlayerPositionAnim;
		[System.NonSerialized]
		public static AnimationClip OtherAnimation;
		[System.NonSerialized]
		public static AnimationClip OtherAnimationHands;
		/// <summary>
		/// The prefab of the item carried, null while the hands are free.
		/// </summary>
		[System.NonSerialized]
		public static GameObject KeepsItem;
		/// <summary>
		/// Walking speed factor while KeepsItem is held.
		/// </summary>
		[System.NonSerialized]
		public static float SpeedWalkKeep;
    }
}
