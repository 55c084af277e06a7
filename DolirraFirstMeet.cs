/*
 * Drives one character through a scripted scene as a numbered state machine. FirstMeetInPlayer
 * applies a step (animator flags, a NavMesh waypoint, a turn, events) and sets NumStoryl. Update
 * checks that stage each frame and calls the next step once the character is close enough to
 * PointWalk or an animator flag clears. The NavMeshAgent moves the character, while Move and the
 * Turn lerp set its facing, and EndPatrol is the shared stop at a waypoint. Stages of -1, or with
 * no Update branch, wait for a direct call to FirstMeetInPlayer, and FixedUpdate runs a separate
 * counter that fires GoodBy.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.AI;

[Serializable]
public class DolirraFirstMeet : MonoBehaviour
{
	public UnityEvent SeePlayer;

	public UnityEvent SeeMain;

	public UnityEvent SeeLonace;

	public RuntimeAnimatorController AnimatorStady2;

	public RuntimeAnimatorController AnimatorStady3;

	[Header("Storyline")]
	public UnityEvent FirstDialogue;

	public UnityEvent WhenWalkInMeetPlayer;

	public UnityEvent WhenSitLonace;

	public UnityEvent GoodBy;

	/// <summary>
	/// Flat (XZ) distance from the character to PointWalk, refreshed every Update and compared with
	/// each stage's arrival threshold.
	/// </summary>
	private float distP;

	private NavMeshAgent agent;

	private float m_ForwardAmount;

	private Vector3 m_GroundNormal;

	private Animator Anim;

	/// <summary>
	/// Set by EndPatrol so the arrival check calls it only once per walk; cleared again on every
	/// patrol frame.
	/// </summary>
	private bool EndState;

	private Vector3 PointWalk;

	private bool ActivePatrol;

	/// <summary>
	/// Stage read by Update; -1 matches no branch, so the character idles until FirstMeetInPlayer
	/// is called directly.
	/// </summary>
	private int NumStoryl;

	private float speed;

	private float TurnXupd;

	private bool Turn;

	private float TurnSpeed;

	private bool ReverseRotationMove;

	/// <summary>
	/// Fixed-step counter: 0 means idle, step 54 sets it to 1, and FixedUpdate counts it up to 50.
	/// </summary>
	private int tmgg;

	private bool FastPos;

	private float _FastRot;

	private bool FastRot;

	private Vector3 _FastPos;

	public DolirraFirstMeet()
	{
		speed = 1.5f;
		TurnSpeed = 0.08f;
	}

	public virtual void Start()
	{
		agent = GetComponent<NavMeshAgent>();
		Anim = GetComponent<Animator>();
		// Facing is left to Move and the Turn lerp, while the agent still moves the transform.
		agent.updateRotation = false;
		agent.updatePosition = true;
	}

	public virtual void Update()
	{
		if (Turn)
		{
			// Each frame covers TurnSpeed (0.08 by default) of the remaining angle, so the turn
			// eases out and ends once within 0.5 degrees.
			Quaternion targetRotation = Quaternion.Euler(0, TurnXupd, 0);
			transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, TurnSpeed);
			if (Quaternion.Angle(transform.rotation, targetRotation) >= 0.5f)
			{
			}
			else
			{
				Turn = false;
			}
		}
		// Y is zeroed on both points so waypoint heights don't affect the arrival test.
		distP = Vector3.Distance((new Vector3(transform.position.x, 0, transform.position.z)), (new Vector3(PointWalk.x, 0, PointWalk.z)));
		if (ActivePatrol)
		{
			EndState = false;
			// Eases agent speed 5% per frame toward speed, e.g. from 0 after EndPatrol to 0.075,
			// then about 0.146 for a speed of 1.5.
			agent.speed = Mathf.Lerp(agent.speed, speed, 0.05f);
			agent.SetDestination((new Vector3(PointWalk.x, transform.position.y, PointWalk.z)));
			if (agent.remainingDistance <= agent.stoppingDistance)
			{
			}
			else
			{
				Move(agent.desiredVelocity);
				Anim.SetBool("Walk", true);
			}
			// Arrival needs both the path distance and the flat distance under stoppingDistance;
			// EndState keeps EndPatrol from repeating.
			if (agent.remainingDistance >= agent.stoppingDistance)
			{
			}
			else if (distP >= agent.stoppingDistance)
			{
			}
			else
			{
				if (!(EndState))
				{
					EndPatrol();
				}
			}
		}
		// With no patrol, the destination is pinned to the current position so the agent holds
		// still; skipped while step 55 has the agent disabled.
		if (!(ActivePatrol) && agent.enabled)
		{
			agent.SetDestination(transform.position);
		}
		// Each stage below fires its next step once: that step changes NumStoryl, so the branch no
		// longer matches on the next frame.
		if ((NumStoryl == 1))
		{
			if (distP >= 3)
			{
			}
			else
			{
				WhenWalkInMeetPlayer.Invoke();
				FirstMeetInPlayer(1);
			}
		}
		if ((NumStoryl == 2))
		{
			if (distP >= 0.5f)
			{
			}
			else
			{
				FirstMeetInPlayer(2);
			}
		}
		if ((NumStoryl == 4))
		{
			if (distP >= 0.5f)
			{
			}
			else
			{
				FirstMeetInPlayer(5);
			}
		}
		if ((NumStoryl == 6))
		{
			if (distP >= 1)
			{
			}
			else
			{
				FirstMeetInPlayer(7);
			}
		}
		if ((NumStoryl == 7))
		{
			if (distP >= 1)
			{
			}
			else
			{
				FirstMeetInPlayer(8);
			}
		}
		if ((NumStoryl == 8))
		{
			if (distP >= 0.2f)
			{
			}
			else
			{
				FirstMeetInPlayer(9);
			}
		}
		if ((NumStoryl == 9))
		{
			if (distP >= 0.1f)
			{
			}
			else
			{
				FirstMeetInPlayer(11);
			}
		}
		if ((NumStoryl == 10))
		{
			if (distP >= 0.1f)
			{
			}
			else
			{
				FirstMeetInPlayer(14);
			}
		}
		if ((NumStoryl == 11))
		{
			// Stages 11, 13, 21 and 23 wait for an animator bool to be cleared instead of for
			// distance.
			if (Anim.GetBool("Remove"))
			{
			}
			else
			{
				FirstMeetInPlayer(16);
			}
		}
		if ((NumStoryl == 12))
		{
			if (distP >= 0.1f)
			{
			}
			else
			{
				FirstMeetInPlayer(17);
			}
		}
		if ((NumStoryl == 13))
		{
			if (Anim.GetBool("End"))
			{
			}
			else
			{
				FirstMeetInPlayer(18);
			}
		}
		if ((NumStoryl == 20))
		{
			if (distP >= 0.1f)
			{
			}
			else
			{
				FirstMeetInPlayer(21);
			}
		}
		if ((NumStoryl == 21))
		{
			if (Anim.GetBool("Kill"))
			{
			}
			else
			{
				FirstMeetInPlayer(24);
			}
		}
		if ((NumStoryl == 22))
		{
			if (distP >= 0.1f)
			{
			}
			else
			{
				FirstMeetInPlayer(25);
			}
		}
		if ((NumStoryl == 23))
		{
			if (Anim.GetBool("End"))
			{
			}
			else
			{
				FirstMeetInPlayer(27);
			}
		}
		if ((NumStoryl == 50))
		{
			if (distP >= 0.1f)
			{
			}
			else
			{
				FirstMeetInPlayer(51);
			}
		}
		if ((NumStoryl == 51))
		{
			if (distP >= 0.1f)
			{
			}
			else
			{
				FirstMeetInPlayer(55);
			}
		}
	}

	public virtual void FixedUpdate()
	{
		// Counts only once started; at 50 it resets to 0 and invokes GoodBy, after 49 fixed steps.
		if (tmgg > 0)
		{
			tmgg++;
		}
		if ((tmgg == 50))
		{
			tmgg = 0;
			GoodBy.Invoke();
		}
	}

	public virtual void Move(Vector3 move)
	{
		// Longer inputs are normalized, e.g. (3,0,4) becomes (0.6,0,0.8); shorter ones keep their
		// length.
		if (move.magnitude <= 1f)
		{
		}
		else
		{
			move.Normalize();
		}
		// Local space makes z the forward part and x the sideways part.
		move = transform.InverseTransformDirection(move);
		move = Vector3.ProjectOnPlane(move, m_GroundNormal);
		m_ForwardAmount = move.z;
		if (!(ReverseRotationMove))
		{
			// Atan2 gives the heading error in radians, scaled by 8 and applied as degrees; a
			// local (1,0,1) turns about 6.3 degrees this frame.
			transform.Rotate(0, Mathf.Atan2(move.x, move.z) * 8, 0);
		}
		else
		{
			// Backward walking: lerps 10% per call toward a yaw built from the move vector plus a
			// fixed 120 degree offset.
			Quaternion _rot = Quaternion.LookRotation(-(move - transform.position));
			_rot.eulerAngles = new Vector3(0, _rot.eulerAngles.y + 120, 0);
			transform.rotation = Quaternion.Lerp(transform.rotation, _rot, 0.1f);
		}
	}

	public virtual void EndPatrol()
	{
		// With speed at zero, the next walk accelerates from rest through the lerp in Update.
		agent.speed = 0;
		EndState = true;
		ActivePatrol = false;
		Move(Vector3.zero);
		Anim.SetBool("Walk", false);
	}

	public virtual void TurnX(int x)
	{
		Turn = true;
		TurnXupd = x;
	}

	public virtual void TurnOnTransform(Transform x)
	{
		// Only the yaw of the look direction is kept, so the character turns level toward the
		// target.
		Vector3 direction = x.position - transform.position;
		Quaternion rotation = Quaternion.LookRotation(direction);
		Turn = true;
		TurnXupd = rotation.eulerAngles.y;
	}

	public virtual void ReTurnSpeed(int x)
	{
		// The value is the Lerp factor; Quaternion.Lerp clamps it, so 1 or more finishes the turn
		// in one frame and 0 holds the current rotation.
		TurnSpeed = x;
	}

	public virtual void FirstMeetInPlayer(int Numbr)
	{
		// Target yaws in degrees; TurnX takes an int, so 215.5 is passed as 215.
		float yawStep9 = 215.5f;
		float yawStep12 = -126.494f;
		float yawStep14 = 304.096f;
		float yawStep17 = -79.591f;
		float yawStep22 = 41.64f;
		float yawStep25 = 91.13801f;
		float yawStep51 = -64.274f;
		float yawStep52 = 10.541f;
		float yawStep55 = 171.523f;
		// Numbr matches at most one branch; steps with no NumStoryl assignment leave the current
		// stage unchanged.
		if ((Numbr == 0))
		{
			// A walk starts by setting ActivePatrol and PointWalk; Update then drives the agent
			// and runs the stage's arrival check.
			ActivePatrol = true;
			PointWalk = new Vector3(29.579f, 18.21914f, 17.282f);
			NumStoryl = 1;
		}
		if ((Numbr == 1))
		{
			SeeMain.Invoke();
			NumStoryl = 2;
		}
		if ((Numbr == 2))
		{
			EndPatrol();
			FirstDialogue.Invoke();
			NumStoryl = 3;
		}
		if ((Numbr == 3))
		{
			SeeLonace.Invoke();
		}
		if ((Numbr == 4))
		{
			ActivePatrol = true;
			PointWalk = new Vector3(32.185f, 18.22766f, 18.308f);
			NumStoryl = 4;
		}
		if ((Numbr == 5))
		{
			EndPatrol();
			WhenSitLonace.Invoke();
			Anim.SetBool("Sit", true);
			TurnX(162);
			NumStoryl = 5;
		}
		if ((Numbr == 6))
		{
			Anim.SetBool("Run", true);
			speed = 1.5f;
			ActivePatrol = true;
			PointWalk = new Vector3(33.49f, 18.21414f, 20.41f);
			NumStoryl = 6;
		}
		if ((Numbr == 7))
		{
			PointWalk = new Vector3(47.19f, 18.22895f, 17.86f);
			NumStoryl = 7;
		}
		if ((Numbr == 8))
		{
			PointWalk = new Vector3(49.318f, 18.20925f, 13.992f);
			NumStoryl = 8;
		}
		if ((Numbr == 9))
		{
			EndPatrol();
			Anim.SetBool("Run", false);
			TurnX((int)yawStep9);
			NumStoryl = 9;
		}
		if ((Numbr == 10))
		{
			// Slow backward walk: ReverseRotationMove switches Move to the lerped facing, and step
			// 11 undoes it.
			speed = 0.5f;
			ActivePatrol = true;
			PointWalk = new Vector3(49.64f, 0, 15.69f);
			ReverseRotationMove = true;
			Anim.SetBool("Backwalk", true);
			NumStoryl = 9;
		}
		if ((Numbr == 11))
		{
			EndPatrol();
			Anim.SetBool("Backwalk", false);
			ReverseRotationMove = false;
			NumStoryl = -1;
		}
		if ((Numbr == 12))
		{
			Anim.SetBool("TreeHand", true);
			TurnX((int)yawStep12);
		}
		if ((Numbr == 13))
		{
			ActivePatrol = true;
			Anim.SetBool("Run", true);
			Anim.SetBool("TreeHand", false);
			speed = 1.5f;
			PointWalk = new Vector3(48.703f, 18.21414f, 13.745f);
			NumStoryl = 10;
		}
		if ((Numbr == 14))
		{
			EndPatrol();
			TurnX((int)yawStep14);
			Anim.SetBool("TakeHeart", true);
			NumStoryl = -1;
		}
		if ((Numbr == 15))
		{
			Anim.SetBool("Remove", true);
			NumStoryl = 11;
		}
		if ((Numbr == 16))
		{
			ActivePatrol = true;
			Anim.SetBool("Walk", true);
			PointWalk = new Vector3(47.987f, 18.20925f, 42.86f);
			NumStoryl = 12;
		}
		if ((Numbr == 17))
		{
			EndPatrol();
			TurnX((int)yawStep17);
			Anim.SetBool("End", true);
			NumStoryl = 13;
		}
		if ((Numbr == 18))
		{
			// Swapping the controller replaces the whole animator state machine.
			Anim.runtimeAnimatorController = AnimatorStady2;
			NumStoryl = -1;
		}
		if ((Numbr == 20))
		{
			ActivePatrol = true;
			Anim.SetBool("Walk", true);
			PointWalk = new Vector3(47.234f, 18.20925f, 43.82f);
			NumStoryl = 20;
		}
		if ((Numbr == 21))
		{
			EndPatrol();
			Anim.SetBool("Walk", false);
			GetComponent<FunctionEvents>().CallEvent(3);
			NumStoryl = -1;
		}
		if ((Numbr == 22))
		{
			Anim.SetBool("Kill", true);
			// The agent is disabled during the teleport so it doesn't hold the character at its
			// old position, then re-enabled at the new spot.
			agent.enabled = false;
			transform.position = new Vector3(46.464f, 18.20925f, 43.41f);
			TurnX((int)yawStep22);
			agent.enabled = true;
		}
		if ((Numbr == 23))
		{
			NumStoryl = 21;
			Anim.SetBool("Walk", true);
		}
		if ((Numbr == 24))
		{
			ActivePatrol = true;
			Anim.SetBool("Walk", true);
			PointWalk = new Vector3(0.866f, 18.21f, 39.281f);
			NumStoryl = 22;
		}
		if ((Numbr == 25))
		{
			EndPatrol();
			Anim.SetBool("Walk", false);
			Anim.SetBool("End", true);
			TurnX((int)yawStep25);
			GetComponent<FunctionEvents>().CallEvent(9);
			NumStoryl = 23;
		}
		if ((Numbr == 26))
		{
			print(26);
		}
		if ((Numbr == 27))
		{
			Anim.runtimeAnimatorController = AnimatorStady3;
			NumStoryl = -1;
		}
		if ((Numbr == 50))
		{
			ActivePatrol = true;
			Anim.SetBool("Walk", true);
			PointWalk = new Vector3(0.791f, 18, 37.11353f);
			NumStoryl = 50;
		}
		if ((Numbr == 51))
		{
			EndPatrol();
			TurnX((int)yawStep51);
			Anim.SetBool("Walk", false);
			NumStoryl = -1;
		}
		if ((Numbr == 52))
		{
			Anim.SetBool("Next", true);
			agent.enabled = false;
			transform.position = new Vector3(1.39f, 18.21f, 37.81f);
			agent.enabled = true;
			TurnX((int)yawStep52);
		}
		if ((Numbr == 53))
		{
			Anim.SetBool("Next", false);
		}
		if ((Numbr == 54))
		{
			ActivePatrol = true;
			speed = 1.7f;
			Anim.SetBool("Walk", true);
			// Starts the FixedUpdate counter that later invokes GoodBy.
			tmgg = 1;
			PointWalk = new Vector3(4.53f, 18.21f, 27.65f);
			NumStoryl = 51;
		}
		if ((Numbr == 55))
		{
			EndPatrol();
			Anim.SetBool("Jump", true);
			TurnX((int)yawStep55);
			// With the agent off, Update's hold-position branch is skipped until step 56
			// re-enables it.
			agent.enabled = false;
			TurnX((int)yawStep55);
			NumStoryl = -1;
		}
		if ((Numbr == 56))
		{
			// No stage is set here, so on arrival only EndPatrol runs and no further step follows.
			ActivePatrol = true;
			agent.enabled = true;
			Anim.SetBool("Jump", false);
			PointWalk = new Vector3(-0.1155904f, 16.81116f, 9.003705f);
		}
	}

	public virtual void Main()
	{
	}

}
