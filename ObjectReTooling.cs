/*
 * Copies three preset vectors onto the PlayerTool found under the object tagged GameController, so
 * PlayerTool's FixedUpdate eases the held tool toward this object's placement; ReTool needs Start
 * to have run first.
 */
using System;

[System.Serializable]
public class ObjectReTooling : UnityEngine.MonoBehaviour
{
	public UnityEngine.Vector3 PositionTool;
	public UnityEngine.Vector3 RotationTool;
	public UnityEngine.Vector3 AxisTool;
	private PlayerTool ScrTool;

	public ObjectReTooling()
	{
	}

	public virtual void Start()
	{
		ScrTool = UnityEngine.GameObject.FindWithTag("GameController").gameObject.transform.Find("PlayerTool").GetComponent<PlayerTool>();
	}

	public virtual void ReTool()
	{
		ScrTool.PositionTool = PositionTool;
		ScrTool.RotationTool = RotationTool;
		ScrTool.AxisTool = AxisTool;
	}
}
