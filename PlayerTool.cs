/*
 * Each physics step, moves a tool holder after the object tagged MainCamera and eases the held
 * tool into a configured local pose. TakeTool parents an object under ToolTransform and may swap
 * its Animator controller. Drop only clears the reference, so the pose easing stops. Stop, set
 * through StopMove, freezes all following.
 */
using System;

[System.Serializable]
public class PlayerTool : UnityEngine.MonoBehaviour
{
	public UnityEngine.Vector3 PositionTool;
	public UnityEngine.Vector3 RotationTool;
	public UnityEngine.GameObject ToolTransform;
	public UnityEngine.Vector3 AxisTool;
	public bool Stop;
	private UnityEngine.Animator AnimTool;
	private UnityEngine.Transform _ToolObject;
	private UnityEngine.Transform PlayerHead;

	public PlayerTool()
	{
	}

	public virtual void Start()
	{
		AnimTool = ToolTransform.GetComponent<UnityEngine.Animator>();
		this.PlayerHead = UnityEngine.GameObject.FindWithTag("MainCamera").transform;
	}

	public virtual void FixedUpdate()
	{
		if (!Stop)
		{
			// PositionTool is an offset in the camera's own axes (x right, y up, z forward), and
			// each step covers 40% of the remaining gap.
			transform.position = UnityEngine.Vector3.Lerp(transform.position, this.PlayerHead.position + this.PlayerHead.forward * PositionTool.z + this.PlayerHead.right * PositionTool.x + this.PlayerHead.up * PositionTool.y, 0.4f);
			UnityEngine.Quaternion angle = this.PlayerHead.rotation;
			transform.rotation = UnityEngine.Quaternion.Lerp(transform.rotation, angle, 0.1f);
			if (_ToolObject != null)
			{
				// AxisTool and RotationTool are read on every step, so new values written by
				// ObjectReTooling take effect smoothly.
				_ToolObject.localPosition = UnityEngine.Vector3.Lerp(_ToolObject.localPosition, UnityEngine.Vector3.zero + AxisTool, 0.15f);
				angle = UnityEngine.Quaternion.Euler(RotationTool.x, RotationTool.y, RotationTool.z);
				_ToolObject.localRotation = UnityEngine.Quaternion.Lerp(_ToolObject.localRotation, angle, 0.1f);
			}
		}
	}

	public virtual void TakeTool(UnityEngine.GameObject obj, UnityEngine.RuntimeAnimatorController anim)
	{
		obj.transform.SetParent(ToolTransform.transform);
		_ToolObject = obj.transform;
		if (anim != null)
		{
			AnimTool.runtimeAnimatorController = anim;
		}
	}

	public virtual void StopMove(bool x)
	{
		Stop = x;
	}

	public virtual void Drop()
	{
		_ToolObject = null;
	}
}
