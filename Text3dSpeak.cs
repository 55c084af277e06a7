/*
 * Plays a chain of floating text lines. NextSpeak spawns the TextSpeak prefab under PlaceText with
 * the next Speak entry's text and sound, and a coroutine calls it again after that entry's time.
 * Once the last entry has been shown, the following call destroys this object.
 */
using System;
using UnityEngine;
using System.Collections;
using System.IO;

[Serializable]
public class Text3dSpeak : MonoBehaviour
{
		public AudioSource _Audio;
		public Transform PlaceText;
		public string TextFile;
		public UnityEngine.Events.UnityEvent EventOnStart;
		
		public SpeakPoint[] Speak;
		public Vector3 AddPos;
		
		int NumI;
		Text3DAlpha ObjectText;
		bool DestroyNext;

		public virtual void NextSpeak (  )
		{
				if (DestroyNext == true)
					UnityEngine.Object.Destroy(gameObject);
					
				if (DestroyNext == false){
					var newspeak = UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("Interface/TextSpeak", typeof(GameObject)));
					newspeak.transform.SetParent(PlaceText);
					newspeak.transform.localPosition = Vector3.zero + AddPos;
					
					ObjectText = newspeak.GetComponent<Text3DAlpha>();
					// TextNum is 1-based, and the episode file is read again for each line.
					ObjectText.Create(Speak[NumI]._Time , File.ReadAllLines("Data/Languages/" + GlobalGame.Language + "/Episodes/" + TextFile + ".txt")[Speak[NumI].TextNum - 1]);
		
					if (Speak[NumI]._Sound != null){
						_Audio.clip = Speak[NumI]._Sound;
						_Audio.Play();
					}
					
					StartCoroutine(TimeGo(Speak[NumI]._Time , NumI));
					
					NumI += 1;
		
					if (NumI == Speak.Length)
						DestroyNext = true;
				}
		}
		
		public virtual IEnumerator TimeGo ( float tm ,  int ni  )
		{
			// After the wait, the entry's exit event runs before the next line is spawned.
			yield return new WaitForSeconds(tm);
				Speak[ni].EventOnExit.Invoke();
				NextSpeak();
		}
		
		public virtual void ActionSpeak (  )
		{
			EventOnStart.Invoke();
			NextSpeak();
		}
}
