/*
 * Types a dialogue line into this object's Text a few characters at a time, playing a pitched blip
 * at each step, and fades the text and panel in or out. TextDialog starts a line and sets its
 * pace. Update advances the line only while tm is zero, and FixedUpdate counts tm down. End fades
 * everything out and then deactivates RootObject; StopEnd cancels the fade-out.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
[Serializable]

public class UI_TextDialogue : MonoBehaviour
{
	public GameObject RootObject;
	public Image PanelDialogue;
	public Image IconPersonage;
	public int TimeText;
	public DialogueNameLength NameText;
	public Text TextName;
	[NonSerialized]
	private Text txt;
	[NonSerialized]
	private string txtAuto;
	[NonSerialized]
	private int tm;
	[NonSerialized]
	private int i;
	[NonSerialized]
	private AudioSource au;
	[NonSerialized]
	private bool St;
	[NonSerialized]
	private float VolSt;
	public bool ending;
	public virtual void Awake ()
	{
		// Text and AudioSource must be on this same GameObject.
		this.txt = GetComponent<Text>();
		au = GetComponent<AudioSource>();
		au.volume = 0.35f;
		VolSt = au.volume;
		txtAuto = string.Empty;
	}

	public virtual void Update ()
	{
		if (!(tm > 0))
		{
			if (i <= txtAuto.Length)
			{
				au.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
				au.PlayOneShot(au.clip, VolSt + UnityEngine.Random.Range(0.1f, -0.1f));
				txt.text = txtAuto.Substring(0, i);
				// Advances 1 to 1+10/TimeText characters. With TimeText 5 that is Range(1,4), so 1
				// to 3; at 11 or above the step is always 1. TimeText must be nonzero.
				i += UnityEngine.Random.Range(1, 2 + 10 / TimeText);
			}
			if (i > txtAuto.Length)
			{
				// Once i passes the end, the whole string is shown.
				txt.text = txtAuto.Substring(0, txtAuto.Length);
			}
			// Larger TimeText means more physics steps between reveals, so slower typing.
			tm = this.TimeText;
		}
		if (i >= txtAuto.Length && !St)
		{
			St = true;
		}
	}

	public virtual void FixedUpdate ()
	{
		// The icon's alpha follows the panel's alpha on every physics step.
		float panelAlpha = PanelDialogue.color.a;
		Color iconColor = IconPersonage.color;
		iconColor.a = panelAlpha;
		IconPersonage.color = iconColor;
		if (!ending)
		{
			if (!(this.txt.color.a >= 1f))
			{
				Color textColor = this.txt.color;
				textColor.a += 0.1f;
				this.txt.color = textColor;
			}
			if (!(this.PanelDialogue.color.a >= 1f))
			{
				Color panelColor = this.PanelDialogue.color;
				panelColor.a += 0.1f;
				this.PanelDialogue.color = panelColor;
			}
			if (this.tm > 0)
			{
				tm--;
			}
		}
		else
		{
			if (!(this.txt.color.a <= 0f))
			{
				Color textColor = this.txt.color;
				textColor.a -= 0.1f;
				this.txt.color = textColor;
			}
			if (!(this.PanelDialogue.color.a <= 0f))
			{
				Color panelColor = this.PanelDialogue.color;
				panelColor.a -= 0.1f;
				this.PanelDialogue.color = panelColor;
			}
			// RootObject turns off only after the text, the panel and the name text have all faded
			// below 0.01.
			if (!(this.PanelDialogue.color.a >= 0.01f) && !(this.txt.color.a >= 0.01f) && !(this.TextName.color.a >= 0.01f))
			{
				this.RootObject.SetActive(false);
			}
		}
	}

	public virtual void OnEnable ()
	{
		ending = false;
	}

	public virtual void End ()
	{
		ending = true;
		this.NameText.EndName();
	}

	public virtual void StopEnd ()
	{
		ending = false;
		this.NameText.StopEndName();
	}

	public virtual void TextDialog (string _Text, int _speed)
	{
		this.txt.text = string.Empty;
		txtAuto = _Text;
		St = false;
		i = 0;
		this.TimeText = _speed;
	}

	public virtual void Main ()
	{
	}
}
