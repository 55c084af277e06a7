using UnityEngine;

[System.Serializable]
public class StartLevel : MonoBehaviour {
	
	public GameObject[] StartObjectOff;
	public GameObject[] StartObjectOn;
	
	public GameObject[] AwakeObjectOff;
	public GameObject[] AwakeObjectOn;
	
	int i;
	
	// Use this for initialization
	void Awake () {
		
		// Start Object Off
		i = 0;
		while(	i < StartObjectOff.Length	)
		{
			StartObjectOff[i].SetActive(false);
			
			i++;
		}
		
		
		
		// Start Object On
		i = 0;
		while(	i < StartObjectOn.Length	)
		{
			StartObjectOn[i].SetActive(true);
			
			i++;
		}
	}
	
	void Start () {
		
		
		// Awake Object Off
		i = 0;
		while(	i < AwakeObjectOff.Length	)
		{
			AwakeObjectOff[i].SetActive(false);
			
			i++;
		}
		
		
		
		// Awake Object On
		i = 0;
		while(	i < AwakeObjectOn.Length	)
		{
			AwakeObjectOn[i].SetActive(true);
			
			i++;
		}
		
		
		// Removes only this component once the level is set up; the GameObject remains.
		Destroy(this);
	}
}
