/*
 * A clickable flower. When the player is near enough and clicks it, it spawns particles, plays its
 * sound, starts its Active animation and passes its NumberFlower to the shared KoloSound. If that
 * call brings the ordered count to 4, LasrFlowerEvent fires. StopAnimation clears Active and
 * starts a short lockout on clicks, and ActiveCe turns clicking off for good.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using System.Runtime.CompilerServices;
using Random = UnityEngine.Random;
using RootMotion;
using RootMotion.FinalIK;

[Serializable]
public class Kolokolo : MonoBehaviour
{
    public float DistancePlayer;
    public int NumberFlower;
    public KoloSound ScrSound;
    public GameObject ParticleFlower;
    public UnityEvent LasrFlowerEvent;
    private bool ActiveMouse;
    private Transform Player;
    private Animator Anim;
    private int NoActive;
    public Kolokolo() { DistancePlayer = 2.5f; }
    public virtual void Start() {
        Player = GameObject.FindWithTag("Player").transform;
        Anim = this.GetComponent<Animator>();
        ActiveMouse = true;
    }
    public virtual void Update() {
        // NoActive drops by one each frame, so the value 5 set by StopAnimation blocks clicks for
        // five frames.
        if (NoActive > 0) NoActive--;
    }
    public virtual void OnMouseOver() {
        // The distance test is strict, so the player must be closer than DistancePlayer. A click
        // is also ignored while Active is still set from the previous click.
        if (!((Vector3.Distance(Player.position, this.transform.position)) >= DistancePlayer) && NoActive == 0 && ActiveMouse == true) {
            if (Input.GetButtonDown("Left Click") && !(Anim.GetBool("Active"))) {
                Instantiate(ParticleFlower, this.transform.position + new Vector3(0, 0.1f, 0), Quaternion.Euler(-90, 0, 0));
                GetComponent<AudioSource>().Play();
                Anim.SetBool("Active", true);
                ScrSound.Short(NumberFlower);
                // This check runs after Short, so the event fires for the click that completes the
                // fourth step in order. Any later click made while Right is still 4 also fires it.
                if (ScrSound.Right == 4) LasrFlowerEvent.Invoke();
            }
        }
    }
    public virtual void StopAnimation() {
        Anim.SetBool("Active", false);
        NoActive = 5;
    }
    public virtual void DestroyThis() {
        Destroy(this);
    }
    public virtual void ActiveCe() {
        ActiveMouse = false;
    }
    public virtual void Main() {
    }
}
