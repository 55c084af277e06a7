/*
 * Save writes the level and player files through SavingMass, then stores this object's _Position
 * and _Rotation as the player's transform. It also shows the Interface/NewSave prefab unless
 * NoUseSaveTable is set.
 */
using System;

[System.Serializable]
public class SavingPlayer : UnityEngine.MonoBehaviour
{
	public SavingMass MainSave;
	public UnityEngine.Vector3 _Position;
	public UnityEngine.Vector2 _Rotation;
	public bool NoUseSaveTable;

	public SavingPlayer()
	{
	}

	public virtual void Save()
	{
		if (MainSave == null)
		{
			MainSave = UnityEngine.GameObject.FindWithTag("MainSave").gameObject.GetComponent<SavingMass>();
		}
		MainSave.OnExitLevel();
		MainSave.SavePlayer(_Position, _Rotation);
		if (!NoUseSaveTable)
		{
			UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Interface/NewSave"));
		}
	}
}
