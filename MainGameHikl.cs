/*
 * Counts play time each frame and shows it in TimeText as zero-padded minutes and seconds.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MainGameHikl : MonoBehaviour {
	
	public bool Dead;
	public float Energy;
	public int HP;
	public GameObject[] HpObjects;
	
	public Text TimeText;
	
	float Tm;
	int Min;
	int Sec;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		//Time game
		Tm += Time.deltaTime * 1;
		
		if(Tm > 1)
		{
			Tm = 0;
			Sec += 1;
		}
		
		// Carries the sixtieth second into Min, so Sec stays between 0 and 59.
		if(Sec > 59)
		{
			Sec = 0;
			Min += 1;
		}
		
		//Time game >> Text
		if(Min < 10 && Sec < 10)
			TimeText.text = "time 0" + Min + ":0" + Sec;
		
		// Each field is padded on its own, so 5 minutes 7 seconds reads "time 05:07".
		if(Min < 10 && Sec > 9)
			TimeText.text = "time 0" + Min + ":" + Sec;
		
		if(Min > 9 && Sec < 10)
			TimeText.text = "time " + Min + ":0" + Sec;
		
		if(Min > 9 && Sec > 9)
			TimeText.text = "time " + Min + ":" + Sec;
	}
}
