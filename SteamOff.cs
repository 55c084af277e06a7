/*
 * Holds a static SteamActive flag that starts true; Main does nothing.
 */
using System;
using UnityEngine;
[Serializable]

public class SteamOff : MonoBehaviour
{
	[NonSerialized]
	public static bool SteamActive = true;
	public virtual void Main ()
	{
		return;
	}
}
