/*
 * First-person movement run each frame from the mouse and movement axes. Mouse Y pitches the
 * camera object, mouse X turns the body, and the axes add to the Rigidbody's velocity, scaled by a
 * speed that ramps up and decays, plus a hand-made gravity term.
 */
using System;

[System.Serializable]
public class PlayerMove : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject CameraObj;
	public float heightPlayer;
	[UnityEngine.HideInInspector()]
	public float spd;
	private UnityEngine.Rigidbody rig;
	private float rotY;
	private float grav;
	private float KeySpeed;

	public PlayerMove()
	{
	}

	public virtual void Start()
	{
		rig = GetComponent<UnityEngine.Rigidbody>();
		UnityEngine.Cursor.visible = false;
		UnityEngine.Cursor.lockState = UnityEngine.CursorLockMode.Locked;
	}

	public virtual void Update()
	{
		// The downward ray lengthens as grav goes negative: heightPlayer 1.8 with grav -0.5 probes
		// 2.3 units. While it hits nothing, grav drops 0.02 per frame until it reaches -1.
		if (!UnityEngine.Physics.Linecast(transform.position, transform.position - new UnityEngine.Vector3(0f, heightPlayer - grav, 0f)) && !(grav <= -1))
		{
			grav -= 0.02f;
		}
		if (UnityEngine.Physics.Linecast(transform.position, transform.position - new UnityEngine.Vector3(0f, heightPlayer - grav, 0f)))
		{
			grav = 0;
		}
		rotY += UnityEngine.Input.GetAxis("Mouse Y") * 10;
		rotY = UnityEngine.Mathf.Clamp(rotY, -90f, 90f);
		CameraObj.transform.localEulerAngles = new UnityEngine.Vector3(-rotY, 0f, 0f);
		UnityEngine.Vector3 angles = transform.eulerAngles;
		angles.y = transform.eulerAngles.y + UnityEngine.Input.GetAxis("Mouse X") * 10;
		transform.eulerAngles = angles;
		if (UnityEngine.Input.GetAxis("Vertical") != 0 || UnityEngine.Input.GetAxis("Horizontal") != 0)
		{
			// With input held, speed halves its gap to 1 each frame: 0, 0.5, 0.75, 0.875.
			if (!(spd >= 1))
			{
				spd += (1 - spd) / 2;
			}
		}
		if (UnityEngine.Input.GetAxis("Vertical") == 0 && UnityEngine.Input.GetAxis("Horizontal") == 0 && !(spd <= 0))
		{
			// Without input, speed loses 1% per frame, so it fades toward zero without reaching
			// it.
			spd -= spd / 100;
		}
		rig.velocity += transform.forward * (UnityEngine.Input.GetAxis("Vertical") * spd) + transform.right * (UnityEngine.Input.GetAxis("Horizontal") * spd);
		UnityEngine.Vector3 velocity = rig.velocity;
		velocity.y = rig.velocity.y + grav;
		rig.velocity = velocity;
	}
}
