/*
 * Serializable data for one dialogue: a speaker, a list of lines read by number from text files,
 * each with timing, speed, optional speaker overrides and answer choices.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
[System.Serializable]
public class HaracterDialogue
{
	public int Name;
	public Sprite Partreit;
	public AudioClip SoundSpeak;
	public string FileText;
	public DialogueText[]Dialogue;
	public UnityEvent EventEnd;
};
[System.Serializable]
public class DialogueText
{
	/// <summary>
	/// One-based line index into the episode file named by FileText.
	/// </summary>
	public int TextLine;
	public float TimeSpeak;
	[Range(1,10)]
	public int Speed = 4;
	public AudioClip ClipSound;
	[Header("Other Reset")] 
	public int NameReset;
	public Sprite PartreitReset;
	public UnityEvent EventNext;
	public AnswerDialogue[] UseAnswer;
};
[System.Serializable]
public class AnswerDialogue
{
	public string AnswerFile;
	public int AnswerNumber;
	public UnityEvent AnswerEvent;
};
