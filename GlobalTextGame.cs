/*
 * Declares only a static, non-serialized string array for shared game text.
 */
using UnityEngine;
using System.Security.Cryptography;
public class GlobalTextGame : MonoBehaviour {


	[System.NonSerialized]
	public static string[] TextGame;



}
