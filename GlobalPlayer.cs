/*
 * Handles target selection and the action menu through static state. NearMobs holds up to 50
 * candidates, and the Target button toggles a lock on the nearest of them. While the Action
 * counter is positive, F cycles through ActionTarget and Return invokes the chosen entry's event.
 * Each change plays a clip on _Target's AudioSource, and PlayerStopTarget and
 * PlayerStopReturnAction block these inputs.
 */
using UnityEngine;
using System.Xml.Serialization;
[System.Serializable]
public class ActionEventarget
{
	public string ActionText;
	public UnityEngine.Events.UnityEvent ActionEvent;
};
public class GlobalPlayer : MonoBehaviour 
{

	[System.NonSerialized]
	public static int TargetMob;
	[System.NonSerialized]
	public static bool TargetActive;
	[System.NonSerialized]
	public static int Action;
	[System.NonSerialized]
	public static ActionEventarget[] ActionTarget;
	[System.NonSerialized]
	public static int ActionTargetNum=0;
	[System.NonSerialized]
	public static bool PlayerStopMove;
	[System.NonSerialized]
	public static bool PlayerStopTarget;
	[System.NonSerialized]
	public static bool PlayerStopReturnAction;
	[System.NonSerialized]
	public static GameObject[] NearMobs =  new GameObject[50] ;

int i;
bool @bool;


int MoveTarget;


public GameObject Player;

public GameObject _Target;
public AudioClip TargetOn;
public AudioClip TargetOff;
public AudioClip ActionChange;
public AudioClip ActionApply;
[Header("INFO")]
public GameObject[] _NearMobs;

public void Update()
{
_NearMobs = NearMobs;

// An emptied target slot drops the lock.
if(NearMobs[TargetMob] == null)TargetActive =false;

// Всё про цели
  if(Input.GetButtonDown("Target")&&PlayerStopTarget ==false)
	{
		if(TargetActive==false)
		{
		for(i = 0;i<50;i++)
		{
		// This keeps a running nearest; because of <=, equal distances go to the later index.
		if(NearMobs[i] != null)if(NearMobs[TargetMob] != null)if( Vector3.Distance(Player.transform.position,NearMobs[i].transform.position) <= Vector3.Distance(Player.transform.position,NearMobs[TargetMob].transform.position) )
		{
        TargetMob = i;
        TargetActive = true;
        }
		if(NearMobs [i] != null)if(NearMobs[TargetMob] == null)
		{

        TargetMob = i;
        TargetActive = true;
        }

        if(TargetActive==true)
		{
		_Target.GetComponent<AudioSource>().clip = TargetOn;
		_Target.GetComponent<AudioSource>().Play();
        }

		}

		} 
		else
		{	
		TargetActive = false;
		_Target.GetComponent<AudioSource>().clip = TargetOff;
        _Target.GetComponent<AudioSource>().Play();
		}
	}

 // Action works as a frame countdown: the menu responds only while it is positive, and its index
 // resets once it reaches 0.
 if(Action>0)
 {
Action--;
if(PlayerStopTarget==false)
 {
 
if(Input.GetKeyDown(KeyCode.F))
 {
 // With three actions, F moves the index 0, 1, 2, then back to 0.
 if(ActionTargetNum<ActionTarget.Length-1)
 {
ActionTargetNum++;
}
else
{
ActionTargetNum = 0;
}
_Target.GetComponent<AudioSource>().clip = ActionChange;
_Target.GetComponent<AudioSource>().Play();
 }
 if(Input.GetKeyDown(KeyCode.Return)&&PlayerStopReturnAction==false)
 {
 
 // The index is copied before the reset so the chosen entry is still the one invoked.
 int ChosenAction = ActionTargetNum;
 ActionTargetNum = 0;
 TargetActive = false;
 ActionTarget[ChosenAction].ActionEvent.Invoke();
 _Target.GetComponent<AudioSource>().clip = ActionApply;
 _Target.GetComponent<AudioSource>().Play();


 }
 }
  
 } 

 if(Action ==0)
 {
 ActionTargetNum = 0;
 } 

}


}
