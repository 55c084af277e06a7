/*
 * A NavMeshAgent character walks a scripted story route. FirstMeetInPlayer(step) sets a waypoint,
 * animator flags and the watched step NumStoryl. Update compares NumStoryl with the flat distance
 * to the waypoint, or with an animator bool, and calls the next step when its condition holds.
 * Update never starts steps 0, 3, 6, 20, 23, 25, 27, 50, 52, 54, 56 or 80, so those come from
 * other callers. The agent moves the position, while Move and TurnX rotate the transform.
 */
using RootMotion.FinalIK;
using System;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public class LonaceFirstMeet : MonoBehaviour
{

    public UnityEvent SeePlayer;
    public UnityEvent SeeMain;

    public RuntimeAnimatorController AnimatorStady2;
    public RuntimeAnimatorController AnimatorStady3;


    public GameObject Dolirra;


    [Header("Storyline")]

    public UnityEvent WalkAboutTree;



    /// <summary>
    /// Distance to PointWalk on the XZ plane, so waypoint height is ignored; it is recomputed every
    /// Update and is the arrival test of most story steps.
    /// </summary>
    private float distP;
    private UnityEngine.AI.NavMeshAgent agent;
    private float m_TurnAmount;
    private float m_ForwardAmount;
    private Vector3 m_GroundNormal;
    private Animator Anim;
    private bool EndState;
    private Vector3 PointWalk;
    private bool ActivePatrol;
    /// <summary>
    /// Story step polled by Update; -1, and any value without a check there, makes the character
    /// wait for an outside call.
    /// </summary>
    private int NumStoryl;
    private float speed;

    private float TurnXupd;
    private bool Turn;
    private float TurnSpeed;

    private bool stb;


    public LonaceFirstMeet()
    {
        speed = 1.5F;
        TurnSpeed = 0.08F;

    }

    public virtual void Start()
    {
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        Anim = GetComponent<Animator>();
        agent.updateRotation = false;
        agent.updatePosition = true;

    }

    public virtual void Update()
    {
        if (Turn)
        {
            Quaternion rot = Quaternion.Euler(0, TurnXupd, 0);
            transform.rotation = Quaternion.Lerp(transform.rotation, rot, TurnSpeed);
            // Ends the turn within half a degree of the target, because the repeated lerp only
            // approaches it.
            if (Quaternion.Angle(transform.rotation, rot) < 0.5F) Turn = false;
        }

        this.distP = Vector3.Distance(new Vector3(transform.position.x, 0, transform.position.z), new Vector3(PointWalk.x, 0, PointWalk.z));
        if (ActivePatrol)
        {
            EndState = false;
            // Eases agent speed toward speed by 10% per frame: after EndPatrol zeroes it, the
            // first frames give 0.15, then 0.285.
            agent.speed = Mathf.Lerp(agent.speed, speed, 0.1F);
            agent.SetDestination(new Vector3(PointWalk.x, transform.position.y, PointWalk.z));
            if (agent.remainingDistance > agent.stoppingDistance)
            {
                Move(agent.desiredVelocity);
                Anim.SetBool("Walk", true);
            }
            // Patrol ends only when both the agent's path distance and the flat distance to
            // PointWalk are inside the stopping distance.
            if (agent.remainingDistance < agent.stoppingDistance & distP < agent.stoppingDistance & EndState == false) EndPatrol();
        }
        // Pins an idle agent in place; the enabled check keeps this call off the agent while step
        // 55 has it disabled.
        if (ActivePatrol == false & agent.enabled) agent.SetDestination(transform.position);


        if (NumStoryl == 1 & distP < 2) FirstMeetInPlayer(1);
        if (NumStoryl == 2 & distP < 0.2F) FirstMeetInPlayer(2);

        if (NumStoryl == 3 & distP < 1) FirstMeetInPlayer(4);

        if (NumStoryl == 4 & distP < 0.5F) FirstMeetInPlayer(5);

        if (NumStoryl == 5 & distP < 0.5) FirstMeetInPlayer(7);

        // Step 6 waits for the animator to clear End, which step 7 set, then swaps in the second
        // controller through step 8.
        if (NumStoryl == 6 & Anim.GetBool("End") == false) FirstMeetInPlayer(8);
        if (NumStoryl == 20 & Anim.GetBool("Hand") == false) FirstMeetInPlayer(21);
        if (NumStoryl == 21 & distP < 0.2F) FirstMeetInPlayer(22);


        if (NumStoryl == 22 & distP < 0.1F) FirstMeetInPlayer(24);

        if (NumStoryl == 23 & distP < 0.1F) FirstMeetInPlayer(26);

        if (NumStoryl == 24 & distP < 0.1F) FirstMeetInPlayer(28);


        if (NumStoryl == 25)
        {

            if (Anim.GetBool("End") == false) FirstMeetInPlayer(29);


            // Runs only while step 25 is active, that is until the animator clears End; stb makes
            // step 30 fire once even though the check repeats every frame.
            if (Vector3.Distance(transform.position, Dolirra.transform.position) < 7 & stb == false) { stb = true; FirstMeetInPlayer(30); };
        }

        if (NumStoryl == 50 & distP < 0.2F) FirstMeetInPlayer(51);

        if (NumStoryl == 51 & distP < 0.1F) FirstMeetInPlayer(55);

        if (NumStoryl == 80 & distP < 0.2F) FirstMeetInPlayer(81);

    }

    public virtual void TurnX(int x)
    {
        // Starts the smooth yaw turn in Update toward x degrees around the world Y axis.
        Turn = true; TurnXupd = x;
    }

    public virtual void ReTurnSpeed(int x) => TurnSpeed = x;

    /// <summary>
    /// Turns toward a world-space heading, here the agent's desired velocity; only rotation is
    /// applied, since the agent moves the position.
    /// </summary>
    public virtual void Move(Vector3 move)
    {
        if (move.magnitude > 1F) move.Normalize();
        move = transform.InverseTransformDirection(move);
        move = Vector3.ProjectOnPlane(move, m_GroundNormal);
        // Radians in local space: a move straight to the local right gives Atan2(1, 0) = 1.571,
        // turned as 7.85 degrees this frame; Move(Vector3.zero) gives 0 and no turn.
        m_TurnAmount = Mathf.Atan2(move.x, move.z);
        m_ForwardAmount = move.z;
        transform.Rotate(0, m_TurnAmount * 5, 0);
    }

    public virtual void EndPatrol()
    {
        agent.speed = 0;
        EndState = true;
        ActivePatrol = false;
        Move(Vector3.zero);
        Anim.SetBool("Walk", false);
    }

    /// <summary>
    /// Applies one story step. Starting steps set PointWalk, Walk, ActivePatrol and a NumStoryl
    /// that Update watches; arrival steps call EndPatrol, turn with TurnX and usually set NumStoryl
    /// to -1. Each number matches at most one branch.
    /// </summary>
    public virtual void FirstMeetInPlayer(int Numbr)
    {
        // Target yaws in degrees for TurnX; the int cast drops the fraction, so 47.377 becomes a
        // 47 degree target.
        float RTSt = 47.377F;
        float yawStep7 = 240.924F;
        float yawStep22 = 166.370F;
        float yawSteps24And28 = 137.970F;
        float yawStep51 = 319.836F;
        float yawStep81 = 66.644F;
        float yawStep55 = 135.513F;

        if (Numbr == 0) { ActivePatrol = true; Anim.SetBool("TurnMeet", false); PointWalk = new Vector3(30.327F, 18.2F, 16.929F); NumStoryl = 1; }
        if (Numbr == 1) { SeePlayer.Invoke(); SeeMain.Invoke(); NumStoryl = 2; }
        if (Numbr == 2) { EndPatrol(); NumStoryl = -1; }

        if (Numbr == 3) { ActivePatrol = true; Anim.SetBool("Walk", true); PointWalk = new Vector3(47.22900F, 18.22704F, 18.19800F); NumStoryl = 3; }
        if (Numbr == 4) { PointWalk = new Vector3(47.14200F, 18.21414F, 13.01700F); NumStoryl = 4; }
        if (Numbr == 5) { WalkAboutTree.Invoke(); EndPatrol(); Anim.SetBool("Walk", false); TurnX((int)(RTSt)); NumStoryl = -1; }
        if (Numbr == 6) { ActivePatrol = true; Anim.SetBool("Walk", true); PointWalk = new Vector3(47.53500F, 18.20179F, 45.03100F); NumStoryl = 5; }
        if (Numbr == 7) { EndPatrol(); Anim.SetBool("Walk", false); TurnX((int)(yawStep7)); Anim.SetBool("End", true); NumStoryl = 6; }
        if (Numbr == 8) { Anim.runtimeAnimatorController = AnimatorStady2; NumStoryl = -1; GetComponent<FunctionEvents>().CallEvent(1); }


        if (Numbr == 20) NumStoryl = 20;
        if (Numbr == 21) { NumStoryl = 21; ActivePatrol = true; PointWalk = new Vector3(45.926830F, 18.209250F, 44.746830F); }
        if (Numbr == 22) { EndPatrol(); Anim.SetBool("Walk", false); TurnX((int)(yawStep22)); NumStoryl = -1; }

        if (Numbr == 23) { ActivePatrol = true; Anim.SetBool("Walk", true); PointWalk = new Vector3(2.14F, 18.20179F, 42.07F); NumStoryl = 22; }
        if (Numbr == 24) { EndPatrol(); Anim.SetBool("Walk", false); TurnX((int)(yawSteps24And28)); NumStoryl = -1; }

        if (Numbr == 25) { ActivePatrol = true; Anim.SetBool("Walk", true); PointWalk = new Vector3(12.926F, 18.397F, 35.479F); NumStoryl = 23; }
        if (Numbr == 26) { Anim.SetBool("Take", true); EndPatrol(); NumStoryl = -1; }

        if (Numbr == 27) { ActivePatrol = true; PointWalk = new Vector3(2.14F, 18.20179F, 42.07F); NumStoryl = 24; }
        if (Numbr == 28) { EndPatrol(); Anim.SetBool("Walk", false); Anim.SetBool("End", true); TurnX((int)(yawSteps24And28)); NumStoryl = 25; }

        if (Numbr == 29) { Anim.runtimeAnimatorController = AnimatorStady3; NumStoryl = -1; }
        if (Numbr == 30) GetComponent<FunctionEvents>().CallEvent(1);

        if (Numbr == 50) { ActivePatrol = true; Anim.SetBool("Walk", true); PointWalk = new Vector3(1.26074F, 18.00897F, 42.33899F); NumStoryl = 50; }
        if (Numbr == 51) { EndPatrol(); Anim.SetBool("Walk", false); TurnX((int)(yawStep51)); NumStoryl = -1; }
        if (Numbr == 52) Anim.SetBool("Stay", true);

        if (Numbr == 80) { ActivePatrol = true; Anim.SetBool("Walk", true); PointWalk = new Vector3(0.59500F, 18.03288F, 38.42500F); NumStoryl = 80; }
        if (Numbr == 81) { EndPatrol(); Anim.SetBool("Walk", false); TurnX((int)(yawStep81)); NumStoryl = -1; }

        if (Numbr == 54) { ActivePatrol = true; Anim.SetBool("Walk", true); PointWalk = new Vector3(3.5380F, 18.20179F, 27.5380F); NumStoryl = 51; }
        // Disables the agent for the jump; Update then skips its idle SetDestination until step 56
        // enables it again.
        if (Numbr == 55) { EndPatrol(); Anim.SetBool("Jump", true); TurnX((int)(yawStep55)); agent.enabled = false; TurnX((int)(yawStep55)); NumStoryl = -1; }
        if (Numbr == 56) { ActivePatrol = true; agent.updatePosition = true; agent.updateRotation = false; agent.enabled = true; Anim.SetBool("Walk", true); Anim.SetBool("Jump", false); PointWalk = new Vector3(0, 16.52905F, 3.98F); }
    }
}
