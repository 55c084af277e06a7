/*
 * Loads LevelName once active time exceeds _Time seconds. With LoadingScene set, it stores the
 * name in GlobalGame.LevelNameLoading and opens the LevelLoading scene instead.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class TimeLevelNext : MonoBehaviour
{
	public bool Active = true;
  	public bool LoadingScene;
	public string LevelName;
    	public float _Time;
	float realtime;

	public virtual void Update ()
	{
		if (Active == true){
			// Time accumulates only while Active, so turning the component off through
			// ActiveComponent holds the countdown.
			realtime += Time.deltaTime;
			if (realtime > _Time){

				if (LoadingScene == true){
					GlobalGame.LevelNameLoading = LevelName;
					SceneManager.LoadScene("LevelLoading");
				}

				if (LoadingScene == false)
					SceneManager.LoadScene(LevelName);
			}
		}
	}

	
	public virtual void ActiveComponent (  bool Bool )
	{
		Active = Bool;
	}
}
