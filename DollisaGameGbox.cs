/*
 * When clicked while ChooseActive is set, the box writes its NumberBox into
 * DollisaGame.GboxChoose. At GameStady -1 it starts the game instead. Smena, set through GBoxSm,
 * plays a random reset sound once.
 */
using System;
using UnityEngine;


using UnityEngine.Events;

[Serializable]
public class DollisaGameGbox : MonoBehaviour
{
	public DollisaGame ScriptGame;
	public int NumberBox;
	public AudioClip ChangeSound;
	public AudioClip[] ResetSound;
	public bool Smena;
	public UnityEvent StartEvents;
	AudioSource Aud;
	
	public virtual void  Start (){
		Aud = GetComponent<AudioSource>();
	}
	
	
	public virtual void  Update (){
		if(Smena)
		{
			Aud.clip = ResetSound[UnityEngine.Random.Range(0, ResetSound.Length)];
			Aud.Play();
			Smena = false;
		}
	}
	
	
	public virtual void  OnMouseOver (){
		if(Input.GetButtonDown("Left Click"))
		{
			if(ScriptGame.ChooseActive)
			{
				ScriptGame.GboxChoose = NumberBox;
				Aud.clip = ChangeSound;
				Aud.Play();
			}
			if(ScriptGame.GameStady == - 1)
			{
				StartGameDollisa();
			}
		}
	}
	
	
	public virtual void  StartGameDollisa (){
		StartEvents.Invoke();
		ScriptGame.GameStady = 0;
		ScriptGame._Time = 80;
		// _Time 80 starts round one's countdown.
		ScriptGame.BoxAZ = 0.1F;
	}
	public virtual void Main(){}
	
}
