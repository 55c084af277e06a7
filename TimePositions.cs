/*
 * Holds position and rotation arrays; Start moves the object to the world origin, and Update adds
 * one to rm on each frame.
 */
using UnityEngine;
using System;

[Serializable]
public class TimePositions : MonoBehaviour
{
  public Vector3[] PointPosition;
  public Vector3[] PointRotation;
  public float rm;
  
  public virtual void Start()
  {
    this.transform.position = new Vector3(0, 0, 0);
  }
  
  public virtual void Update()
  {
    this.rm += 1;
  }
  
  public virtual void Main()
  {
  }
}
