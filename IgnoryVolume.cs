/*
 * In Awake the AudioSource is made to ignore the listener volume and, when VolumeByGlobal is set,
 * takes its volume from the saved "Volume" preference, which defaults to 1.
 */
using UnityEngine;

[System.Serializable]
public class IgnoryVolume : MonoBehaviour {

    public bool VolumeByGlobal;

    public void Awake()
    {
        if(VolumeByGlobal == true)
            GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("Volume", 1f);

        GetComponent<AudioSource>().ignoreListenerVolume = true;
    }
}
