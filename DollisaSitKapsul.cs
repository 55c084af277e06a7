/*
 * Hover-and-hold trigger. While the cursor is over the object and the player is closer than
 * DistancePlayer/7 (about 0.36 at the default 2.5), _Time rises one per frame. At exactly 20 it
 * sets Pointer and fires ActiveFunction once. After that, moving beyond DistancePlayer/5 clears
 * Pointer, and moving beyond DistancePlayer destroys the object.
 */
using System;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class DollisaSitKapsul : MonoBehaviour {
    Transform Player;
    public float DistancePlayer;
    public DollisaSitKapsul () {
        DistancePlayer = 2.5f;
    }
    public int _Time;
    public UnityEvent ActiveFunction;
    bool Active;
    bool End;
    Animator Anim;
    public virtual void Start () {
        Player = GameObject.FindWithTag ("Player").transform;
        Anim = GetComponent<Animator> ();
    }
    public virtual void OnMouseEnter () {
        Active = true;
    }
    public virtual void OnMouseExit () {
        Active = false;
        // Leaving before the trigger throws away partial progress.
        if (_Time < 20) _Time = 0;
    }
    public virtual void Update () {
        // Counting stops at 150, so the value stays bounded.
        if (Active == true && Vector3.Distance (Player.position, transform.position) >= DistancePlayer / 7 == false && _Time < 150) {
            _Time++;
        }
        if (_Time == 20 && End == false) {
            End = true;
            Anim.SetBool ("Pointer", true);
            ActiveFunction.Invoke ();
        }
        if (Active == false) {
            // Before the trigger the count falls back to zero. After it, the count keeps falling
            // below zero, so Pointer clears once it reaches -150.
            if (_Time > 0 && End == false) _Time--;
            if (End == true) _Time--;
            if (_Time == -150) Anim.SetBool ("Pointer", false);
        }
        if (End == true) {
            if (Vector3.Distance (Player.position, transform.position) <= DistancePlayer / 5 == false) {
                Anim.SetBool ("Pointer", false);
                _Time = 0;
            }
            if (Vector3.Distance (Player.position, transform.position) <= DistancePlayer == false) {
                Destroy (gameObject);
            }
        }
    }
}
