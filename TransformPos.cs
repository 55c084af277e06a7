/*
 * Serializable pair of position and rotation vectors for Inspector editing.
 */
using UnityEngine;
using System;

[Serializable]
public class TransformPos
{
  public Vector3 _Position;
  public Vector3 _Rotation;
}
