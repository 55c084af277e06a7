/*
 * Steers a NavMeshAgent pursuer that chases the player while it can see them and otherwise walks
 * to LastPlayer, where after a countdown it picks a random IRandomMeeting point. Each frame, sight
 * combines a Linecast from 1.8 units above the pivot with MyEyes.See. RandomINot, set through
 * PlayerInWarehouseBool and PlayerInTerEyePutOut, forces sight off and redirects LastPlayer to a
 * waiting point. Within 1.1 units a one-time kill sequence runs. Move only turns the body; the
 * agent moves it.
 */
using UnityEngine;

[System.Serializable]
public class AmandaKillPlayer : MonoBehaviour {
	
	public AudioClip[] StepSounds;
	
	public Transform HeadMy;
	
	public UnityEngine.Events.UnityEvent AttakaEvent;
	public UnityEngine.Events.UnityEvent AttakaHeadEvent;
	
	public Vector3[] IRandomMeeting;
	public Vector3 WaitPlayerWarhouse;
	public Vector3 WaitPlayerEyeTerr;
	
	public Vector3 LastPlayer;
	
	public PlayerView MyEyes;
	
	public bool PlayerInWarehouse;
	public bool PlayerEyeItem;
	public bool PlayerEyeOut;
	public bool PlayerSee;
	/// <summary>
	/// While true, sight is forced off, so the pursuer follows LastPlayer instead of the player.
	/// </summary>
	bool RandomINot;
	
	Transform Player;
	UnityEngine.AI.NavMeshAgent agent;
	float m_TurnAmount;
	float m_ForwardAmount;
	Vector3 m_GroundNormal;
	
	Animator Anim;
	
	AudioSource AudioS;
	
	/// <summary>
	/// Frame count to stand at LastPlayer before wandering; rerolled to 100–249 every frame while
	/// walking, because the int Random.Range excludes its upper bound.
	/// </summary>
	int RandomTimePoint;
	
	bool PlayerDeadState;
	
	
	void Start()
	{
		LastPlayer = transform.position;
		
		AudioS = GetComponent<AudioSource>();
		
		Player = GameObject.FindWithTag("Player").transform;
		agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
		
		Anim = GetComponent<Animator>();
		
		// Rotation is done in Move from desiredVelocity, so the agent must not rotate the body
		// itself.
		agent.updateRotation = false;
		agent.updatePosition = true;
	}
	
