/*
 * Eases an AudioSource's volume and pitch, and an optional low-pass filter's cutoff, toward target
 * values on each physics step, each moving by a fraction of the remaining gap. The public methods
 * change those targets or set flags that fade the sound out, stop it, or remove the object or this
 * component. Start caches both components and must run before FixedUpdate; the AudioSource is read
 * there without a null check.
 */
using UnityEngine;

[System.Serializable]
public class AudioFunctionA : MonoBehaviour {

    public bool NoneVolume;

    public float Volume = 1;
    public int SmoothVolume = 2;

    public float Pitch = 1;
    public int SmoothPitch = 2;

    public int Cout = 5000;
    public int SmoothCout = 2;

    public bool ActiveVolumeNull;

    [Space(5)]
    public DestType DestroyType = DestType._Object;

    bool DestroyNoIsPlaying;
    bool DestroySmooth;

    AudioLowPassFilter au;
    AudioSource audi;

    bool DestroyAuObject;

    bool _StopSmooth;

    /// <summary>
    /// Set only when a filter exists, so objects without one skip the cutoff easing.
    /// </summary>
    bool CouBol;

    public void Start()
    {
        if(GetComponent<AudioLowPassFilter>() != null)
        {
            CouBol = true;
            au = GetComponent<AudioLowPassFilter>();
        }
        audi = GetComponent<AudioSource>();

    }

    public void FixedUpdate()
    {
        if(CouBol == true)
        {
            // Moves the cutoff by the floored fraction of the gap, e.g. 1000 toward 5000 with
            // SmoothCout 2 goes 3000, 4000, 4500; once the gap is below SmoothCout the step floors
            // to 0 and the cutoff stays where it is.
            if(au.cutoffFrequency < Cout)
                au.cutoffFrequency = au.cutoffFrequency + Mathf.FloorToInt((Cout - au.cutoffFrequency) / SmoothCout);
        
            if(au.cutoffFrequency > Cout)
                au.cutoffFrequency = au.cutoffFrequency - Mathf.FloorToInt((au.cutoffFrequency - Cout) / SmoothCout);
        }


        // Normal easing pauses while NoneVolume, the zero fade or StopSmooth is active; with
        // SmoothVolume 2 the volume goes 0, 0.5, 0.75 toward 1.
        if (NoneVolume == false && ActiveVolumeNull == false && _StopSmooth == false)
        {
            if (audi.volume < Volume)
                audi.volume = audi.volume + (Volume - audi.volume) / SmoothVolume;

            if (audi.volume > Volume)
                audi.volume = audi.volume - (audi.volume - Volume) / SmoothVolume;
        }

        if(_StopSmooth == true)
        {
            // Halving-style fade with a cutoff at 0.01, since the exponential fade alone never
            // reaches zero.
            audi.volume = audi.volume - audi.volume / SmoothVolume;
            if(audi.volume < 0.01f)
            {
                audi.volume = 0; 
                audi.Stop();
                _StopSmooth = false;
            }
        }

        // Unlike StopSmooth, this fade never stops playback or clears its own flag.
        if (ActiveVolumeNull == true)
        {
            if(audi.volume > 0 )
            {
                audi.volume = audi.volume - audi.volume / SmoothVolume;
            }
        }

        // Pitch eases the same way whatever the volume flags are.
        if (audi.pitch < Pitch)
            audi.pitch = audi.pitch + (Pitch - audi.pitch) / SmoothPitch;

        if (audi.pitch > Pitch)
            audi.pitch = audi.pitch - (audi.pitch - Pitch) / SmoothPitch;

        // The volume target is set below zero by DestroyAudioObject so this check can be met.
        if(audi.volume <= 0 && DestroyAuObject == true)
        {
            DeleteSoundObject();
        }

        if(DestroySmooth == true)
        {
            // Aims slightly below zero so the fade actually reaches 0 and triggers deletion.
            audi.volume = audi.volume - (audi.volume - -0.01f) / SmoothVolume;
        }

        if(DestroyNoIsPlaying == true)
        {
            if(!audi.isPlaying)
            {
                DeleteSoundObject();
            }
        }
    }


    void DeleteSoundObject()
    {
        // DestType values other than these two do nothing; AudioComponent removes only this script
        // and leaves the AudioSource in place.
        switch(DestroyType)
        {
            case DestType._Object:
                Destroy(gameObject);
                break;

            case DestType.AudioComponent:
                Destroy(this);
                break;
        }
    }

    public void SoundPlay(bool Bool)
    {
        if (Bool == false)
            audi.Stop();

        if (Bool == true)
            audi.Play();
    }

    public void NoneActiveVolume(bool Bool)
    {
        NoneVolume = Bool;
    }

    public void VolumeReset(float Vol)
    {
        Volume = Vol;
    }

    public void ActiveVolumeNullBool(bool Bool)
    {
        ActiveVolumeNull = Bool;
    }

    public void SmoothVolumeReset(int Vol)
    {
        SmoothVolume = Vol;
    }

    public void StopSmooth()
    {
        _StopSmooth = true;
    }

    public void DestroyAudioObject()
    {
        Volume = -0.01f;
        DestroyAuObject = true;
    }

    public void DestroyAudioSmooth()
    {
        // NoneVolume is set so the normal easing does not pull the volume back up against the fade
        // below.
        NoneVolume = true;
        DestroySmooth = true;
        DestroyAuObject = true;
    }

    public void DestroyAudioNoIsPlaying()
    {
        // DestroyAuObject is also set, so deletion happens when playback ends or when volume
        // reaches 0, whichever comes first.
        NoneVolume = true;
        DestroyNoIsPlaying = true;
        DestroyAuObject = true;
    }
}
