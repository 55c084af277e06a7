/*
 * Fires one of several UnityEvents by index. It can also hand its array to another FunctionEvents;
 * that array is shared by reference, not copied.
 */
using System;
using UnityEngine;

[Serializable]
public class FunctionEvents : MonoBehaviour
{
	[HeaderAttribute("CallEvent [number]")]
	public UnityEngine.Events.UnityEvent[] events;

	
	public virtual void CallEvent ( int Num )
	{
		events[Num].Invoke();
	}

	
	public virtual void SetAnotherEvents ( FunctionEvents obj )
	{
		obj.events = events;
	}

	
	public virtual void SetAnotherEventsDesthis ( FunctionEvents obj )
	{
		obj.events = events;
		UnityEngine.Object.Destroy(this);
	}	
}
