/*
 * Exposes one UnityEvent that other code or events can fire through EventInvoke.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public class FunctionEventOld : MonoBehaviour
{
	public UnityEvent _event;

	public virtual void EventInvoke (  )
	{
		_event.Invoke();
	}
}
