/*
 * Opens _URL with the system handler when _Key is pressed or when Go is called.
 */
using System;
using UnityEngine;

[Serializable]
public class KeyNextURL : MonoBehaviour
{
	public KeyCode _Key;
	public string _URL;

	public virtual void Update ()
	{
		if (Input.GetKeyDown(_Key))
			Application.OpenURL(_URL);
	}

	
	public virtual void Go (  )
	{
		Application.OpenURL(_URL);
	}
}
