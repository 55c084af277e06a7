using System;
using UnityEngine;
using UnityEngine.SceneManagement;
[Serializable]

public class OnExitScene : MonoBehaviour
{
	public virtual void Awake ()
	{
		// Subscribes on every Awake and never unsubscribes, so the handler stays registered after
		// this object is destroyed.
		SceneManager.sceneUnloaded += scene => this.OnExitLevel();
		return;
	}

	public virtual void OnApplicationQuit ()
	{
		// Logs on quit as well.
		OnExitLevel();
		return;
	}

	public virtual void OnExitLevel ()
	{
		MonoBehaviour.print("The scene was unloaded!");
		return;
	}

	public virtual void Main ()
	{
		return;
	}
}
