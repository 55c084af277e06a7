/*
 * Fires DownFunction after a key or a named input button is pressed, waiting TimeAfter frames
 * first. While a press is pending, further presses are ignored.
 */
using System;
using UnityEngine;

[Serializable]
public class KeyFunction : MonoBehaviour
{
	public bool EnableComponent = true;
	public string ButtonKey;
	public bool UseGetKey;
	public KeyCode GetKey;
	public float TimeAfter;
	bool Active;
	float StartOfTimes;

	public UnityEngine.Events.UnityEvent DownFunction;

	public virtual void Start ()
	{
		// Keeps the configured delay so that every new press restarts the countdown from it.
		StartOfTimes = TimeAfter;
	}

	
	public virtual void Update ()
	{
		if (EnableComponent == true)
		{
			if (ButtonKey != string.Empty && Input.GetButtonDown(ButtonKey) && Active == false){
				Active = true;
				if (StartOfTimes != 0)
					TimeAfter = StartOfTimes;
			}
			if (UseGetKey == true && Input.GetKeyDown(GetKey) && Active == false){
				Active = true;
				if (StartOfTimes != 0)
					TimeAfter = StartOfTimes;
			}

			// Counts down once per Update, so the delay is in frames: with TimeAfter 3, the event
			// fires on the third frame, counting the press frame.
			if (Active == true && TimeAfter > 0)
				TimeAfter -= 1;

			if (TimeAfter <= 0 && Active == true){
				Active = false;
				DownFunction.Invoke();
			}
		}
	}

	public virtual void ActiveComponent (  bool Bool )
	{
		EnableComponent = Bool;
	}
}
