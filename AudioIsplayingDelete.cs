/*
 * Destroys its own GameObject on the first Update in which the AudioSource is not playing,
 * including the very first frame if playback has not started.
 */
using UnityEngine;

[System.Serializable]
public class AudioIsplayingDelete : MonoBehaviour {

    AudioSource au;

    public void Start()
    {
        au = GetComponent<AudioSource>();
    }

    public void Update()
    {
        if(!au.isPlaying)
        {
            Destroy(gameObject);
        }
    }

   
}
