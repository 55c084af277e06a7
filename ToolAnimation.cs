/*
 * Invokes the UnityEvent at index x of EventsAnimation, so a single integer argument picks among
 * several events.
 */
using System;

[System.Serializable]
public class ToolAnimation : UnityEngine.MonoBehaviour
{
	public UnityEngine.Events.UnityEvent[] EventsAnimation;

	public ToolAnimation()
	{
	}

	public virtual void Eventx(int x)
	{
		EventsAnimation[x].Invoke();
	}
}
