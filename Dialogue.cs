/*
 * Starts a conversation by writing this object's dialogue data, transform and an audio source into
 * the shared GlobalDialogue state, after optionally freezing the player and firing eventStart.
 * DialogAction does nothing while a dialogue is already marked active or the object is inactive;
 * DialogActionForce skips those checks and overwrites whatever is in progress.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityStandardAssets.Characters.FirstPerson;

[Serializable]
public class Dialogue : MonoBehaviour
{
	public bool Active = true;

	public AudioSource ObjectAudio;
	public bool PlayerIdleSpeak;
	public UnityEvent eventStart;
    public HaracterDialogue Dilogue;

	public virtual void DialogAction (  )
	{
		if (GlobalDialogue.Action == false && gameObject.activeInHierarchy == true){
			if (PlayerIdleSpeak == true)
				GlobalInterfaceC.PlayerStopMove = true;

			eventStart.Invoke();
			GlobalDialogue.Action = true;
			GlobalDialogue.DialogueScript = Dilogue;
			GlobalDialogue.ObjectTargetDialogue = transform;

			// Audio falls back from ObjectAudio to an AudioSource on this object, then to null, so
			// GlobalDialogue.AudioObject is reassigned on every call and never keeps the previous
			// speaker's source.
			if (ObjectAudio == null){
				if (GetComponent<AudioSource>() != null)
					GlobalDialogue.AudioObject = GetComponent<AudioSource>();
				else
				GlobalDialogue.AudioObject = null;
			}
			if (ObjectAudio != null)
				GlobalDialogue.AudioObject = ObjectAudio;
		}
	}

	
	public virtual void DialogActionForce (  )
	{
		if (PlayerIdleSpeak == true)
			GlobalInterfaceC.PlayerStopMove = true;
			
		eventStart.Invoke();
		GlobalDialogue.Action = true;
		GlobalDialogue.DialogueScript = Dilogue;
		GlobalDialogue.ObjectTargetDialogue = transform;

		if (ObjectAudio == null){
			if (GetComponent<AudioSource>() != null)
				GlobalDialogue.AudioObject = GetComponent<AudioSource>();
			else
			GlobalDialogue.AudioObject = null;
		}
		if (ObjectAudio != null)
			GlobalDialogue.AudioObject = ObjectAudio;
	}

	public virtual void DestroyThis (  )
	{
		UnityEngine.Object.Destroy(gameObject);
	}
}
