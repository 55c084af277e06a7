/*
 * Turns smoothly toward the player each frame, keeping only yaw. It drives the animator's Stop
 * flag from distance and from cursor hover.
 */
using System;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class KripClassicSmot : MonoBehaviour {
    public Animator Anim;
    public float _Distance;
    public float _Speed;
    Transform Player;
    public bool MousePlayerView;
    Vector3 relativePos;
    public KripClassicSmot () {
        _Distance = 2.5f;
        _Speed = 0.1f;
    }
    public virtual void Start () {
        Player = GameObject.FindWithTag ("Player").transform;
    }
    public virtual void Update () {
        if (Vector3.Distance (Player.position, transform.position) > _Distance || MousePlayerView == false) Anim.SetBool ("Stop", false);
        // This runs after the line above, so within _Distance/2 (1.25 by default) Stop is always
        // true.
        if (Vector3.Distance (Player.position, transform.position) >= _Distance / 2 == false) Anim.SetBool ("Stop", true);
        relativePos = Player.position - transform.position;
        // A fixed factor of 0.1 covers 10% of the remaining angle each frame, so turn speed
        // depends on frame rate.
        transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.LookRotation (relativePos), _Speed);
        transform.eulerAngles = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y, 0);
        transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, transform.eulerAngles.z);
    }
    public virtual void OnMouseOver () {
        MousePlayerView = true;
        // Between half and full _Distance, Stop stays true only while hovered, because Update no
        // longer clears it then.
        if (Vector3.Distance (Player.position, transform.position) >= _Distance == false) Anim.SetBool ("Stop", true);
    }
    public virtual void OnMouseExit () {
        MousePlayerView = false;
        // Inside half distance, Update sets Stop again on the next frame.
        Anim.SetBool ("Stop", false);
    }
}