	void Update()
	{
		//SEE PLAYER
		if(PlayerSee == true)
		{
			//Уплыв
			if(Vector3.Distance(transform.position, Player.position) < 1.1f == false && PlayerDeadState == false)
			{
				agent.SetDestination(Player.position);
				Move(agent.desiredVelocity);
			
				Anim.SetBool("Walk", true);
			}
			
			// The same 1.1 threshold gates the stop block and the kill block, so the pursuer halts
			// exactly where the kill starts.
			if(Vector3.Distance(transform.position, Player.position) < 1.1f || PlayerDeadState == true)
			{
				Move(Vector3.zero);
				
				Anim.SetBool("Walk", false);
				
				agent.SetDestination(transform.position);
			}
			
			
			//Смерть
			if(Vector3.Distance(transform.position, Player.position) < 1.1f && GlobalInterface.Dead == false)
			{
				Anim.SetBool("Walk", false);
				Anim.SetBool("Kill", true);
				
				// PlayerDeadState latches, so the event and the player lock fire once even though
				// this block runs every frame in range.
				if(PlayerDeadState == false)
				{
					PlayerDeadState = true;
					
					AttakaEvent.Invoke();
					
					UnityStandardAssets.Characters.FirstPerson.GlobalInterfaceC.PlayerStopMove = true;
					
					var PlayerLF = GameObject.FindWithTag("Player").GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>();
					
					PlayerLF.TargetRotate = HeadMy;
				}
			}
			
			// Kept up to date while visible, so when sight is lost the branch below heads for the
			// last seen spot.
			LastPlayer = Player.position;
		}
		
		
		//LAST PLAYER
		if(PlayerSee == false)
		{
			if(Vector3.Distance(transform.position, LastPlayer) > 1.15f)
			{
				agent.SetDestination(LastPlayer);
				Move(agent.desiredVelocity);
		
				Anim.SetBool("Walk", true);
				
				if(RandomINot == false)
					RandomTimePoint = Random.Range(100, 250);
			}
			
			if(Vector3.Distance(transform.position, LastPlayer) <= 1.15f)
			{
				if(RandomINot == false)
				{
					// Example: a roll of 150 goes below zero after 151 frames within 1.15 units,
					// then LastPlayer jumps to a random point and the walking branch rerolls the
					// timer; while RandomINot is true the countdown is frozen.
					RandomTimePoint-= 1;
					
					if(RandomTimePoint < 0)
						LastPlayer = IRandomMeeting[Random.Range(0, IRandomMeeting.Length)];
				}
					
				Move(Vector3.zero);
				
				Anim.SetBool("Walk", false);
				
				agent.SetDestination(transform.position);
			}
		}
		
		
		
		
		//RANDOM SEE
		if(RandomINot == true && PlayerEyeOut == true && PlayerEyeItem == true)
			LastPlayer = WaitPlayerEyeTerr;
		
		if(RandomINot == true && PlayerInWarehouse == true)
			LastPlayer = WaitPlayerWarhouse;
		
		//WARHOUSE AND TERR EYE
		if(Physics.Linecast(transform.position + new Vector3(0, 1.8f, 0), Player.position) || MyEyes.See == false || RandomINot == true)
		{
			PlayerSee = false;
			
			// This clears RandomINot in the same frame the eye waiting point was assigned, so the
			// redirect lasts one frame and the pursuer then walks there normally.
			if(PlayerEyeOut == true && RandomINot == true)
				RandomINot = false;
		} 
		 
		if(Physics.Linecast(transform.position + new Vector3(0, 1.8f, 0), Player.position) == false && MyEyes.See == true && RandomINot == false)
			PlayerSee = true;
		
		
		
		
		
		//Fixed angle
		Vector3 Angles = transform.eulerAngles;
		// Zeroing pitch and roll keeps the body upright, leaving only yaw.
		Angles.x = 0;
		transform.eulerAngles = Angles;
		Angles = transform.eulerAngles;
		Angles.z = 0;
		transform.eulerAngles = Angles;
		
		
		
		
		
		
	}
	
	public void Move(Vector3 move)
	{
		if (move.magnitude > 1f) move.Normalize();
		
		move = transform.InverseTransformDirection(move);
		
		move = Vector3.ProjectOnPlane(move, m_GroundNormal);
		
		// Heading angle in radians relative to forward; a target straight to the right gives π/2,
		// so the body yaws about 15.7 degrees this frame, and a zero vector gives 0, no turn.
		m_TurnAmount = Mathf.Atan2(move.x, move.z);
		
		m_ForwardAmount = move.z;
		
		transform.Rotate(0, m_TurnAmount * 10, 0);
	}
	
	// On Attaka Player -2 Light
	public void DestroyComponent () {
		
		// Removes only this component; the GameObject stays.
		Destroy(this);
		
	}
	
	public void PlayerInWarehouseBool(bool Bool)
	{
		PlayerInWarehouse = Bool;
		
		if(Bool == true && PlayerSee == true)
			RandomINot = true;
			
		if(Bool == false)
			RandomINot = false;
	}
	
	public void PlayerTakeEye()
	{
		PlayerEyeItem = true;
	}
	
	public void PlayerInTerEyePutOut(bool Bool)
	{
		PlayerEyeOut = Bool;
		
		if(Bool == true && PlayerSee == false)
			RandomINot = true;
			
		if(Bool == false)
			RandomINot = false;
	}
	
	public void PlayerDeadAttaka()
	{
		GameObject.FindWithTag("Player").GetComponent<PlayerLife>().PlayerDead();
		
		AttakaHeadEvent.Invoke();
	}
	
	public void StepSound()
	{
		AudioS.pitch = Random.Range(0.8f, 1.2f);
		AudioS.PlayOneShot(StepSounds[Random.Range(0, StepSounds.Length)], Random.Range(0.7f, 1.0f));
	}
}
