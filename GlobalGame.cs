/*
 * Holds static game state and, on Awake, loads the language folder name from PlayerPrefs,
 * defaulting to "English".
 */
using UnityEngine;
using System.Security.Cryptography;
using UnityEngine.Events;
public class GlobalGame : MonoBehaviour {
	[System.NonSerialized]
	public static string LevelNameLoading;

	[System.NonSerialized]
	public static string Language = "English";

public void Awake()
{

Language = PlayerPrefs.GetString("Language" ,"English");
}


}
