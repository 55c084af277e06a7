/*
 * Each frame copies the world position of ObjectTransform onto this object, leaving rotation
 * unchanged.
 */
using UnityEngine;
using System;

[Serializable]
public class ObjectTransformObject : MonoBehaviour
{
  public Transform ObjectTransform;
  
  public virtual void Update()
  {
    this.transform.position = this.ObjectTransform.position;
  }
  
  public virtual void Main()
  {
  }
}
