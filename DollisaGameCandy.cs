/*
 * While ActiveCandy(true) is set, each frame moves the object a tenth of the remaining distance
 * toward a fixed local point. DestroyObject removes it.
 */
using System;

using UnityEngine;







using UnityEngine.Events;


[Serializable]
public class DollisaGameCandy : MonoBehaviour
{
	bool Active;
	
	public virtual void  Start (){
	}
	
	
	public virtual void  Update (){
		if(Active)
		{
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(0.1417F, 1.081F, - 0.8765F), Vector3.Distance(transform.localPosition, new Vector3(0.1417F, 1.081F, - 0.8765F)) / 10);
		}
	}
	
	
	public virtual void  ActiveCandy ( bool Bool  ){
		Active = Bool;
	}
	
	
	public virtual void  DestroyObject (){
		Destroy(gameObject);
	}
	public virtual void Main(){}
	
}
