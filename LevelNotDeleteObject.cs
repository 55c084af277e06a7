/*
 * Calls DontDestroyOnLoad in Awake, so this object survives later scene loads.
 */
using System;


using UnityEngine;


using UnityEngine.SceneManagement;


using UnityStandardAssets.Characters.FirstPerson;


using UnityEngine.UI;





[Serializable]
public class LevelNotDeleteObject : MonoBehaviour
{
	
	
	public virtual void  Awake (){
		DontDestroyOnLoad(transform.gameObject);
	}
	public virtual void Main(){}
	
}
