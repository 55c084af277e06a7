/*
 * Each frame eases the AudioLowPassFilter cutoff toward Cout by 1/Smooth of the remaining gap.
 */
using UnityEngine;

[System.Serializable]
public class CoutLowSmooth : MonoBehaviour {

    public int Cout = 5000;

    public int Smooth;

    AudioLowPassFilter au;

    public void Start()
    {
        au = GetComponent<AudioLowPassFilter>();
    }

    public void Update()
    {
        if(au.cutoffFrequency < Cout)
            au.cutoffFrequency = au.cutoffFrequency + Mathf.FloorToInt((Cout - au.cutoffFrequency) / Smooth);

        if(au.cutoffFrequency > Cout)
            au.cutoffFrequency = au.cutoffFrequency - Mathf.FloorToInt((au.cutoffFrequency - Cout) / Smooth);
    }

}
