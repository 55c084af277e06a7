/*
 * Every frame sets the Animator bool named AnimatorBool true while the player is within
 * DistancePlayer and false otherwise, and can also play or stop the attached AudioSource.
 */
using UnityEngine;

[System.Serializable]
public class AnimatorDistanceA : MonoBehaviour {

    public string AnimatorBool;
    public float DistancePlayer;
 
    Animator Anim;
    GameObject Player;

    public void Start()
    {
        Anim = GetComponent<Animator>();
        Player = GameObject.FindWithTag("Player");
    }

    public void Update()
    {
        // Vector2.Distance receives Vector3 positions, which convert to Vector2 and lose z, so
        // only x and y distance counts.
        if (Vector2.Distance(transform.position, Player.transform.position) <= DistancePlayer)
        {
            Anim.SetBool(AnimatorBool, true);
        }

        if (Vector2.Distance(transform.position, Player.transform.position) > DistancePlayer)
        {
            Anim.SetBool(AnimatorBool, false);
        }
    }

    /// <summary>
    /// A value set here lasts only until the next Update overwrites it from the distance test.
    /// </summary>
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
    

}
