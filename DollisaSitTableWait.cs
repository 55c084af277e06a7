/*
 * Two-stage hover interaction, with the stage chosen by Cuptea. In stage one, hovering close for
 * 10 frames sets "Pointer Cuptea", fires CupteaFunction and holds the pose with a countdown.
 * CupteaOk switches to stage two and fires PaperFunction. In stage two, 10 more hover frames set
 * "Paper A". TeaActione ends stage one without firing its event. WaitPlayer clears "Paper A", or
 * if Anim is still null it defers through LoadApper so Start sets "Load".
 */
using System;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class DollisaSitTableWait : MonoBehaviour {
    Transform Player;
    public float DistancePlayer;
    public DollisaSitTableWait () {
        DistancePlayer = 2.5f;
    }
    public int _Time;
    public UnityEvent CupteaFunction;
    public UnityEvent PaperFunction;

    public bool Cuptea;
    bool Active;
    bool End;
    Animator Anim;
    bool LoadApper;
    public virtual void Start () {
        Player = GameObject.FindWithTag ("Player").transform;
        Anim = GetComponent<Animator> ();
        if (LoadApper == true) Anim.SetBool ("Load", true);
    }
    public virtual void OnMouseEnter () {
        Active = true;
    }
    public virtual void OnMouseExit () {
        Active = false;
        // Below the threshold of 10, leaving resets progress.
        if (_Time < 10) _Time = 0;
    }
    public virtual void Update () {
        if (Cuptea == false) {
            if (Active == true && Vector3.Distance (Player.position, transform.position) >= DistancePlayer / 7 == false && End == false) {
                _Time++;
            }
            if (_Time == 10 && End == false) {
                // Jumping to 300 makes a hold. After the cursor leaves, 299 frames of decrement
                // reach 1 and clear the pointer, unless the distance check below clears it sooner.
                _Time = 300;
                End = true;
                Anim.SetBool ("Pointer Cuptea", true);
                CupteaFunction.Invoke ();
            }
            if (Active == false) {
                if (_Time > 0) _Time--;
                if (_Time == 1) Anim.SetBool ("Pointer Cuptea", false);
            }
            // Once triggered, a player farther than DistancePlayer/5 (0.5 by default) cancels the
            // pose at once.
            if (End == true && Vector3.Distance (Player.position, transform.position) <= DistancePlayer / 5 == false) {
                Anim.SetBool ("Pointer Cuptea", false);
                _Time = 0;
            }
        }
        if (Cuptea == true) {
            // End was reset by CupteaOk, so "Paper A" is set once, when the count passes 10. The
            // count is capped at 50.
            if (Active == true && Vector3.Distance (Player.position, transform.position) >= DistancePlayer / 7 == false && _Time < 50) {
                _Time++;
            }
            if (_Time == 10 && End == false) {
                End = true;
                Anim.SetBool ("Paper A", true);
            }
        }
    }
    public virtual void CupteaOk () {
        Cuptea = true;
        _Time = 0;
        // The null check lets this run before Start has fetched the Animator.
        if (Anim != null) Anim.SetBool ("Pointer Cuptea", false);
        End = false;
        PaperFunction.Invoke ();
    }
    public virtual void TeaActione () {
        Anim.SetBool ("Pointer Cuptea", false);
        _Time = 0;
        End = true;
    }
    public virtual void WaitPlayer () {
        if (Anim != null) Anim.SetBool ("Paper A", false);
        else LoadApper = true;
    }
}
