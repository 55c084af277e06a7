namespace UnityStandardAssets.Characters.FirstPerson
{
    using UnityEngine;

    /// <summary>
    /// The player, on the object tagged Player: walks, falls and looks, and carries out the
    /// animation that GlobalInterfaceC asks for once the eyes have closed. Moves the transform
    /// itself; the camera is the object tagged MainCamera, pitched in its local x.
    /// </summary>
    public class FirstPersonController : MonoBehaviour
    {
		/// <summary>
		/// While set, the view turns toward it and the mouse no longer turns it.
		/// </summary>
		public Transform TargetRotate;

		// Units per second at full axis.
		float WalkSpeed = 2F;
		// Degrees per unit of mouse axis.
		float MouseSensitivity = 2F;
		// From the player's pivot down to its feet.
		float HeightPlayer = 0.9F;
		float Gravity = 9.81F;

		Transform CameraPlayer;
		Animator Anim;
		float FallSpeed;

		void Start ()
		{
			Anim = GetComponent<Animator> ();
			GameObject cam = GameObject.FindWithTag ("MainCamera");
			if (cam != null)
				CameraPlayer = cam.transform;
		}

		void Update ()
		{
			AnimationHandOver ();
			Look ();
			Walk ();
			Fall ();
		}

		/// <summary>
		/// A requested animation starts only once EyeInterface reports the eyes closed (Morg), so the
		/// jump to its place is not seen. PlayerRunTimeAnim then tells the requester it runs.
		/// </summary>
		void AnimationHandOver ()
		{
			if (GlobalInterfaceC.PlayerAnim && !GlobalInterfaceC.PlayerRunTimeAnim && GlobalInterfaceC.Morg)
			{
				GlobalInterfaceC.Morg = false;
				FallSpeed = 0;

				transform.position = GlobalInterfaceC.PlayerPositionAnim;
				Vector3 angles = transform.eulerAngles;
				angles.y = GlobalInterfaceC.PlayerPointerEyeStop.y;
				transform.eulerAngles = angles;
				if (CameraPlayer != null)
				{
					Vector3 camAngles = CameraPlayer.localEulerAngles;
					camAngles.x = GlobalInterfaceC.PlayerPointerEyeStop.x;
					CameraPlayer.localEulerAngles = camAngles;
				}

				if (Anim != null)
				{
					// GlobalInterface reads this bool to keep the inventory shut during the animation.
					Anim.SetBool ("OtherAnimation", true);
					if (GlobalInterfaceC.OtherAnimation != null)
						Anim.Play (GlobalInterfaceC.OtherAnimation.name, -1, 0F);
				}

				GameObject hands = GameObject.FindWithTag ("HandsPlayer");
				if (hands != null && GlobalInterfaceC.OtherAnimationHands != null)
				{
					Animator handsAnim = hands.GetComponent<Animator> ();
					if (handsAnim != null)
						handsAnim.Play (GlobalInterfaceC.OtherAnimationHands.name, -1, 0F);
				}

				GlobalInterfaceC.PlayerRunTimeAnim = true;
			}
		}

		/// <summary>
		/// TargetRotate takes the view over: a tenth of the way each frame, the body's yaw and the
		/// camera's pitch. Otherwise the mouse turns the body and pitches the camera, unless the eyes
		/// are stopped.
		/// </summary>
		void Look ()
		{
			if (TargetRotate != null)
			{
				Vector3 eye = transform.position;
				if (CameraPlayer != null)
					eye = CameraPlayer.position;
				Vector3 relativePos = TargetRotate.position - eye;
				if (relativePos != Vector3.zero)
				{
					Quaternion rot = Quaternion.LookRotation (relativePos);
					Vector3 angles = transform.eulerAngles;
					angles.y += Mathf.DeltaAngle (angles.y, rot.eulerAngles.y) / 10;
					transform.eulerAngles = angles;
					if (CameraPlayer != null)
					{
						Vector3 camAngles = CameraPlayer.localEulerAngles;
						camAngles.x += Mathf.DeltaAngle (camAngles.x, rot.eulerAngles.x) / 10;
						CameraPlayer.localEulerAngles = camAngles;
					}
				}
				return;
			}

			if (GlobalInterfaceC.PlayerStopEyes)
				return;

			float mouseX = Input.GetAxis ("Mouse X");
			float mouseY = Input.GetAxis ("Mouse Y");
			if (mouseX != 0)
			{
				Vector3 angles = transform.eulerAngles;
				angles.y += mouseX * MouseSensitivity;
				transform.eulerAngles = angles;
			}
			if (mouseY != 0 && CameraPlayer != null)
			{
				Vector3 camAngles = CameraPlayer.localEulerAngles;
				// Mouse up looks up (a smaller x); the pitch stays between straight up and straight
				// down.
				camAngles.x = Mathf.Clamp (Mathf.DeltaAngle (0, camAngles.x) - mouseY * MouseSensitivity, -90F, 90F);
				CameraPlayer.localEulerAngles = camAngles;
			}
		}

		/// <summary>
		/// Either lock stops walking: the animation's (GlobalInterfaceC) or the dialogue's
		/// (GlobalPlayer). A held item scales the speed by SpeedWalkKeep.
		/// </summary>
		void Walk ()
		{
			if (GlobalInterfaceC.PlayerStopMove || GlobalPlayer.PlayerStopMove)
				return;

			float speed = WalkSpeed;
			if (GlobalInterfaceC.KeepsItem != null)
				speed *= GlobalInterfaceC.SpeedWalkKeep;

			// In fly mode forward is the camera's, so looking up flies up.
			Vector3 forward = transform.forward;
			if (GlobalInterfaceC.Noclip && CameraPlayer != null)
				forward = CameraPlayer.forward;

			Vector3 move = forward * Input.GetAxis ("Vertical") + transform.right * Input.GetAxis ("Horizontal");
			// Diagonals are no faster than straight walking.
			if (move.magnitude > 1F)
				move.Normalize ();
			transform.position += move * speed * Time.deltaTime;
		}

		/// <summary>
		/// Falls faster each frame until the ground is within HeightPlayer below, or would be by the
		/// end of this frame's drop; no fall in fly mode.
		/// </summary>
		void Fall ()
		{
			if (GlobalInterfaceC.Noclip)
			{
				FallSpeed = 0;
				return;
			}

			FallSpeed += Gravity * Time.deltaTime;
			float drop = FallSpeed * Time.deltaTime;
			if (Physics.Linecast (transform.position, transform.position - new Vector3 (0, HeightPlayer + drop, 0)))
			{
				FallSpeed = 0;
			}
			else
			{
				transform.position -= new Vector3 (0, drop, 0);
			}
		}
	}
}
