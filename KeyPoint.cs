/*
 * Serializable pairing of a time value with a UnityEvent, editable in the Inspector.
 */
using UnityEngine;
using UnityEngine.Events;
using System;

[Serializable]
public class KeyPoint
{
  public float time;
  public UnityEvent _event;
}
