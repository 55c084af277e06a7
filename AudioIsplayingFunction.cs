/*
 * Destroys its GameObject once AudioObject stops playing, falling back to the local AudioSource
 * when none is assigned. DestroyActive can switch this off.
 */
using UnityEngine;

[System.Serializable]
public class AudioIsplayingFunction : MonoBehaviour {

    /// <summary>
    /// While false the object stays alive after the sound ends; BoolDestroyAfterSound changes it at
    /// run time.
    /// </summary>
    public bool DestroyActive = true;
    public AudioSource AudioObject;

    public void Start()
    {
        if(AudioObject == null)
        {
            AudioObject = GetComponent<AudioSource>();
        }
    }


    public void Update()
    {
        if(DestroyActive == true && !AudioObject.isPlaying)
        {
            Destroy(gameObject);
        }
    }

    public void BoolDestroyAfterSound(bool Bool)
    {
        DestroyActive = Bool;
    }
}
