/*
 * Moves a Rigidbody character from axis input: Speed is added to velocity every frame, scaled x/3
 * and z/2, against drag 15. The sprite is mirrored toward horizontal input, and the Run animator
 * bool follows whether Speed is nonzero. Space starts a dodge through the Flip animator bool:
 * Speed snaps to ±1 per axis, an extra push is added, drag drops to 5, and input is ignored while
 * Flip stays true.
 */
using UnityEngine;

[System.Serializable]
public class HiklPlayer : MonoBehaviour {
	
	float Scx;
	
	Animator Anim;
	
	Vector2 Speed;
	
	Rigidbody Rg;
	
	bool Run;
	
	// Use this for initialization
	void Start () {
		
		Scx = transform.localScale.x;
		
		Anim = GetComponent<Animator>();
		
		Rg = GetComponent<Rigidbody>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		//Run animation start
		if(Speed.x != 0 || Speed.y != 0)
			Anim.SetBool("Run", true);
		
		//Run animation end
		if(Speed.x == 0 && Speed.y == 0)
			Anim.SetBool("Run", false);
		
		
		// Added every frame rather than once; the drag set below keeps the resulting speed
		// bounded.
		Rg.velocity += new Vector3 (Speed.x / 3, 0, Speed.y / 2);
		
		
		
		
		//Flip
		if(Input.GetButtonDown("Space") && Anim.GetBool("Flip") == false)
		{
			
			//Speed from transform
			if(Speed.x == 0 && Speed.y == 0)
			{
				// With no input the dodge goes the way the sprite faces; an x scale of exactly 0
				// leaves Speed zero.
				if(transform.localScale.x > 0)
					Speed.x = 1;
			
				if(transform.localScale.x < 0)
					Speed.x = -1;
			}
			
			//Speed not from transform
			if(Speed.x > 0)
				Speed.x = 1;
			
			if(Speed.x < 0)
				Speed.x = -1;
			
			if(Speed.y > 0)
				Speed.y = 1;
			
			if(Speed.y < 0)
				Speed.y = -1;
			
			Anim.SetBool("Run", false);
			
			Rg.velocity += new Vector3 (Speed.x / 3, 0, Speed.y / 2.5f);
			
			Anim.SetBool("Flip", true);
			
		}
		
		if(Anim.GetBool("Flip") == false)
		{
			Rg.drag = 15;
			
			// Speed is refreshed only outside a dodge, so during Flip the snapped Speed keeps
			// being added at the top of Update.
			Speed = new Vector2 (Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
			
			Vector3 Scale;
			
			if(Input.GetAxis("Horizontal") > 0)
			{
				Scale = transform.localScale;
				Scale.x = Scx;
				transform.localScale = Scale;
			}
			
			if(Input.GetAxis("Horizontal") < 0)
			{
				Scale = transform.localScale;
				Scale.x = -Scx;
				transform.localScale = Scale;
			}
		}
		
		if(Anim.GetBool("Flip") == true)
			Rg.drag = 5;
	}
}
