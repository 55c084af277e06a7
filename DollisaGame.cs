/*
 * Runs a three-box guessing game frame by frame. GameStady picks the round method, and the shared
 * _Time counter walks each round through shuffle, choice, reveal and reaction. Every frame,
 * Gbox[0..2] and Patron are eased toward the targets held in the Box fields, so rounds and swap
 * patterns move boxes only by rewriting those fields. While ResetBoxes is set, random swap
 * patterns repeat until ResetEnd runs out. DollisaGameGbox clicks start the game and write
 * GboxChoose.
 */
using System;


using UnityEngine;


using UnityEngine.SceneManagement;


using UnityStandardAssets.Characters.FirstPerson;


using UnityEngine.UI;






using UnityEngine.Events;


[Serializable]
public class DollisaGame : MonoBehaviour
{
	public bool ChooseActive;
	/// <summary>
	/// -1 waits for a box click to start, 0 to 2 select the round that Update runs, and 3 stops
	/// round logic while easing continues.
	/// </summary>
	[Range(- 1F, 3F)]
	public int GameStady;
	public GameObject[] Gbox;
	public GameObject Patron;
	public GameObject Candy;
	public GameObject PlayerDeadPreafab;
	public GameObject SoundDead;
	public Animator[] Animators;
	public GameObject Flowrgun;
	/// <summary>
	/// Every shuffle threshold is divided by this with integer division, so it must be non-zero.
	/// For example, 3 gives thresholds -8, -16 and -25.
	/// </summary>
	public int _SpeedReset;
	public UnityEvent DeadFunction;
	public UnityEvent EndDollisaFunction;
	public UnityEvent EndPlayerChange;
	public UnityEvent StartPlayerChange;
	public UnityEvent[] OtherVokes;
	public AnimationClip PlayerAnimationEndDollisa;
	public UnityEvent[] EventsForPlayer;
	[Header("Not value")]
	public int GboxChoose;
	public int GboxChoosePatron;
	/// <summary>
	/// Positive values count down to the shuffle, 0 waits for a choice, -1 to -65 is the reveal,
	/// and -105 downward follows a reshuffle that AnimGame starts at -100.
	/// </summary>
	public int _Time;
	/// <summary>
	/// These are target local coordinates per box: X maps to local x, Z to local y (lift), and Y to
	/// negative local z.
	/// </summary>
	public float BoxAX;
	public float BoxBX;
	public float BoxCX;
	public float BoxAY;
	public float BoxBY;
	public float BoxCY;
	public float BoxAZ;
	public float BoxBZ;
	public float BoxCZ;
	int i;
	bool StepPlayer;
	int Peremeshka;
	bool ResetBoxes;
	int RandomSmena;
	int ResetEnd;
	bool RandOk;
	bool StateSmena;
	Animator Anim;
	bool Dead;
	int EnemyChange;
	int RandDollisaDead;
	bool DeadState;
	bool DollisaEndGame;
	PlayerLife EventsPlayer;
	
	
	public virtual void  Start (){
		EventsPlayer = GameObject.FindWithTag("Player").GetComponent<PlayerLife>();
		// -1000 matches no round threshold and no decrement range, so the rounds stay idle until
		// DollisaGameGbox sets 80.
		_Time = - 1000;
		StepPlayer = true;
		// These are the starting columns. Every swap pattern requires the boxes to sit exactly on
		// 0.15, 0 and -0.15.
		BoxAX = 0.15F;
		BoxBX = 0;
		BoxCX = - 0.15F;
		Anim = GetComponent<Animator>();
	}
	
	
	public virtual void  Update (){
		if(GameStady == 0)
		{
			GameOneDollisa();
		}
		if(GameStady == 1)
		{
			GameTwoDollisa();
		}
		if(GameStady == 2)
		{
			GameThreeDollisa();
		}
		// DeadState latches, so the death event and animator flags fire once while Dead stays set.
		// Animators needs at least four entries.
		if(Dead && ! DeadState)
		{
			DeadState = true;
			DeadFunction.Invoke();
			Animators[1].SetBool("PlayerDead", true);
			Animators[2].SetBool("PlayerDead", true);
			Animators[3].SetBool("PlayerDead", true);
		}
		RotateSmoothGBox(Gbox[0], new Vector3(- 90, 0, 0));
		RotateSmoothGBox(Gbox[1], new Vector3(- 90, 0, 0));
		RotateSmoothGBox(Gbox[2], new Vector3(- 90, 0, 0));
		MoveSmoothGBox(Gbox[0], new Vector3(BoxAX, BoxAZ, - BoxAY));
		MoveSmoothGBox(Gbox[1], new Vector3(BoxBX, BoxBZ, - BoxBY));
		MoveSmoothGBox(Gbox[2], new Vector3(BoxCX, BoxCZ, - BoxCY));
		// Patron follows box A's x and depth at a fixed height. Once destroyed, Unity's overloaded
		// null check skips this.
		if(Patron != null)
		{
			MoveSmoothGBox(Patron, new Vector3(BoxAX, 0.0086F, - BoxAY));
		}
		// Example with _SpeedReset 3: once Peremeshka drops below 0, a pattern is drawn and its
		// first phase runs, its second runs below -16, and below -25 a new wait of 6 to 15 frames
		// starts while ResetEnd is above 0.
		if(ResetBoxes)
		{
			if(ResetEnd > 0)
			{
				ResetEnd -=  1;
			}
			Peremeshka -=  1;
			if(Peremeshka < 0)
			{
				if( ! RandOk)
				{
					// The integer Range excludes its maximum, so this gives 0 to 5, one per
					// pattern. RandOk keeps the draw for the whole swap.
					RandomSmena = UnityEngine.Random.Range(0, 6);
					RandOk = true;
				}
				if(RandomSmena == 0)
				{
					SmenaOne();
				}
				if(RandomSmena == 1)
				{
					SmenaTwo();
				}
				if(RandomSmena == 2)
				{
					SmenaThree();
				}
				if(RandomSmena == 3)
				{
					SmenaFour();
				}
				if(RandomSmena == 4)
				{
					SmenaFive();
				}
				if(RandomSmena == 5)
				{
					SmenaSix();
				}
				if(Peremeshka < - 75 / _SpeedReset)
				{
					RandOk = false;
					if(ResetEnd > 0)
					{
						Peremeshka = UnityEngine.Random.Range(20 / _SpeedReset, 50 / _SpeedReset);
					}
					// ResetEnd (250 to 299 frames) counts down in parallel, so the shuffle ends at
					// the first swap end after it hits 0.
					if(ResetEnd == 0)
					{
						if(StepPlayer)
						{
							StartPlayerChange.Invoke();
						}
						ResetBoxes = false;
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Moves a fifth of the remaining distance each frame. For example, 0.15 away moves 0.03, then
	/// 0.024.
	/// </summary>
	public virtual void  MoveSmoothGBox ( GameObject Trf ,  Vector3 Pos  ){
		Trf.transform.localPosition = Vector3.MoveTowards(Trf.transform.localPosition, Pos, Vector3.Distance(Trf.transform.localPosition, Pos) / 5);
	}
	
	
	public virtual void  RotateSmoothGBox ( GameObject Trf ,  Vector3 Rot  ){
		Trf.transform.localRotation = Quaternion.Slerp(Trf.transform.localRotation, Quaternion.Euler(Rot), 0.05F);
	}
	
	
	public virtual void  VokesVoke ( int VokeNumber  ){
		OtherVokes[VokeNumber].Invoke();
	}
	
	
	/// <summary>
	/// Its DollisaGameGbox plays a random reset sound on its next Update.
	/// </summary>
	public virtual void  GBoxSm ( GameObject Obj  ){
		Obj.GetComponent<DollisaGameGbox>().Smena = true;
	}
	
	
	/// <summary>
	/// Swaps the boxes at 0 and 0.15. Phase one sends the 0 box to the arc point (x 0.075, Y 0.15)
	/// and the 0.15 box to 0, then phase two lowers Y and sends the arc box to 0.15. The arc checks
	/// run first, so a box just moved to 0 is not matched again. StateSmena limits each phase to
	/// one frame. Exact float equality requires the fields to hold only these literals.
	/// </summary>
	public virtual void  SmenaOne (){
		if(Peremeshka > - 25 / _SpeedReset && StateSmena == false)
		{
			if(BoxBX == 0)
			{
				BoxBX = 0.075F;
				BoxBY = 0.15F;
				GBoxSm(Gbox[1]);
			}
			if(BoxAX == 0)
			{
				BoxAX = 0.075F;
				BoxAY = 0.15F;
				GBoxSm(Gbox[0]);
			}
			if(BoxCX == 0)
			{
				BoxCX = 0.075F;
				BoxCY = 0.15F;
				GBoxSm(Gbox[2]);
			}
			if(BoxAX == 0.15F)
			{
				BoxAX = 0;
				GBoxSm(Gbox[0]);
			}
			if(BoxBX == 0.15F)
			{
				BoxBX = 0;
				GBoxSm(Gbox[1]);
			}
			if(BoxCX == 0.15F)
			{
				BoxCX = 0;
				GBoxSm(Gbox[2]);
			}
			StateSmena = true;
		}
		if(Peremeshka < - 50 / _SpeedReset && StateSmena)
		{
			BoxAY = 0;
			BoxBY = 0;
			BoxCY = 0;
			if(BoxAX == 0.075F)
			{
				BoxAX = 0.15F;
				GBoxSm(Gbox[0]);
			}
			if(BoxBX == 0.075F)
			{
				BoxBX = 0.15F;
				GBoxSm(Gbox[1]);
			}
			if(BoxCX == 0.075F)
			{
				BoxCX = 0.15F;
				GBoxSm(Gbox[2]);
			}
			StateSmena = false;
		}
	}
	
	
	/// <summary>
	/// Swaps the boxes at -0.15 and 0: the -0.15 box arcs through -0.075 to 0, and the 0 box slides
	/// to -0.15.
	/// </summary>
	public virtual void  SmenaTwo (){
		if(Peremeshka > - 25 / _SpeedReset && StateSmena == false)
		{
			if(BoxBX == - 0.15F)
			{
				BoxBX = - 0.075F;
				BoxBY = 0.15F;
				GBoxSm(Gbox[1]);
			}
			if(BoxAX == - 0.15F)
			{
				BoxAX = - 0.075F;
				BoxAY = 0.15F;
				GBoxSm(Gbox[0]);
			}
			if(BoxCX == - 0.15F)
			{
				BoxCX = - 0.075F;
				BoxCY = 0.15F;
				GBoxSm(Gbox[2]);
			}
			if(BoxAX == 0)
			{
				BoxAX = - 0.15F;
				GBoxSm(Gbox[0]);
			}
			if(BoxBX == 0)
			{
				BoxBX = - 0.15F;
				GBoxSm(Gbox[1]);
			}
			if(BoxCX == 0)
			{
				BoxCX = - 0.15F;
				GBoxSm(Gbox[2]);
			}
			StateSmena = true;
		}
		if(Peremeshka < - 50 / _SpeedReset && StateSmena)
		{
			BoxAY = 0;
			BoxBY = 0;
			BoxCY = 0;
			if(BoxAX == - 0.075F)
			{
				BoxAX = 0;
				GBoxSm(Gbox[0]);
			}
			if(BoxBX == - 0.075F)
			{
				BoxBX = 0;
				GBoxSm(Gbox[1]);
			}
			if(BoxCX == - 0.075F)
			{
				BoxCX = 0;
				GBoxSm(Gbox[2]);
			}
			StateSmena = false;
		}
	}
	
	
	/// <summary>
	/// The 0 box arcs through -0.075 to -0.15, and the -0.15 box slides to 0.
	/// </summary>
	public virtual void  SmenaThree (){
		if(Peremeshka > - 25 / _SpeedReset && StateSmena == false)
		{
			if(BoxBX == 0)
			{
				BoxBX = - 0.075F;
				BoxBY = 0.15F;
				GBoxSm(Gbox[1]);
			}
			if(BoxAX == 0)
			{
				BoxAX = - 0.075F;
				BoxAY = 0.15F;
				GBoxSm(Gbox[0]);
			}
			if(BoxCX == 0)
			{
				BoxCX = - 0.075F;
				BoxCY = 0.15F;
				GBoxSm(Gbox[2]);
			}
			if(BoxAX == - 0.15F)
			{
				BoxAX = 0;
				GBoxSm(Gbox[0]);
			}
			if(BoxBX == - 0.15F)
			{
				BoxBX = 0;
				GBoxSm(Gbox[1]);
			}
			if(BoxCX == - 0.15F)
			{
				BoxCX = 0;
				GBoxSm(Gbox[2]);
			}
			StateSmena = true;
		}
		if(Peremeshka < - 50 / _SpeedReset && StateSmena)
		{
			BoxAY = 0;
			BoxBY = 0;
			BoxCY = 0;
			if(BoxAX == - 0.075F)
			{
				BoxAX = - 0.15F;
				GBoxSm(Gbox[0]);
			}
			if(BoxBX == - 0.075F)
			{
				BoxBX = - 0.15F;
				GBoxSm(Gbox[1]);
			}
			if(BoxCX == - 0.075F)
			{
				BoxCX = - 0.15F;
				GBoxSm(Gbox[2]);
			}
			StateSmena = false;
		}
	}
	
	
	/// <summary>
	/// The 0.15 box arcs through 0.075 to 0, and the 0 box slides to 0.15.
	/// </summary>
	public virtual void  SmenaFour (){
		if(Peremeshka > - 25 / _SpeedReset && StateSmena == false)
		{
			if(BoxBX == 0.15F)
			{
				BoxBX = 0.075F;
				BoxBY = 0.15F;
				GBoxSm(Gbox[1]);
			}
			if(BoxAX == 0.15F)
			{
				BoxAX = 0.075F;
				BoxAY = 0.15F;
				GBoxSm(Gbox[0]);
			}
			if(BoxCX == 0.15F)
			{
				BoxCX = 0.075F;
				BoxCY = 0.15F;
				GBoxSm(Gbox[2]);
			}
			if(BoxAX == 0)
			{
				BoxAX = 0.15F;
				GBoxSm(Gbox[0]);
			}
			if(BoxBX == 0)
			{
				BoxBX = 0.15F;
				GBoxSm(Gbox[1]);
			}
			if(BoxCX == 0)
			{
				BoxCX = 0.15F;
				GBoxSm(Gbox[2]);
			}
			StateSmena = true;
		}
		if(Peremeshka < - 50 / _SpeedReset && StateSmena)
		{
			BoxAY = 0;
			BoxBY = 0;
			BoxCY = 0;
			if(BoxAX == 0.075F)
			{
				BoxAX = 0;
				GBoxSm(Gbox[0]);
			}
			if(BoxBX == 0.075F)
			{
				BoxBX = 0;
				GBoxSm(Gbox[1]);
			}
			if(BoxCX == 0.075F)
			{
				BoxCX = 0;
				GBoxSm(Gbox[2]);
			}
			StateSmena = false;
		}
	}
	
	
	/// <summary>
	/// Swaps the outer boxes and leaves the middle one alone. The 0.15 box passes x 0 at Y 0.15 and
	/// ends at -0.15, and the -0.15 box mirrors it. Phase two tells them apart by the sign of Y.
	/// </summary>
	public virtual void  SmenaFive (){
		if(Peremeshka > - 25 / _SpeedReset && StateSmena == false)
		{
			if(BoxAX == 0.15F)
			{
				BoxAX = 0;
				BoxAY = 0.15F;
				GBoxSm(Gbox[0]);
			}
			if(BoxBX == 0.15F)
			{
				BoxBX = 0;
				BoxBY = 0.15F;
				GBoxSm(Gbox[1]);
			}
			if(BoxCX == 0.15F)
			{
				BoxCX = 0;
				BoxCY = 0.15F;
				GBoxSm(Gbox[2]);
			}
			if(BoxAX == - 0.15F)
			{
				BoxAX = 0;
				BoxAY = - 0.15F;
				GBoxSm(Gbox[0]);
			}
			if(BoxBX == - 0.15F)
			{
				BoxBX = 0;
				BoxBY = - 0.15F;
				GBoxSm(Gbox[1]);
			}
			if(BoxCX == - 0.15F)
			{
				BoxCX = 0;
				BoxCY = - 0.15F;
				GBoxSm(Gbox[2]);
			}
			StateSmena = true;
		}
		if(Peremeshka < - 50 / _SpeedReset && StateSmena)
		{
			if(BoxAY == 0.15F)
			{
				BoxAX = - 0.15F;
				BoxAY = 0;
				GBoxSm(Gbox[0]);
			}
			if(BoxBY == 0.15F)
			{
				BoxBX = - 0.15F;
				BoxBY = 0;
				GBoxSm(Gbox[1]);
			}
			if(BoxCY == 0.15F)
			{
				BoxCX = - 0.15F;
				BoxCY = 0;
				GBoxSm(Gbox[2]);
			}
			if(BoxAY == - 0.15F)
			{
				BoxAX = 0.15F;
				BoxAY = 0;
				GBoxSm(Gbox[0]);
			}
			if(BoxBY == - 0.15F)
			{
				BoxBX = 0.15F;
				BoxBY = 0;
				GBoxSm(Gbox[1]);
			}
			if(BoxCY == - 0.15F)
			{
				BoxCX = 0.15F;
				BoxCY = 0;
				GBoxSm(Gbox[2]);
			}
			BoxAY = 0;
			BoxBY = 0;
			BoxCY = 0;
			StateSmena = false;
		}
	}
	
	
	/// <summary>
	/// Gives the same swap as SmenaFive, with the -0.15 checks first.
	/// </summary>
	public virtual void  SmenaSix (){
		if(Peremeshka > - 25 / _SpeedReset && StateSmena == false)
		{
			if(BoxAX == - 0.15F)
			{
				BoxAX = 0;
				BoxAY = - 0.15F;
				GBoxSm(Gbox[0]);
			}
			if(BoxBX == - 0.15F)
			{
				BoxBX = 0;
				BoxBY = - 0.15F;
				GBoxSm(Gbox[1]);
			}
			if(BoxCX == - 0.15F)
			{
				BoxCX = 0;
				BoxCY = - 0.15F;
				GBoxSm(Gbox[2]);
			}
			if(BoxAX == 0.15F)
			{
				BoxAX = 0;
				BoxAY = 0.15F;
				GBoxSm(Gbox[0]);
			}
			if(BoxBX == 0.15F)
			{
				BoxBX = 0;
				BoxBY = 0.15F;
				GBoxSm(Gbox[1]);
			}
			if(BoxCX == 0.15F)
			{
				BoxCX = 0;
				BoxCY = 0.15F;
				GBoxSm(Gbox[2]);
			}
			StateSmena = true;
		}
		if(Peremeshka < - 50 / _SpeedReset && StateSmena)
		{
			if(BoxAY == 0.15F)
			{
				BoxAX = - 0.15F;
				BoxAY = 0;
				GBoxSm(Gbox[0]);
			}
			if(BoxBY == 0.15F)
			{
				BoxBX = - 0.15F;
				BoxBY = 0;
				GBoxSm(Gbox[1]);
			}
			if(BoxCY == 0.15F)
			{
				BoxCX = - 0.15F;
				BoxCY = 0;
				GBoxSm(Gbox[2]);
			}
			if(BoxAY == - 0.15F)
			{
				BoxAX = 0.15F;
				BoxAY = 0;
				GBoxSm(Gbox[0]);
			}
			if(BoxBY == - 0.15F)
			{
				BoxBX = 0.15F;
				BoxBY = 0;
				GBoxSm(Gbox[1]);
			}
			if(BoxCY == - 0.15F)
			{
				BoxCX = 0.15F;
				BoxCY = 0;
				GBoxSm(Gbox[2]);
			}
			BoxAY = 0;
			BoxBY = 0;
			BoxCY = 0;
			StateSmena = false;
		}
	}
	
	
	/// <summary>
	/// 0 and 2 reshuffle within the current round at _Time -100. 1 and 3 start rounds 1 and 2 with
	/// _SpeedReset 3 and 4 and _Time 50. 4 raises box A, and 5 lowers all boxes.
	/// </summary>
	public virtual void  AnimGame ( int EventInt  ){
		if(EventInt == 0)
		{
			GboxChoose = 0;
			ChooseActive = false;
			ResetBoxes = true;
			ResetEnd = UnityEngine.Random.Range(250, 300);
			BoxAZ = 0;
			BoxBZ = 0;
			BoxCZ = 0 ;
			_Time = - 100;
		}
		if(EventInt == 1)
		{
			StepPlayer = true;
			GameStady = 1;
			GboxChoose = 0;
			ChooseActive = false;
			ResetBoxes = true;
			_SpeedReset = 3;
			ResetEnd = UnityEngine.Random.Range(250, 300);
			BoxAZ = 0;
			BoxBZ = 0;
			BoxCZ = 0 ;
			_Time = 50;
		}
		if(EventInt == 2)
		{
			GboxChoose = 0;
			ChooseActive = false;
			ResetBoxes = true;
			ResetEnd = UnityEngine.Random.Range(250, 300);
			BoxAZ = 0;
			BoxBZ = 0;
			BoxCZ = 0 ;
			_Time = - 100;
		}
		if(EventInt == 3)
		{
			StepPlayer = true;
			GameStady = 2;
			GboxChoose = 0;
			ChooseActive = false;
			ResetBoxes = true;
			_SpeedReset = 4;
			// Rearms the reaction counter that round two leaves at -1.
			if(EnemyChange == - 1)
			{
				EnemyChange = 0;
			}
			ResetEnd = UnityEngine.Random.Range(250, 300);
			BoxAZ = 0;
			BoxBZ = 0;
			BoxCZ = 0 ;
			_Time = 50;
		}
		if(EventInt == 4)
		{
			BoxAZ = 0.15F;
			BoxBZ = 0;
			BoxCZ = 0 ;
		}
		if(EventInt == 5)
		{
			BoxAZ = 0;
			BoxBZ = 0;
			BoxCZ = 0 ;
		}
	}
	
	
	/// <summary>
	/// _Time counts down to 1, where the shuffle starts, then holds at 0 until the shuffle ends and
	/// a box is chosen. A choice jumps to -1 and raises that box, and choice 1 sets Dead. Then the
	/// counter runs to -65, raising box A at -25 unless Dead and setting a reaction flag at -50.
	/// </summary>
	public virtual void  GameOneDollisa (){
		if(_Time > 0)
		{
			_Time -=  1;
		}
		if(_Time < 0 && _Time > - 65)
		{
			_Time -=  1;
		}
		if(_Time == 1)
		{
			Animators[3].SetBool("InGame", true);
			GboxChoose = 0;
			ChooseActive = false;
			ResetBoxes = true;
			ResetEnd = UnityEngine.Random.Range(250, 300);
			BoxAZ = 0;
		}
		if(_Time == - 25 && Dead == false)
		{
			BoxAZ = 0.15F;
		}
		if(_Time == - 50)
		{
			if(Dead)
			{
				Anim.SetBool("PlayerDead", true);
				BoxAZ = 0;
			}
			if(Dead == false)
			{
				Anim.SetBool("KripA", true);
			}
		}
		// While no box has been clicked, GboxChoose stays 0, which keeps _Time at 0 each frame.
		if(_Time == 0 && ResetBoxes == false)
		{
			ChooseActive = true;
			if(GboxChoose == 1)
			{
				_Time = - 1;
				BoxAZ = 0.15F;
				Dead = true;
				ChooseActive = false;
			}
			if(GboxChoose == 2)
			{
				_Time = - 1;
				BoxBZ = 0.15F;
				ChooseActive = false;
			}
			if(GboxChoose == 3)
			{
				_Time = - 1;
				BoxCZ = 0.15F;
				ChooseActive = false;
			}
		}
		// Runs in the same frame as the choice.
		if(_Time == - 1)
		{
			StepPlayer = false;
			EndPlayerChange.Invoke();
		}
		// A -100 from AnimGame is held until the shuffle ends, then jumps to -105 and reaches the
		// -125 reveal twenty frames later.
		if(StepPlayer == false)
		{
			if(_Time == - 100 && ResetBoxes == false)
			{
				_Time = - 105;
			}
			if(_Time < - 104)
			{
				_Time -=  1;
				if(_Time == - 125)
				{
					BoxAZ = 0.15F;
					Anim.SetBool("KripA", false);
				}
			}
		}
	}
	
	
	/// <summary>
	/// This round uses the same timeline. Its -125 reveals step EnemyChange from 0 to 1 (raising
	/// box C), then from 1 to -1 (raising box A).
	/// </summary>
	public virtual void  GameTwoDollisa (){
		if(_Time > 0)
		{
			_Time -=  1;
		}
		if(_Time < 0 && _Time > - 65)
		{
			_Time -=  1;
		}
		if(_Time == 1)
		{
			Animators[2].SetBool("InGame", true);
			GboxChoose = 0;
			ChooseActive = false;
			ResetBoxes = true;
			ResetEnd = UnityEngine.Random.Range(250, 300);
			BoxAZ = 0;
		}
		if(_Time == - 25 && Dead == false)
		{
			BoxAZ = 0.15F;
		}
		if(_Time == - 50)
		{
			if(Dead)
			{
				Anim.SetBool("PlayerDead", true);
				BoxAZ = 0;
			}
			if(Dead == false)
			{
				Anim.SetBool("KripB", true);
			}
		}
		if(_Time == 0 && ResetBoxes == false)
		{
			ChooseActive = true;
			if(GboxChoose == 1)
			{
				_Time = - 1;
				BoxAZ = 0.15F;
				Dead = true;
				ChooseActive = false;
			}
			if(GboxChoose == 2)
			{
				_Time = - 1;
				BoxBZ = 0.15F;
				ChooseActive = false;
			}
			if(GboxChoose == 3)
			{
				_Time = - 1;
				BoxCZ = 0.15F;
				ChooseActive = false;
			}
		}
		if(_Time == - 1)
		{
			StepPlayer = false;
			EndPlayerChange.Invoke();
		}
		if(StepPlayer == false)
		{
			if(_Time == - 100 && ResetBoxes == false)
			{
				_Time = - 105;
			}
			if(_Time < - 104)
			{
				_Time -=  1;
				// The 1 check precedes the 0 check, so one frame advances the counter only once.
				if(_Time == - 125 && EnemyChange == 1)
				{
					EnemyChange = 2;
					BoxAZ = 0.15F;
					Anim.SetBool("KripBDead", true);
					EnemyChange = - 1;
				}
				if(_Time == - 125 && EnemyChange == 0)
				{
					EnemyChange = 1;
					BoxCZ = 0.15F;
					Anim.SetBool("KripB", false);
				}
			}
		}
	}
	
	
	/// <summary>
	/// This round uses the same timeline, but at -50 it sets _SpeedReset to 9. Its reveals step
	/// EnemyChange 0, 1, 2, and after that each reveal rolls 0 to 2.
	/// </summary>
	public virtual void  GameThreeDollisa (){
		if(_Time > 0)
		{
			_Time -=  1;
		}
		if(_Time < 0 && _Time > - 65)
		{
			_Time -=  1;
		}
		if(_Time == 1)
		{
			GboxChoose = 0;
			ChooseActive = false;
			ResetBoxes = true;
			ResetEnd = UnityEngine.Random.Range(250, 300);
			BoxAZ = 0;
		}
		if(_Time == - 25 && Dead == false)
		{
			BoxAZ = 0.15F;
		}
		if(_Time == - 50)
		{
			if(Dead)
			{
				Anim.SetBool("PlayerDead", true);
				BoxAZ = 0;
			}
			if(Dead == false)
			{
				Anim.SetBool("DollisaStep", true);
				_SpeedReset = 9;
			}
		}
		if(_Time == 0 && ResetBoxes == false)
		{
			ChooseActive = true;
			if(GboxChoose == 1)
			{
				_Time = - 1;
				BoxAZ = 0.15F;
				Dead = true;
				ChooseActive = false;
			}
			if(GboxChoose == 2)
			{
				_Time = - 1;
				BoxBZ = 0.15F;
				ChooseActive = false;
			}
			if(GboxChoose == 3)
			{
				_Time = - 1;
				BoxCZ = 0.15F;
				ChooseActive = false;
			}
		}
		if(_Time == - 1)
		{
			StepPlayer = false;
			EndPlayerChange.Invoke();
		}
		if(StepPlayer == false)
		{
			if(_Time == - 100 && ResetBoxes == false)
			{
				_Time = - 105;
			}
			if(_Time < - 104)
			{
				_Time -=  1;
				if(_Time == - 125 && EnemyChange == 2)
				{
					// A roll of 0 (one in three) moves Candy to Patron, destroys Patron and sets
					// GameStady 3. Otherwise box B rises and EnemyChange stays 2, so the next
					// reveal rolls again.
					RandDollisaDead = UnityEngine.Random.Range(0, 3);
					if(RandDollisaDead != 0)
					{
						BoxBZ = 0.15F;
						Anim.SetBool("DollisaStep", false);
						_SpeedReset = 5;
					}
					if(RandDollisaDead == 0)
					{
						Candy.SetActive(true);
						Candy.transform.position = Patron.transform.position;
						BoxAZ = 0.15F;
						Destroy(Patron);
						Anim.SetBool("DollisaDead", true);
						GameStady = 3;
						_Time = 0;
					}
				}
				if(_Time == - 125 && EnemyChange == 1)
				{
					EnemyChange = 2;
					BoxBZ = 0.15F;
					Anim.SetBool("DollisaStep", false);
				}
				if(_Time == - 125 && EnemyChange == 0)
				{
					EnemyChange = 1;
					BoxCZ = 0.15F;
					Anim.SetBool("DollisaStep", false);
				}
			}
		}
	}
	
	
	/// <summary>
	/// Sets GlobalInterfaceC fields for a fixed-pose player animation, then hands PlayerLife the
	/// EventsForPlayer array.
	/// </summary>
	public virtual void  GameDollisaEnd (){
		EndDollisaFunction.Invoke();
		GlobalInterfaceC.DontMoveAfterAnimation = false;
		GlobalInterfaceC.PlayerAnim = true;
		GlobalInterfaceC.PlayerStopMove = true;
		GlobalInterfaceC.PlayerStopEyes = true;
		GlobalInterfaceC.PlayerPointerEyeStop = new Vector3(13.8F, - 110, 0);
		GlobalInterfaceC.PlayerPositionAnim = new Vector3(41.621F, 1.652F, 61.211F);
		GlobalInterfaceC.OtherAnimation = PlayerAnimationEndDollisa;
		EventsPlayer.PlayerEventJV = EventsForPlayer;
	}
	
	
	/// <summary>
	/// Mutes the AudioListener, spawns the death prefabs and loads LevelBlack as the only scene.
	/// </summary>
	public virtual void  DeadPlayer (){
		AudioListener.volume = 0;
		Instantiate(PlayerDeadPreafab);
		Instantiate(SoundDead);
		SceneManager.LoadScene("LevelBlack", LoadSceneMode.Single);
	}
	public virtual void Main(){}
	
}
