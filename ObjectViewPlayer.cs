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
  
  public virtual new void Start()
  {
    // Requires an object tagged Player at start.
    this.Player = GameObject.FindWithTag("Player").transform;
  }
  
  /// <summary>
  /// Requests camera view mode 2 with this field of view each frame while the cursor is over this
  /// object, the player is closer than DistancePlayer and the component is active; nothing here
  /// resets it afterwards.
  /// </summary>
  public virtual new void Update()
  {
    bool yes = true;
    if (this.ActiveComponent == yes && !(UnityEngine.Vector3.Distance(this.Player.position, this.transform.position) >= this.DistancePlayer) && this.Active == yes)
    {
      GlobalInterface.CameraViewInt = 2;
      GlobalInterface.CameraViewField = this.Field;
    }
  }
  
  public virtual new void OnMouseEnter()
  {
    this.Active = true;
  }
  
  public virtual new void OnMouseExit()
  {
    this.Active = false;
  }
  
  public virtual new void ComponentActive(bool Bool)
  {
    this.ActiveComponent = Bool;
  }
  
  public virtual new void Main()
  {
  }
}
