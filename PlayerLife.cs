/*
 * Fires EventDead when the player dies, either through a direct PlayerDead call or through another
 * script setting GlobalInterface.Dead, which Update polls; StateDead keeps Update from firing it
 * again.
 */
using System;

[System.Serializable]
public class PlayerLife : UnityEngine.MonoBehaviour
{
	public UnityEngine.Events.UnityEvent EventDead;
	public UnityEngine.Events.UnityEvent[] PlayerEventJV;
	private bool StateDead;

	public PlayerLife()
	{
	}

	public virtual void Update()
	{
		if (!StateDead && GlobalInterface.Dead)
		{
			StateDead = true;
			PlayerDead();
		}
	}

	public virtual void PlayerDead()
	{
		StateDead = true;
		if (!GlobalInterface.Dead)
		{
			GlobalInterface.Dead = true;
		}
		EventDead.Invoke();
	}

	public virtual void EventNumberPlayerJV(int _Number)
	{
		PlayerEventJV[_Number].Invoke();
	}
}
