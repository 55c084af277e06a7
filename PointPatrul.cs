using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Serializable patrol-stop data: a 2D point, an event and a stay time.
/// </summary>
[Serializable]
public class PointPatrul
{
	public Vector2 Point;
	public UnityEvent FunctionAfterPoint;
	public float StayTime;
	public PointPatrul()
	{
	}
}
