/*
 * Holds arrays of ClickFunctions and AnimationClickAction references; no methods act on them here.
 */
using System;

[System.Serializable]
public class SaveClick : UnityEngine.MonoBehaviour
{
	public ClickFunctions[] _ClickFunctions;
	public AnimationClickAction[] _ClickAnimation;

	public SaveClick()
	{
	}
}
