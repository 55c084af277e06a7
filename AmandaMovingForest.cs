/*
 * Chases the object tagged Player across a NavMesh and catches it on contact. The agent moves the
 * body, and Move turns it toward the agent's desired velocity. Within 1.1 units it stops and plays
 * the kill animation. Once per catch it fires AttakaEvent, sets PlayerStopMove and points the
 * player's TargetRotate at HeadMy. Update reads Player, agent and Anim, so Start must run first.
 */
using System;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.AI;
using UnityStandardAssets.Characters.FirstPerson;

[Serializable]
public class AmandaMovingForest : MonoBehaviour {
    public AudioClip[] StepSounds;
    public float SpeedMax;
    public Transform HeadMy;
    public UnityEvent AttakaEvent;
    NavMeshAgent agent;
    private float m_TurnAmount;
    private float m_ForwardAmount;
    private Vector3 m_GroundNormal;
    Transform Player;
    Animator Anim;
    AudioSource AudioS;
    bool PlayerDeadState;
    public virtual void Start () {
        AudioS = GetComponent<AudioSource> ();
        Player = GameObject.FindWithTag ("Player").transform;
        agent = GetComponent<NavMeshAgent> ();
        Anim = GetComponent<Animator> ();
        // The agent keeps moving the position, but Move's own yaw turning sets the facing.
        agent.updateRotation = false;
        agent.updatePosition = true;
    }
    public virtual void Update () {
        // This branch and the next always split the same way: chase when at least 1.1 units away
        // and PlayerDeadState is false, and stand still otherwise.
        if (Vector3.Distance (transform.position, Player.position) < 1.1f == false && PlayerDeadState == false) {
            agent.speed = SpeedMax;
            agent.SetDestination (Player.position);
            Move (agent.desiredVelocity);
            Anim.SetBool ("Walk", true);
        }
        if (Vector3.Distance (transform.position, Player.position) < 1.1f || PlayerDeadState == true) {
            Move (Vector3.zero);
            Anim.SetBool ("Walk", false);
            // Making its own position the destination stops the agent's path.
            agent.SetDestination (transform.position);
        }
        // The expression "not >= 1.1" means closer than 1.1. PlayerDeadState latches, so the event
        // and the player lock run only on the first frame of contact.
        if (Vector3.Distance (transform.position, Player.position) >= 1.1f == false && GlobalInterface.Dead == false) {
            Anim.SetBool ("Walk", false);
            Anim.SetBool ("Kill", true);
            if (PlayerDeadState == false) {
                PlayerDeadState = true;
                AttakaEvent.Invoke ();
                GlobalInterfaceC.PlayerStopMove = true;
                GameObject.FindWithTag ("Player").GetComponent<FirstPersonController> ().TargetRotate = HeadMy;
            }
        }
        // These two assignments zero pitch and roll, so only the yaw is kept.
        transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, transform.eulerAngles.z);
        transform.eulerAngles = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y, 0);
    }
    public virtual void PlayerDeadAttaka () {
        GameObject.FindWithTag ("Player").GetComponent<PlayerLife> ().PlayerDead ();
    }

    /// <summary>
    /// Input longer than 1 is scaled to unit length. The direction is then turned into local space,
    /// and the signed angle atan2(x, z) is applied as a yaw of five times that value. For example,
    /// a target straight to the right gives local (1,0,0), atan2 is about 1.57, and the body turns
    /// about 7.85 degrees this frame. A zero vector gives 0, so there is no turn.
    /// </summary>
    public virtual void Move (Vector3 move) {
        if (move.magnitude > 1) {
            move.Normalize ();
        }
        move = transform.InverseTransformDirection (move);
        move = Vector3.ProjectOnPlane (move, m_GroundNormal);
        m_TurnAmount = Mathf.Atan2 (move.x, move.z);
        m_ForwardAmount = move.z;
        transform.Rotate (0, m_TurnAmount * 5, 0);
    }
    public virtual void DestroyComponent () {
        Destroy (this);
    }
}
