/*
 * Left clicks on this object toggle an automation while the player is within 1.2 units. One click
 * invokes the activate event and sets the GlobalInterfaceC player-animation flags. The next click
 * invokes the deactivate event and releases player movement. Start must find a Player-tagged
 * object first.
 */
using System;


using UnityEngine;


using UnityEngine.SceneManagement;


using UnityStandardAssets.Characters.FirstPerson;


using UnityEngine.UI;








using UnityEngine.Events;





[Serializable]
public class ButtonAutomation : MonoBehaviour
{
	public string az;
	public UnityEvent FunctionActiveAutomation;
	public UnityEvent FunctionDeactiveAutomation;
	bool activeauto;
	bool state;
	Transform Player;
	GameObject GameControl;
	
	
	public virtual void  Start (){
		Player = GameObject.FindWithTag("Player").transform;
		GameControl = GameObject.FindWithTag("GameController");
	}
	
	
	public virtual void  Update (){
	}
	
	
	public virtual void  OnMouseOver (){
		if(Input.GetButtonDown("Left Click"))
		{
			if(Vector3.Distance(Player.position, transform.position) < 1.2F)
			{
				if(activeauto == false)
				{
					activeauto = true;
					state = true;
					FunctionActiveAutomation.Invoke();
					GlobalInterfaceC.PlayerPositionAnim = new Vector3(2.756F, 0.645F, 3.958F);
					GlobalInterfaceC.PlayerAnim = true;
					GlobalInterfaceC.PlayerStopMove = true;
					GlobalInterfaceC.PlayerStopEyes = true;
				}
				// state was set true just above on an activating click, so this branch skips that
				// same click. The following click finds state false and deactivates.
				if(activeauto && state == false)
				{
					activeauto = false;
					FunctionDeactiveAutomation.Invoke();
					GlobalInterfaceC.PlayerStopMove = false;
				}
				state = false;
			}
		}
	}
	public virtual void Main(){}
	
}
