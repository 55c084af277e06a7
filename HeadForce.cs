/*
 * Turns a character's head and body toward a target through the LookAtIK on this object, easing
 * the solver's head and body weights toward HForce and SForce every physics step. In the default
 * mode a new target is queued: the current look fades out, the solver is re-aimed, and the weights
 * rise again. With UseTarget, the TargetObject transform is slid toward the target instead and
 * both weights are held up. A target outside the LimitClamp yaw limit, or beyond distance once
 * aimed, is dropped unless MainSee is set. The public methods only set fields that FixedUpdate
 * reads.
 */
using UnityEngine;
using RootMotion.FinalIK;

public class HeadForce : MonoBehaviour {
	public GameObject Target;
    public float distance = 4F;
    [Range(0, 1)]
    public float ForceHeadIK=0.8F;
    float HForce;
    public int LimitClamp;
    public Transform MyBody;
    public float Respeed = 250;
    float SForce;
    public bool MainSee;

    public bool UseTarget;
    public Transform TargetObject;

    [Header("Axis LookAt")]
    public bool UseAxis;
    public Vector3 _Axis;

    LookAtIK Scrla;
    Vector3 relativePos;
    Quaternion rot;
    /// <summary>
    /// Set when Target changes or a re-aim is requested. While it is set in the default mode, both
    /// weights fade to zero, and the solver target is reassigned only after both fall below 0.05.
    /// </summary>
    bool NextTargetObject;
    GameObject NextTarget;
    GameObject LastObjectTarget;

    bool Off;

    /// <summary>
    /// Divides the easing factor 0.2, so larger values ease more slowly, and it decays toward 1
    /// each step. Example with 250: the factor is 0.0008, then MoothSpeed becomes 225.1 and the
    /// factor grows.
    /// </summary>
    public float MoothSpeed;
    /// <summary>
    /// Makes the reset to Respeed on leaving the yaw limit happen once, and the switch to Respeed/5
    /// on coming back happen once.
    /// </summary>
    bool stMooth;

    bool nd;

    void Start()
    {
        Scrla = GetComponent<LookAtIK>();
    }

    void FixedUpdate()
    {
        if (UseAxis)
        {
            Scrla.solver.head.axis = _Axis;
        }

        if (Target != LastObjectTarget)
        {
            NextTargetObject = true;
        }
        LastObjectTarget = Target;

        Scrla.solver.headWeight = Mathf.Lerp(Scrla.solver.headWeight, HForce, 0.2F / MoothSpeed);
        Scrla.solver.bodyWeight = Mathf.Lerp(Scrla.solver.bodyWeight, SForce, 0.2F / MoothSpeed);

        if (Target == null || (!UseTarget && ((NextTargetObject)||(NextTarget!=null) )))
        {
            HForce = 0;
            SForce = 0;
        }

        if (!UseTarget) {
        // The queued target is swapped in only after the head weight has faded below 0.01, so the
        // head never jumps straight from one target to the next.
        if (NextTarget!=null && Scrla.solver.headWeight < 0.01)
        {
            Target = NextTarget;
            NextTarget = null;
        }
        if ((Target != null) && (Scrla.solver.headWeight < 0.05 && Scrla.solver.bodyWeight < 0.05))
        {
            NextTargetObject = false;
            Scrla.solver.target = Target.transform;
        }
        }
        if (Target != null && NextTarget==null)
        {
            relativePos = Target.transform.position - MyBody.position;
            rot = Quaternion.LookRotation(relativePos);
            // Example: with LimitClamp 60, body yaw 0 and target yaw 70, DeltaAngle is 70, which
            // is outside the limit, so without MainSee the target is dropped and the look fades
            // out.
            if (Mathf.DeltaAngle(MyBody.eulerAngles.y, rot.eulerAngles.y) >= LimitClamp || Mathf.DeltaAngle(MyBody.eulerAngles.y, rot.eulerAngles.y) < -LimitClamp)
            {
				if (!MainSee) {
					HForce = 0;
					SForce = 0;
					Target =null;
					if (!stMooth) {
						stMooth = true;
						MoothSpeed = Respeed;
					}
				}
			}

            if (!NextTargetObject)
            { 
            if (Mathf.DeltaAngle(MyBody.eulerAngles.y, rot.eulerAngles.y) < LimitClamp && Mathf.DeltaAngle(MyBody.eulerAngles.y, rot.eulerAngles.y) > -LimitClamp || MainSee)
            {
                HForce = ForceHeadIK;
                    if (stMooth) {
                        stMooth = false;
                        MoothSpeed = Respeed/5;
                    }
                if (Vector3.Distance(MyBody.position, Target.transform.position) <= distance)
                {
                    SForce = ForceHeadIK;
                }
				if (Vector3.Distance(MyBody.position, Target.transform.position) > distance && !MainSee)
				{
					HForce = 0;
					SForce = 0;
					Target =null;
					MoothSpeed = Respeed;
				}
            }
        }
        }

        if (UseTarget && Target != null && !Off)
        {
            TargetObject.position = Vector3.Lerp(TargetObject.position, Target.transform.position, 0.2F / MoothSpeed);
            HForce = ForceHeadIK;
            SForce = ForceHeadIK;
        }

        if (UseTarget &&  Off)
        {
            HForce = 0;
            SForce = 0;
        }

        MoothSpeed = Mathf.Lerp(MoothSpeed, 1, 0.1F);

    }

