/*
 * Holds a button object reference; its Main method does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class ActionButtonsController : MonoBehaviour
{
	public GameObject ButtonAction;

	public ActionButtonsController() {}

	public virtual void Main()
	{
	}

}
