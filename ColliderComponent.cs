/*
 * Lets an event switch the BoxCollider on this object on or off.
 */
using System;
using UnityEngine;

[Serializable]
public class ColliderComponent : MonoBehaviour
{
	public virtual void Start ()
	{
	}

	
	public virtual void Update ()
	{
	}
	
	public virtual void BoxActivation ( bool x )
	{
		GetComponent<BoxCollider>().enabled = x;
	}
}