    public void MainSeeBool(bool bl) {
		MainSee = bl;
	}

	public void MainSeeOnOff() {
		MainSee = !MainSee;
	}

	/// <summary>
	/// Turns off random looking. In UseTarget mode a new object becomes the target at once; in the
	/// default mode it is queued. Passing the current target starts a fade-out and re-aim instead.
	/// </summary>
	public void SeeObject(GameObject obj)
    {

        if (GetComponent<HeadForceRandom>()!=null)
            GetComponent<HeadForceRandom>().Active = false;

        if (Target != obj) {

            if (UseTarget)
            {
                Target = obj;
                Off = false;
                MoothSpeed = Respeed;
            }
            else
            {
                NextTarget = obj;
                Off = false;
                MoothSpeed = Respeed;
            }
        }
        else
        {
            NextTargetObject = true;
            NextTarget = null;
            MoothSpeed = Respeed /5;
        }
    }

    public void SeeObjectPlayer()
    {
        if (GetComponent<HeadForceRandom>() != null)
            GetComponent<HeadForceRandom>().Active = false;
        // Calling this while already looking at the MainCamera-tagged object releases it;
        // otherwise that object becomes the target, so repeated calls toggle. nd stops the second
        // block from re-targeting the camera in the same call, which UseTarget mode would
        // otherwise do right after clearing Target.
        nd = false;

        if (Target == GameObject.FindWithTag("MainCamera"))
        {
            if (UseTarget)
            {
                Target = null;
                MoothSpeed = Respeed;
            }
            else
            {
                NextTarget = null;
                NextTargetObject = true;
                MoothSpeed = Respeed;
            }
            nd = true;
        }

        if(!nd)
        {
        if (Target != GameObject.FindWithTag("MainCamera")) { 
            if (UseTarget)
            {
                Target = GameObject.FindWithTag("MainCamera");
                Off = false;
                MoothSpeed = Respeed;
            }
            else
            {
                NextTarget = GameObject.FindWithTag("MainCamera");
                Off = false;
                MoothSpeed = Respeed;
            }
        }
        }
    }

    /// <summary>
    /// Off is read only in UseTarget mode, where it zeroes both weights. In the default mode, the
    /// pending flag forces a fade-out before the solver is re-aimed.
    /// </summary>
    public void SeeOff()
    {
        MoothSpeed = Respeed;
        if (UseTarget)
        {
            NextTargetObject = true;
            NextTarget = null;
        }
        else
        {
            NextTargetObject = true;
            NextTarget = null;
        }

        if (GetComponent<HeadForceRandom>() != null)
            GetComponent<HeadForceRandom>().Active = false;

        Off = true;
    }

    public void RespeedRe(float spd)
    {
        Respeed = spd;
    }

    /// <summary>
    /// Begins with SeeOff. When x is true, it takes the target from HeadForceRandom's TargetRandom
    /// with full weights. Only the UseTarget branch clears Off.
    /// </summary>
    public void RandomGo(bool x)
    {
        SeeOff();
        if (GetComponent<HeadForceRandom>()!=null)
        GetComponent<HeadForceRandom>().Active =x;

        if (x)
        {
            HForce = ForceHeadIK;
            SForce = ForceHeadIK;
            if (UseTarget)
            {
                Target = GetComponent<HeadForceRandom>().TargetRandom;
                Off = false;
                MoothSpeed = Respeed;
            }
            else
            {
                NextTarget = GetComponent<HeadForceRandom>().TargetRandom;
                MoothSpeed = Respeed;
            }
        }
    }
}
