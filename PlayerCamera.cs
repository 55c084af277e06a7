/*
 * Eases the camera's field of view every frame toward GlobalInterface.CameraViewField while
 * CameraViewInt is positive, and back to 55 when it is zero. Once PositionZero is called, it also
 * slides the camera's local position to the origin.
 */
using System;

[System.Serializable]
public class PlayerCamera : UnityEngine.MonoBehaviour
{
	private UnityEngine.Camera Cam;
	private bool StateZero;

	public PlayerCamera()
	{
	}

	public virtual void Start()
	{
		Cam = GetComponent<UnityEngine.Camera>();
	}

	public virtual void Update()
	{
		if (StateZero && !(UnityEngine.Vector3.Distance(transform.localPosition, UnityEngine.Vector3.zero) <= 0))
		{
			// Each frame covers a tenth of the remaining distance, so a 1-unit offset moves 0.1,
			// then 0.09; nothing here clears StateZero again.
			transform.localPosition = UnityEngine.Vector3.MoveTowards(transform.localPosition, UnityEngine.Vector3.zero, UnityEngine.Vector3.Distance(transform.localPosition, UnityEngine.Vector3.zero) / 10);
		}
		if (GlobalInterface.CameraViewInt > 0)
		{
			if (!(Cam.fieldOfView <= GlobalInterface.CameraViewField))
			{
				// Closes 1/25 of the gap per frame: 55 heading for 30 becomes 54, then 53.04, so
				// the approach slows as it nears the target.
				Cam.fieldOfView = Cam.fieldOfView - (Cam.fieldOfView - GlobalInterface.CameraViewField) / 25;
			}
			if (!(Cam.fieldOfView >= GlobalInterface.CameraViewField))
			{
				Cam.fieldOfView = Cam.fieldOfView + (GlobalInterface.CameraViewField - Cam.fieldOfView) / 25;
			}
		}
		if (GlobalInterface.CameraViewInt == 0)
		{
			if (!(Cam.fieldOfView >= 55))
			{
				Cam.fieldOfView = Cam.fieldOfView + (55 - Cam.fieldOfView) / 25;
			}
			if (!(Cam.fieldOfView <= 55))
			{
				Cam.fieldOfView = Cam.fieldOfView - (Cam.fieldOfView - 55) / 25;
			}
		}
	}

	public virtual void PositionZero()
	{
		StateZero = true;
	}
}
