/*
 * Eases the AudioReverbZone's min and max distances toward the "On" targets while the player is
 * inside this object's trigger collider, and toward the "Off" targets otherwise. OnTriggerEnter
 * and OnTriggerExit flip the flag that Update reads.
 */
using UnityEngine;

[System.Serializable]
public class AudioReverbZoneTrigger : MonoBehaviour {

    public float MaxReverbOn;
    public float MinReverbOn;

    public float MaxReverbOff;
    public float MinReverbOff;

    GameObject Player;

    AudioReverbZone ReverbZonka;

    bool Act;

    public void Start()
    {
        Player = GameObject.FindWithTag("Player");
        ReverbZonka = GetComponent<AudioReverbZone>();
    }

    public void Update()
    {
        // Each frame a distance covers 1/15 of the remaining gap, so it approaches the target ever
        // more slowly without reaching it exactly. From 0 toward 30 it goes 2, then about 3.87.
        // The rate is per frame, so a higher frame rate makes the change faster.
        if (Act == true)
        {
            if (ReverbZonka.maxDistance < MaxReverbOn)
                ReverbZonka.maxDistance = ReverbZonka.maxDistance + (MaxReverbOn - ReverbZonka.maxDistance) / 15;

            if (ReverbZonka.minDistance < MinReverbOn)
                ReverbZonka.minDistance = ReverbZonka.minDistance + (MinReverbOn - ReverbZonka.minDistance) / 15;

            if (ReverbZonka.maxDistance > MaxReverbOn)
                ReverbZonka.maxDistance = ReverbZonka.maxDistance - (ReverbZonka.maxDistance - MaxReverbOn) / 15;

            if (ReverbZonka.minDistance > MinReverbOn)
                ReverbZonka.minDistance = ReverbZonka.minDistance - (ReverbZonka.minDistance - MinReverbOn) / 15;
        }

        if(Act == false)
        {
            if (ReverbZonka.maxDistance < MaxReverbOff)
                ReverbZonka.maxDistance = ReverbZonka.maxDistance + (MaxReverbOff - ReverbZonka.maxDistance) / 15;

            if (ReverbZonka.minDistance < MinReverbOff)
                ReverbZonka.minDistance = ReverbZonka.minDistance + (MinReverbOff - ReverbZonka.minDistance) / 15;

            if (ReverbZonka.maxDistance > MaxReverbOff)
                ReverbZonka.maxDistance = ReverbZonka.maxDistance - (ReverbZonka.maxDistance - MaxReverbOff) / 15;

            if (ReverbZonka.minDistance > MinReverbOff)
                ReverbZonka.minDistance = ReverbZonka.minDistance - (ReverbZonka.minDistance - MinReverbOff) / 15;

        }
    }

    /// <summary>
    /// The match is by GameObject, so a collider on a child of the player object does not count.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == Player)
            Act = true;
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject == Player)
            Act = false;
    }

}
