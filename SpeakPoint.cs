/*
 * Serializable data entry holding a text number, a time, a sound clip and an exit event.
 */
using UnityEngine;

[System.Serializable]
public class SpeakPoint
{
	public int TextNum;
	public float _Time;
	public AudioClip _Sound;
	public UnityEngine.Events.UnityEvent EventOnExit;
}
