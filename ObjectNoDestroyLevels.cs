/*
 * ObjectDestroy removes its own object when destroy is called, and ObjectNoDestroyLevels keeps its
 * object alive across scene loads.
 */
using UnityEngine;

[System.Serializable]
public class ObjectDestroy : UnityEngine.MonoBehaviour
{
	public virtual void destroy()
	{
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}

[System.Serializable]
public class ObjectNoDestroyLevels : UnityEngine.MonoBehaviour
{
	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
	}

	public virtual void Main()
	{
	}
}
