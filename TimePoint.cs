/*
 * Inspector-editable entry pairing a time with a UnityEvent, plus the _Every and StateActive
 * flags.
 */
using UnityEngine;
using UnityEngine.Events;
using System;

[Serializable]
public class TimePoint
{
  public float _Time;
  public UnityEvent _Event;
  public bool _Every;
  [Header("No value")]
  public bool StateActive;
}
