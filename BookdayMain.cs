/*
 * Shows a book whose pages are spawned prefab instances, animated and retextured as the reader
 * turns forward or back. Update watches Active, which ActiveBookday sets, and runs BookStart or
 * BookFinish once per change. It holds both off while GlobalInterfaceC.PlayerRunTimeAnim is set.
 * BookStart builds the first spread, and BookdayRightPaper and BookdayLeftPaper each spawn one new
 * page per turn. Update destroys the covered page once its animator clears "End". StopList blocks
 * turning while a turn animation runs, and Dontmove blocks it from BookPut until the next
 * BookStart.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.Events;
using System.IO;
using UnityEngine.UI;
using System;

[System.Serializable]
public class BookdayMain : MonoBehaviour {

	public bool Active;
	/// <summary>
	/// Three reusable page slots. PaperBook marks the most recent one and wraps from 2 to 0, so
	/// each new page overwrites the slot used three spawns earlier.
	/// </summary>
	private GameObject[] BookPaper = new GameObject[3];
	private Animator[] AnimatorsPaper = new Animator[3];
	private Renderer[] RendPapers = new Renderer[3];

	public GameObject PaperPrefab;
	private int PaperBook;

	private GameObject PaperBookRight, PaperBookLeft;
	public Texture[] PapersTextures;
	/// <summary>
	/// Index into PapersTextures of the left texture on the current spread; it starts at 0 and
	/// moves in steps of two.
	/// </summary>
	public int PaperTextures;

	bool ActiveStart;

	bool StopList;
	Animator AnimList;
	bool EndListState;
	/// <summary>
	/// The page the current turn covers; Update sinks it and then destroys it.
	/// </summary>
	GameObject PaperDestroy;

	bool Dontmove;

	public AudioClip[] AudioClipPapers;
	public AudioClip SoundTakeBook, SoundPuBook;
	bool tipbl;

	AudioSource Audi;
	bool AudioState;

	public UnityEvent TakeEvent, DropEvent;

	[Header("Tip")]
	public GameObject TipObject;
	public string TextFile;
	public int NumberText;
	// Use this for initialization
	public void Start ()
	{
		StopList = false;
		Audi = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	public void Update ()
	{
		// Comparing against ActiveStart makes BookStart and BookFinish each run once per change of
		// Active, not every frame.
		if (Active && !ActiveStart && !GlobalInterfaceC.PlayerRunTimeAnim)
			BookStart();
		if (!Active && ActiveStart && !GlobalInterfaceC.PlayerRunTimeAnim)
			BookFinish();
		if (AnimList != null)
		{
			// While the turning page's animator still reports "End", turns are blocked and any
			// covered page sinks 0.000015 units per frame beneath the new one.
			if (AnimList.GetBool("End"))
			{
				EndListState = true;
				StopList = true;
				if (PaperDestroy != null)
				{
					Vector3 position = PaperDestroy.transform.position;
					position.y -= 0.000015f;
					PaperDestroy.transform.position = position;
				}
			}
			// When "End" falls after having been seen true, the turn is finished, so the covered
			// page is removed and turning is allowed again.
			if (!AnimList.GetBool("End") && EndListState)
			{
				Destroy(PaperDestroy);
				EndListState = false;
				StopList = false;
			}
		}
	}

	void BookStart()
	{
		if (!tipbl)
			if (TipObject != null)
			{
				GameObject tip = Instantiate(TipObject);
				// NumberText is a one-based line number, so NumberText 3 shows line index 2 of the
				// episode file in upper case; tipbl limits the tip to the first opening.
				tip.GetComponent<TextRamkaDisplay>().TextIn = File.ReadAllLines("Data/Languages/" + GlobalGame.Language + "/Episodes/" + TextFile + ".txt")[NumberText - 1].ToUpper();
				tipbl = true;
			}
		Dontmove = false;
		TakeEvent.Invoke();
		Audi.clip = AudioClipPapers[UnityEngine.Random.Range(0, AudioClipPapers.Length)];
		Audi.Play();
		AudioState = false;
		// Resets to the first spread and turns the collider off until BookFinish turns it back on.
		PaperTextures = 0;
		GetComponent<BoxCollider>().enabled = false;
		// Slot 0 becomes the left page with texture 0. Slot 1 becomes the right page with texture
		// 1 on material 1 and texture 2 on material 0, and its animator gets Next and End set.
		BookPaper[0] = Instantiate( PaperPrefab, transform.position, transform.rotation, transform );
		RendPapers[0] = BookPaper[0].transform.Find("ListBook").GetComponent<Renderer>();
		AnimatorsPaper[0] = BookPaper[0].GetComponent<Animator>();
		PaperBookLeft = BookPaper[0];
		RendPapers[0].materials[1].mainTexture = PapersTextures[0];

		BookPaper[1] = Instantiate(PaperPrefab, transform.position, transform.rotation, transform);
		RendPapers[1] = BookPaper[1].transform.Find("ListBook").GetComponent<Renderer>();
		AnimatorsPaper[1] = BookPaper[1].GetComponent<Animator>();
		AnimatorsPaper[1].SetBool("Next", true);
		PaperBookRight = BookPaper[1];
		RendPapers[1].materials[1].mainTexture = PapersTextures[1];
		RendPapers[1].materials[0].mainTexture = PapersTextures[2];
		AnimList = PaperBookRight.GetComponent<Animator>();
		AnimList.SetBool("End", true);
		// The next spawned page goes into slot 2.
		PaperBook = 1;
		ActiveStart = true;
	}

	public void BookPut()
	{
		// AudioState lets only the first of BookPut or BookTake play its sound until BookStart or
		// BookFinish clears it. Every page animator is then given Next false and End true.
		Dontmove = true;
		DropEvent.Invoke();
		if (!AudioState)
		{
			AudioState = true;
			Audi.clip = SoundTakeBook;
			Audi.Play();
		}
		if (PaperDestroy != null)
			PaperDestroy.GetComponent<Animator>().SetBool("Next", false);
		if (AnimatorsPaper[0] != null)
			AnimatorsPaper[0].SetBool("Next", false);
		if (AnimatorsPaper[1] != null)
			AnimatorsPaper[1].SetBool("Next", false);
		if (AnimatorsPaper[2] != null)
			AnimatorsPaper[2].SetBool("Next", false);
		if (AnimatorsPaper[0] != null)
			AnimatorsPaper[0].SetBool("End", true);
		if (AnimatorsPaper[1] != null)
			AnimatorsPaper[1].SetBool("End", true);
		if (AnimatorsPaper[2] != null)
			AnimatorsPaper[2].SetBool("End", true);
	}

	public void BookTake()
	{
		// Stays silent when BookPut has already played since the last start or finish.
		if (!AudioState)
		{
			AudioState = true;
			Audi.clip = SoundPuBook;
			Audi.Play();
		}
	}

	void BookFinish()
	{
		AudioState = false;
		GetComponent<BoxCollider>().enabled = true;
		StopList = false;
		ActiveStart = false;
	}

	public void ActiveBookday(bool Bool) => Active = Bool;

	public void BookdayLeftPaper()
	{
		// Turning back needs no running turn, an opened book, a spread past the first and no
		// pending BookPut.
		if (!StopList && ActiveStart && PaperTextures != 0 && !Dontmove)
		{
			Audi.clip = AudioClipPapers[UnityEngine.Random.Range(0, AudioClipPapers.Length)];
			Audi.Play();
			PaperTextures -= 2;
			PaperDestroy = PaperBookRight;
			PaperBook++;
			AnimList = PaperBookLeft.GetComponent<Animator>();
			// Example: with PaperBook at 2 the increment gives 3, which wraps to 0, so the new
			// left page goes into slot 0. The old left page turns back and becomes the right page.
			if (PaperBook > 2)
			{
				PaperBook = 0;
				PaperBookLeft.GetComponent<Animator>().SetBool("Next", true);
				PaperBookLeft.GetComponent<Animator>().SetBool("End", true);
				PaperBookRight = PaperBookLeft;
			}
			if (PaperBook <= 2)
			{
				PaperBookLeft.GetComponent<Animator>().SetBool("Next", true);
				PaperBookLeft.GetComponent<Animator>().SetBool("End", true);
				PaperBookRight = PaperBookLeft;
			}
			BookPaper[PaperBook] = Instantiate(PaperPrefab, transform.position, transform.rotation, transform);
			PaperBookLeft = BookPaper[PaperBook];
			RendPapers[PaperBook] = BookPaper[PaperBook].transform.Find("ListBook").GetComponent<Renderer>();
			AnimatorsPaper[PaperBook] = BookPaper[PaperBook].GetComponent<Animator>();
			// Example going from 4 to 2: the new left page gets texture 1 on material 1 and
			// texture 2 on material 0. On the first spread material 1 is left unset.
			if (PaperTextures != 0)
				RendPapers[PaperBook].materials[1].mainTexture = PapersTextures[PaperTextures - 1];

			RendPapers[PaperBook].materials[0].mainTexture = PapersTextures[PaperTextures];
		}
	}

	public void BookdayRightPaper()
	{
		// Turning forward needs the next spread's left texture to exist. With six textures
		// PaperTextures can go from 0 to 2 to 4 and then stops.
		if (!StopList && ActiveStart && PaperTextures < PapersTextures.Length - 2 && !Dontmove)
		{
			Audi.clip = AudioClipPapers[UnityEngine.Random.Range(0, AudioClipPapers.Length)];
			Audi.Play();
			PaperTextures += 2;
			PaperDestroy = PaperBookLeft;
			PaperBook++;
			// The old right page turns over to become the left page, and the old left page is
			// destroyed once that animation ends.
			AnimList = PaperBookRight.GetComponent<Animator>();
			if (PaperBook > 2)
			{
				PaperBook = 0;
				PaperBookRight.GetComponent<Animator>().SetBool("Next", false);
				PaperBookRight.GetComponent<Animator>().SetBool("End", true);
				PaperBookLeft = PaperBookRight;
			}
			if (PaperBook <= 2)
			{
				PaperBookRight.GetComponent<Animator>().SetBool("Next", false);
				PaperBookRight.GetComponent<Animator>().SetBool("End", true);
				PaperBookLeft = PaperBookRight;
			}
			BookPaper[PaperBook] = Instantiate(PaperPrefab, transform.position, transform.rotation, transform);
			PaperBookRight = BookPaper[PaperBook];
			RendPapers[PaperBook] = BookPaper[PaperBook].transform.Find("ListBook").GetComponent<Renderer>();
			AnimatorsPaper[PaperBook] = BookPaper[PaperBook].GetComponent<Animator>();
			// The new right page gets texture PaperTextures+1 on material 1 and PaperTextures+2 on
			// material 0, each only when that index is in range.
			AnimatorsPaper[PaperBook].SetBool("StartBoolStartOpen", true);
			AnimatorsPaper[PaperBook].SetBool("Next", true);
			// With an odd texture count the last spread has no right-hand texture, so no front is set.
			if (PapersTextures.Length > PaperTextures + 1)
				RendPapers[PaperBook].materials[1].mainTexture = PapersTextures[PaperTextures + 1];
			if(PapersTextures.Length > PaperTextures +2)
			RendPapers[PaperBook].materials[0].mainTexture = PapersTextures[PaperTextures + 2];
		}
	}

	/// <summary>
	/// Destroys whatever the three slots hold; the book's flags and indices keep their values.
	/// </summary>
	public void Clear()
	{
		if (BookPaper[0] != null)
			Destroy(BookPaper[0]);
		if (BookPaper[1] != null)
			Destroy(BookPaper[1]);
		if (BookPaper[2] != null)
			Destroy(BookPaper[2]);
	}
}
