/*
 * Switches the camera view while the cursor is over this object and the player is close to it.
 * Update writes view mode 2 and Field into GlobalInterface when ActiveComponent is on, the
 * Player-tagged object is nearer than DistancePlayer, and the mouse is inside.
 */
using UnityEngine;
using System;

[Serializable]
public class ObjectViewPlayer : MonoBehaviour
{
  public bool ActiveComponent;
  public float Field;
  public float DistancePlayer;
  private bool Active;
  private Transform Player;
  
  public ObjectViewPlayer()
  {
    this.ActiveComponent = true;
    this.Field = 45;
    this.DistancePlayer = 2.5f;
  }
  
  public virtual void Start()
  {
    this.Player = GameObject.FindWithTag("Player").transform;
  }
  
  public virtual void Update()
  {
    if (this.ActiveComponent && !(UnityEngine.Vector3.Distance(this.Player.position, this.transform.position) >= this.DistancePlayer) && this.Active)
    {
      GlobalInterface.CameraViewInt = 2;
      GlobalInterface.CameraViewField = this.Field;
    }
  }
  
  /// <summary>
  /// Unity only sends the mouse enter and exit events when this object has a collider, so Active
  /// depends on one.
  /// </summary>
  public virtual void OnMouseEnter()
  {
    this.Active = true;
  }
  
  public virtual void OnMouseExit()
  {
    this.Active = false;
  }
  
  public virtual void ComponentActive(bool Bool)
  {
    this.ActiveComponent = Bool;
  }
  
  public virtual void Main()
  {
  }
}
