/*
 * Small public methods for wiring from UnityEvents or animation events: they set bools on the
 * Animator cached in Awake, play or stop the attached AudioSource, and invoke stored UnityEvents.
 * ActiVoke, toggled by OnOffVoke, gates both invoking methods.
 */
using UnityEngine;

[System.Serializable]
public class AnimatorContA : MonoBehaviour {


    public bool ActiVoke = true;
    public string AnimatorBool;

    public UnityEngine.Events.UnityEvent VokeOther;
    public UnityEngine.Events.UnityEvent[] OtherVokes;

    Animator Anim;

    public void Awake()
    {
        Anim = GetComponent<Animator>();
    }

    /// <summary>
    /// VokeNumber must be a valid index into OtherVokes; otherwise an IndexOutOfRangeException is
    /// thrown, but only when ActiVoke is true.
    /// </summary>
    public void VokesVoke(int VokeNumber)
    {
        if(ActiVoke == true)
            OtherVokes[VokeNumber].Invoke();
    }

    public void BoolAnimator(bool Active)
    {
        Anim.SetBool(AnimatorBool, Active);
    }

    public void AudioStop()
    {
        GetComponent<AudioSource>().Stop();
    }

    public void AudioPlay()
    {
        GetComponent<AudioSource>().Play();
    }

    public void ActivateInvoke()
    {
        if(ActiVoke == true)
            VokeOther.Invoke();
    }

    public void OnOffVoke(bool OkVoke)
    {
        ActiVoke = OkVoke;
    }

    public void BoolAnimatorOff(string BoolAnimName)
    {
        Anim.SetBool(BoolAnimName, false);
    }

    public void BoolAnimatorOn(string BoolAnimName)
    {
        Anim.SetBool(BoolAnimName, true);
    }
    
}
