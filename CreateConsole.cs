/*
 * Creates the console prefab on Awake only when no object tagged "Console" is found, which avoids
 * a second copy.
 */
using UnityEngine;

[System.Serializable]
public class CreateConsole : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject ConsolePrefab;

	public virtual void Awake()
	{
		if (UnityEngine.GameObject.FindWithTag("Console") == null)
		{
			UnityEngine.Object.Instantiate(ConsolePrefab);
		}
	}

	public virtual void Main()
	{
	}
}
