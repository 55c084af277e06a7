/*
 * Pickup that stores PrefabMy in the first free cell of the eight GlobalInventary.ItemsPlayer
 * cells, then destroys itself and any DestroyObjectAfter objects. OnMouseOver does this on a left
 * click within DistancePlayer while ActiveMouse is on. ItemAction does it without the click
 * checks, and both invoke AddFunction and spawn a localized message. ItemTakeFast stores and
 * destroys without these. When every cell is full, nothing happens.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ItemWorld : MonoBehaviour
{
	// variables
	public GameObject PrefabMy;
	public string NameResource;
	public bool ActiveMouse;
	public GameObject ObjectText;
	public Sprite IconItem;
	public float DistancePlayer;
	public UnityEvent AddFunction;
	public GameObject[] DestroyObjectAfter;
	public string FileText;
	public int TextString;
	public bool FindStartObjectInventary;
	public Transform Player;
	public float DistanceNow;
	/// <summary>
	/// Set once a cell is filled; it stops the loop from filling more than one cell and decides
	/// whether the pickup goes ahead.
	/// </summary>
	private bool State;
	private int i;

	// constructor
	public ItemWorld()
	{
		ActiveMouse = true;
		DistancePlayer = 2.5f;
	}

	// functions
	public void Start()
	{
		Player = GameObject.FindWithTag("Player").transform;
		// Removes this world copy when PrefabMy already sits in any cell, so a stored item is not
		// offered twice.
		if(FindStartObjectInventary == true) //destroy object if it already exists in the inventory
		{
			for (i = 0; i < 8; i++ ) 
			{
				if(GlobalInventary.ItemsPlayer[i] == PrefabMy)
				{
					Destroy(gameObject);
				}
			}
		}
	}

	public void OnMouseOver()
	{
		if(Input.GetButtonDown("Left Click") && !(Vector3.Distance(Player.position, transform.position) >= DistancePlayer) && ActiveMouse == true)
		{
			for (i = 0; i < 8; i++ ) // put the item into the first empty inventory cell
			{
				if(GlobalInventary.ItemsPlayer[i] == null && !State)
				{
					State = true;
					GlobalInventary.ItemsPlayer[i] = PrefabMy;
				}
			}
				
			if(State == true)
			{
				AddFunction.Invoke();
				GameObject _ObjectText = Instantiate(ObjectText);
				// TextString is one-based, and the line is shown in upper case.
				_ObjectText.GetComponent<Text>().text = System.IO.File.ReadAllLines($"Data/Languages/{GlobalGame.Language}/Episodes/{FileText}.txt")[TextString - 1].ToUpper();
				if(DestroyObjectAfter.Length != 0)
				{
					for (i = 0; i < DestroyObjectAfter.Length; i++)
					{
						Destroy(DestroyObjectAfter[i]);
					}
				}
				Destroy(gameObject);
			}
		}
	}

	public void Update()
	{
		// Recomputed every frame; because it is a public field, it shows in the inspector.
		DistanceNow = Vector3.Distance(Player.position, transform.position);
	}

	public void ActiveMouseComponent(bool _Bool)
	{
		ActiveMouse = _Bool;
	}

	/// <summary>
	/// Changes the pickup range that OnMouseOver checks, 2.5 units by default.
	/// </summary>
	public void DistanceChange(float _Distance)
	{
		DistancePlayer = _Distance;
	}

	public void DestroyObjectFast()
	{
		Destroy(gameObject);
	}

	/// <summary>
	/// With a full inventory nothing happens and the item stays in the world, as with a click.
	/// </summary>
	public void ItemAction()
	{
		for (i = 0; i < 8; i++ ) // put the item into the first empty inventory cell
		{
			if(GlobalInventary.ItemsPlayer[i] == null && !State)
			{
				State = true;
				GlobalInventary.ItemsPlayer[i] = PrefabMy;
			}
		}
		if (State == false)
			return;
				
		AddFunction.Invoke();
		GameObject _ObjectText = Instantiate(ObjectText);
		_ObjectText.GetComponent<Text>().text = System.IO.File.ReadAllLines($"Data/Languages/{GlobalGame.Language}/Episodes/{FileText}.txt")[TextString - 1].ToUpper();
		if(DestroyObjectAfter.Length != 0)
		{
			for (i = 0; i < DestroyObjectAfter.Length; i++)
			{
				Destroy(DestroyObjectAfter[i]);
			}
		}
		Destroy(gameObject);
	}

	/// <summary>
	/// Same storing as ItemAction, but it skips AddFunction and the message, so the pickup gives no
	/// feedback.
	/// </summary>
	public void ItemTakeFast()
	{
		for (i = 0; i < 8; i++ ) // put the item into the first empty inventory cell
		{
			if(GlobalInventary.ItemsPlayer[i] == null && !State)
			{
				State = true;
				GlobalInventary.ItemsPlayer[i] = PrefabMy;
			}
		}
		if (State == false)
			return;

		if(DestroyObjectAfter.Length != 0)
		{
			for (i = 0; i < DestroyObjectAfter.Length; i++)
			{
				Destroy(DestroyObjectAfter[i]);
			}
		}
		Destroy(gameObject);
	}
}
