// Stand-in for the Unity engine's UnityEngine.Events, which can't be had here: a UnityEvent holds
// the calls a scene wires to it (here added with AddListener) and Invoke makes them in order.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	[Serializable]
	public abstract class UnityEventBase
	{
		internal List<Delegate> calls = new List<Delegate>();

		// A copy for Instantiate: calls on objects inside the copied hierarchy go to their copies.
		internal UnityEventBase Copy(Dictionary<object, object> map)
		{
			UnityEventBase copy = (UnityEventBase)MemberwiseClone();
			copy.calls = new List<Delegate>();
			foreach (Delegate d in calls)
				copy.calls.Add(d.Target != null && map.TryGetValue(d.Target, out object t) ? Delegate.CreateDelegate(d.GetType(), t, d.Method) : d);
			return copy;
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { calls.Add(call); }

		public void Invoke()
		{
			foreach (Delegate d in calls.ToArray()) ((UnityAction)d)();
		}
	}
}
