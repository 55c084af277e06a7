/*
 * Carryable world object. Clicking it within _Distance parents it to the "KeepsItem" holder,
 * records it as the held item globally and eases it there each frame; pressing Space while it is
 * held drops it below its current spot. ItemTake handles both transitions, fires TakeItem or
 * PutItem and plays a random take or drop clip. Only one item can be held, because pickup needs
 * GlobalInterfaceC.KeepsItem to be null.
 */
using System;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine;
using UnityEngine.Events;

public class ItemKeepsWorld : MonoBehaviour
{
	// variables
	public bool MouseClick;
	public float _Distance;
	public float SpeedWalk;
	public Vector3 RotationKeeps;
	public Vector3 RotationPut;
	public float Put;
	public GameObject ItemMyPrefab;
	public UnityEvent TakeItem;
	public UnityEvent PutItem;
	public AudioClip[] SoundTake;
	public AudioClip[] SoundDrop;
	[Header("Tip")]
	public GameObject TipObject;
	public string TextFile;
	public int  NumberText;
	private AudioSource Aud;
	private Quaternion Rot;
	private Transform KeepsItemObject;
	private Transform Player;
	private bool ItemTakeThis;
	/// <summary>
	/// Rest position the item eases toward while not held; it starts at the spawn position, so an
	/// untouched item stays put.
	/// </summary>
	private Vector3 PositionOff;
	/// <summary>
	/// Set only by the click and Space paths, so ItemTake called from anywhere else plays no sound.
	/// </summary>
	private bool SoundKey;
	private bool tipbl;

	// constructor
	public ItemKeepsWorld()
	{
		SpeedWalk = 0.9f;
		RotationKeeps = new Vector3(-90, 0, 0);
		RotationPut = new Vector3(-90, 0, 0);
		Put = 0.6f;
	}

	// functions
	public void Start()
	{
		PositionOff = transform.position;
		KeepsItemObject = GameObject.FindWithTag("KeepsItem").transform;
		Player = GameObject.FindWithTag("Player").transform;
		Aud = GetComponent<AudioSource>();

	}

	public void Update()
	{
		if(ItemTakeThis == true)
		{
			// Each frame's step is a quarter of the player distance; at 2 units away it moves up
			// to 0.5, so it slows as it nears.
			transform.position = Vector3.MoveTowards(transform.position, KeepsItemObject.position, Vector3.Distance(Player.position, transform.position) / 4);
			transform.localRotation = Quaternion.Lerp(transform.localRotation, Rot, 0.2f);
			// Dropping works only once the item is closer than 0.1 units to the player's position.
			if(Input.GetButtonDown("Space") && !(Vector3.Distance(Player.position, transform.position) >= 0.1f))
			{
				// Drop point is Put units below the item's current position, 0.6 by default.
				PositionOff = transform.position - new Vector3(0, Put, 0);
				SoundKey = true;
				ItemTake(false);
			}
		}

		if(ItemTakeThis == false)
		{
			transform.position = Vector3.MoveTowards(transform.position, PositionOff, Vector3.Distance(Player.position, PositionOff) / 2.7f);
			transform.localRotation = Quaternion.Lerp(transform.localRotation, Rot, 0.5f);
		}
	}

	public void OnMouseOver()
	{
		if(Input.GetButtonDown("Left Click") && !(Vector3.Distance(Player.position, transform.position) >= _Distance) && MouseClick == true)
		{
			SoundKey = true;
			ItemTake(true);
		}
	}

	public void ActiveComponent(bool Bool)
	{
		MouseClick = Bool;
	}

	public void ItemTake(bool Bool)
	{
		if(Bool == true && GlobalInterfaceC.KeepsItem == null)
		{
			if(!tipbl && TipObject != null)
			{
				GameObject _TipObject = Instantiate(TipObject);
				// NumberText is one-based, and tipbl limits the tip to the first pickup.
				_TipObject.GetComponent<TextRamkaDisplay>().TextIn = System.IO.File.ReadAllLines($"Data/Languages/{GlobalGame.Language}/Episodes/{TextFile}.txt")[NumberText - 1].ToUpper();
				tipbl = true;
			}

			transform.SetParent(KeepsItemObject);
			Rot.eulerAngles = RotationKeeps;
			GlobalInterfaceC.KeepsItem = ItemMyPrefab;
			ItemTakeThis = true;
			if(Aud)
			{
				if(SoundKey == true)
				{
					Aud.clip = SoundTake[UnityEngine.Random.Range(0, SoundTake.Length)];
					Aud.Play();
				}
			}
			TakeItem.Invoke();
			GlobalInterfaceC.SpeedWalkKeep = SpeedWalk;
		}

		if(Bool == false)
		{
			if(ItemTakeThis == true)
			{
				transform.SetParent(null);
				Rot.eulerAngles = RotationPut;
				GlobalInterfaceC.KeepsItem = null;
				ItemTakeThis = false;
				if(Aud)
				{
					if(SoundKey == true)
					{
						Aud.clip = SoundDrop[UnityEngine.Random.Range(0, SoundDrop.Length)];
						Aud.Play();
					}
				}
				PutItem.Invoke();
			}
		}
		SoundKey = false;
	}

	// more
	public void OnDestroy()
	{
		if(ItemTakeThis == true)
		{
			// Frees the global held-item slot so another item can be taken after this one is
			// destroyed.
			GlobalInterfaceC.KeepsItem = null;
		}
	}
}
