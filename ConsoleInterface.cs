/*
 * Runs a toggleable in-game console whose object persists across scene loads. Update shows or
 * hides the panel and its companion objects on the Console button, remembers and restores the
 * previously selected UI object, and handles Up/Down history browsing. Enter logs and stores each
 * submitted line, hands it to both command handlers, and plays the attached sound when either
 * handler or the built-in clear command reports it handled.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ConsoleInterface : UnityEngine.MonoBehaviour
{
	private UnityEngine.AudioSource Au;
	public UnityEngine.UI.InputField Inpf;
	public UnityEngine.GameObject Console;
	private bool ConsoleActive = false;
	private UnityEngine.GameObject ObjectLast;
	public UnityEngine.GameObject[] ActivationObjects;
	private int i;
	/// <summary>
	/// Counts down a two-frame refocus: at 2 the selection is cleared, at 1 the console is selected
	/// again, so the input field regains focus after opening or submitting.
	/// </summary>
	private int Bd = 0;
	public UnityEngine.UI.Text InfoTxt;
	private string StrokaLog;
	/// <summary>
	/// History of up to 50 submitted commands; LastI is the next slot to write and LastArrow the
	/// entry shown while browsing.
	/// </summary>
	private string[] StringLast;
	private int LastI;
	private int LastArrow;

	[UnityEngine.HeaderAttribute("Another Console")]
	public ConsoleClassicPart ConsoleClassic;
	public CnslPart1 ConsolePart1;

	public ConsoleInterface() => StringLast = new string[50];

	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
	}

	public virtual void Start()
	{
		Au = GetComponent<AudioSource>();
	}

	public virtual void Update()
	{

		if (Input.GetButtonDown("Console"))
		{
			ConsoleActive = !ConsoleActive;
			if (ConsoleActive)
			{
				Console.SetActive(true);
				i = 0;
				while (i < ActivationObjects.Length)
				{
					ActivationObjects[i].SetActive(true);
					i++;
				}
				// The prior selection is kept only if it isn't the console itself, so closing
				// returns focus to whatever was selected before opening.
				if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject != Console)
				{
					ObjectLast = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
				}
				UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(Console);
				Inpf.text = string.Empty;
				Bd = 2;
			}
			else
			{
				EndConsole();
			}
		}

		if (Bd > 0)
		{
			if (Bd == 2)
			{
				UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
			}
			if (Bd == 1)
			{
				UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(Console);
			}
			Bd--;
		}
		if (ConsoleActive)
		{
			if (Input.GetKeyDown(KeyCode.UpArrow))
			{
				if (LastArrow > 0) LastArrow--;
				Inpf.text = StringLast[LastArrow];
			}
			if (Input.GetKeyDown(KeyCode.DownArrow))
			{
				if (LastArrow < StringLast.Length - 1)
				{
					// Down advances only past filled slots; at or beyond LastI the cursor is
					// pinned to LastI, the blank slot after the newest entry, and the field is
					// emptied.
					if (StringLast[LastArrow] != string.Empty)
					{ 
						LastArrow++; Inpf.text = StringLast[LastArrow];
					}
					else
					{
						Inpf.text = string.Empty;
					}
				}
				if (LastArrow >= LastI) { LastArrow = LastI; Inpf.text = string.Empty; }
			}
		}
	}

	public virtual void EndConsole()
	{
		Console.SetActive(false);
		Bd = 0;
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(ObjectLast);
		i = 0;
		while (i < ActivationObjects.Length)
		{
			ActivationObjects[i].SetActive(false);
			i++;
		}
	}

	public virtual void Info(string str)
	{
		string log = InfoTxt.text;
		InfoTxt.text = str + "\n" + log;
		// Newest lines go first, so cutting the text to its first 1023 characters drops the oldest
		// lines at the end.
		if (InfoTxt.text.Length > 1023)
		{
			log = string.Empty;
			i = 0;
			while (i < 1023)
			{
				log = log + InfoTxt.text[i];
				i++;
			}
			InfoTxt.text = log;
		}
	}

	public virtual void Enter()
	{

		string command = Inpf.text;

		// Empty input and a lone "`" are neither logged nor stored in history, but they still
		// reach the handlers below.
		if (!(command == string.Empty) & !(command == "`"))
		{
			Info(command);

			LastArrow = LastI + 1;
			StringLast[LastI] = command;
			LastI++;
			// With all 50 slots filled, every entry shifts down one and the oldest is dropped;
			// LastI returns to 49, so the next command overwrites the last slot.
			if (LastI == StringLast.Length)
			{
				int g = 0;
				while (g < StringLast.Length - 1)
				{
					StringLast[g] = StringLast[g + 1];
					g++;
				}
				LastI--;
				LastArrow = LastI;
			}
		}

		bool handled = ConsoleClassic.Call(command);
		// Both handlers run; a true from either plays the sound.
		handled |= ConsolePart1.Call(command);

		// Checked after both handlers; it empties the log and then writes one confirmation line.
		if (command == "clear")
		{
			handled = true;
			InfoTxt.text = string.Empty;
			Info("Clear!");
		}

		if (handled)
		{
			Au.Play();
		}
		Inpf.text = string.Empty;
		// Restarts the two-frame refocus so the field is ready for the next command.
		Bd = 2;
	}

	public virtual void Main()
	{
	}
}
