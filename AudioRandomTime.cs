/*
 * Plays a random clip from AudioRandom at intervals. A timer advances by frame time scaled by a
 * random factor, and once it reaches PeriodSound a clip plays and the timer resets. Pitch and
 * volume can be randomized, and in 3D mode the clip is played as a one-shot near _3DObject instead
 * of through the local source.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class AudioRandomTime : MonoBehaviour {

    public AudioClip[] AudioRandom;

    public bool RandomTimeAudio = true;
    public bool OnlyAfterIsplying;

    public float RandomPlus = 1;

    public float PeriodSound = 30;

    public bool RandomPitch;
    [Range(-3, 3)]
    public float[] MyRandomPitch;
    [Range(-3, 3)]
    public float RandomPitchMin, RandomPitchMax;

    public bool RandomVolume;
    [Range(0, 1)]
    public float RandomVolumeMin, RandomVolumeMax;

    [Header("3D")]
    public bool _3D;
    public Transform _3DObject;
    public float _3DDistanceMin, _3DDistanceMax;

    public float _time;

    AudioSource Aud;

	public void Start () {
        Aud = GetComponent<AudioSource>();
	}

	public void Update () {
	    
        if(RandomTimeAudio == true)
        {
            // Both bounds are floats, so the factor is anywhere from 1 to RandomPlus. With
            // RandomPlus 3 and PeriodSound 30, a sound comes after 10 to 30 real seconds; with
            // RandomPlus 1 it comes every 30 seconds.
            _time += Time.deltaTime * Random.Range(1, RandomPlus);

            if(OnlyAfterIsplying == false && _time >= PeriodSound)
            {
                SoundPlay();
                _time = 0;
            }

            // The timer keeps running during playback, so a new clip starts on the first frame
            // after the current one ends if the period has already passed.
            if(OnlyAfterIsplying == true && Aud.isPlaying == false && _time >= PeriodSound)
            {
                SoundPlay();
                _time = 0;
            }
        }
	}

    public void SoundPlay()
    {
        if(RandomPitch == true)
        {
            // When MyRandomPitch has entries, pitch is picked from that list; otherwise it is
            // taken from the min-max range.
            if (MyRandomPitch.Length == 0)
                Aud.pitch = Random.Range(RandomPitchMin, RandomPitchMax);

            if (MyRandomPitch.Length != 0)
                Aud.pitch = MyRandomPitch[Random.Range(0, MyRandomPitch.Length)];
        }

        if (RandomVolume == true)
            Aud.volume = Random.Range(RandomVolumeMin, RandomVolumeMax);

        // The integer overload excludes the upper bound, so the index is always valid as long as
        // AudioRandom has at least one clip.
        Aud.clip = AudioRandom[Random.Range(0, AudioRandom.Length)];

        if(_3D == false)
            Aud.Play();

        // Each axis offset is the difference of two values in [min, max], so it lies between
        // min-max and max-min; with 2 and 5, that is -3 to 3. PlayClipAtPoint uses its own
        // temporary source, so Aud.isPlaying stays false for OnlyAfterIsplying.
        if(_3D == true)
            AudioSource.PlayClipAtPoint(Aud.clip, _3DObject.position + new Vector3(Random.Range(_3DDistanceMin, _3DDistanceMax), Random.Range(_3DDistanceMin, _3DDistanceMax), Random.Range(_3DDistanceMin, _3DDistanceMax)) - new Vector3 (Random.Range(_3DDistanceMin, _3DDistanceMax), Random.Range(_3DDistanceMin, _3DDistanceMax), Random.Range(_3DDistanceMin, _3DDistanceMax)));
    }

}
