using System;
using UnityEngine;
using UnityEngine.SceneManagement;
[Serializable]

public class OnExitScene : MonoBehaviour
{
	public virtual void Awake ()
	{
		// The handler takes itself off at the unload it reports, so handlers don't pile up.
		SceneManager.sceneUnloaded += Unloaded;
	}

	void Unloaded (Scene scene)
	{
		SceneManager.sceneUnloaded -= Unloaded;
		OnExitLevel();
	}

	public virtual void OnApplicationQuit ()
	{
		// Logs on quit as well.
		OnExitLevel();
	}

	public virtual void OnExitLevel ()
	{
		MonoBehaviour.print("The scene was unloaded!");
	}

	public virtual void Main ()
	{
	}
}
