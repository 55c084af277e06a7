/*
 * Makes a scene object pickable as a tool: Start finds the PlayerTool under the
 * GameController-tagged object, and Take disables any box collider, hands this object and its
 * animator controller to PlayerTool, then copies the position, rotation and axis values onto it.
 */
using UnityEngine;
using System;

[Serializable]
public class ObjectTooling : MonoBehaviour
{
  public Vector3 PositionTool;
  public Vector3 RotationTool;
  public Vector3 AxisTool;
  public RuntimeAnimatorController _Animtor;
  private PlayerTool ScrTool;
  
  public virtual void Start()
  {
    this.ScrTool = GameObject.FindWithTag("GameController").gameObject.transform.Find("PlayerTool").GetComponent<PlayerTool>();
  }
  
  public virtual void Take()
  {
    if (this.GetComponent<BoxCollider>() != null)
    {
      this.GetComponent<BoxCollider>().enabled = false;
    }
    this.ScrTool.TakeTool(this.gameObject, this._Animtor);
    this.ScrTool.PositionTool = this.PositionTool;
    this.ScrTool.RotationTool = this.RotationTool;
    this.ScrTool.AxisTool = this.AxisTool;
  }
  
  public virtual void Main()
  {
  }
}
