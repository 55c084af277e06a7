/*
 * Holds static progress counters and flags that belong to the class rather than to any instance,
 * so every script reads the same values; Main is empty.
 */
using System;
using UnityEngine;
[Serializable]

public class ThePrelude_Progress : MonoBehaviour
{
	[NonSerialized]
	public static int ProgressFull;
	[NonSerialized]
	public static int ProgressStory;
	[NonSerialized]
	public static int MainGame;
	/// <summary>
	/// The bool flags start false and the ints start at zero until assigned.
	/// </summary>
	[NonSerialized]
	public static bool Bonus;
	[NonSerialized]
	public static bool MelondStr;
	[NonSerialized]
	public static bool DollisaStr;
	[NonSerialized]
	public static bool PochaStr;
	[NonSerialized]
	public static bool BookStr;
	public virtual void Main ()
	{
	}
}
