/*
 * Lists side cases and shows one at a time with a cross-fade. OnEnable loads saved case state on
 * its first run, writes the completion percentage and selects the first case. ClickCase stores the
 * chosen case's sprite, name and description and sets ReImage. FixedUpdate then fades the shown
 * content out, NextCase swaps in the stored content, and FixedUpdate fades it back in. Inactive
 * cases get a placeholder description and a red-tinted image.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;


[System.Serializable]
public class GamePlayPanel : MonoBehaviour
{
	public Image NoneImg;
	public Image MainImg;
	public RectTransform ChangeImg;
	public Text NameText;
	public Text DescriptionText;
	public CaseAddoneQuest[] CaseMenu;
	[Header("Text Progress")]
	public Text TextGameplayFull;

	Sprite reSprite;
	string reName;
	string reDes;
	bool ActivePlay;

	string StrNo;

	bool fs;
	bool ReImage;
	int i;
	int Namint;

	public void Startfs()
	{
		if (File.Exists("Data/Save/Adq.sav"))
		{
			for (i = 0; i < CaseMenu.Length; i++)
			{
				CaseMenu[i].Load();
			}
		}
	}

	public void OnEnable()
	{
		string[] MenuStr = File.ReadAllLines("Data/Languages/" + GlobalGame.Language + "/Gamint/" + "Menu.txt");
		// Line index 5 of Menu.txt is the text shown in place of a description for inactive cases.
		StrNo = MenuStr[5].ToUpper();
		if (!ActivePlay)
			DescriptionText.text = StrNo;

		if (!fs)
		{
			Startfs();
			fs = true;
		}
		float percent = 0;
		// Each active case adds 25, so four active cases give 100; the label shows the sum.
		for (i = 0; i < CaseMenu.Length; i++)
			if (CaseMenu[i].Active)
				percent += 25;

		TextGameplayFull.text = File.ReadAllLines("Data/Languages/" + GlobalGame.Language + "/Gamint/" + "Menu.txt")[23].ToUpper() + ": " + percent +  "%";


		// NoneImg is made fully transparent so it fades in again from clear.
		CaseMenu[0].Click();
		var noneColor = NoneImg.color;
		noneColor.a = 0;
		NoneImg.color = noneColor;
		NextCase();
	}

	public void FixedUpdate()
	{
		if (ReImage)
		{
			// Each alpha drops by 0.1 per fixed step, so a full fade takes about ten steps. The
			// 0.01 thresholds below absorb float rounding before NextCase swaps content.
			if (!(MainImg.color.a <= 0))
			{
				var mainColor = MainImg.color;
				mainColor.a -= 0.1f;
				MainImg.color = mainColor;
			}
			if (!(NoneImg.color.a <= 0))
			{
				var noneColor = NoneImg.color;
				noneColor.a -= 0.1f;
				NoneImg.color = noneColor;
			}
			if (!(NameText.color.a <= 0))
			{
				var nameColor = NameText.color;
				nameColor.a -= 0.1f;
				NameText.color = nameColor;
			}
			if (!(DescriptionText.color.a <= 0))
			{
				var descriptionColor = DescriptionText.color;
				descriptionColor.a -= 0.1f;
				DescriptionText.color = descriptionColor;
			}
			if (!(DescriptionText.color.a > 0.01f))
				if (!(MainImg.color.a > 0.01f))
					if (!(NoneImg.color.a > 0.01f))
						NextCase();
		}
		else
		{
			// An inactive case tints the main image to (0.7, 0, 0) and fades NoneImg in; an active
			// case restores white.
			if (!ActivePlay)
			{
				var mainColor = MainImg.color;
				mainColor.r = 0.7f;
				mainColor.g = 0;
				mainColor.b = 0;
				MainImg.color = mainColor;
				if (!(NoneImg.color.a >= 1))
				{
					var noneColor = NoneImg.color;
					noneColor.a += 0.1f;
					NoneImg.color = noneColor;
				}
			}
			else
			{
				var mainColor = MainImg.color;
				mainColor.r = 1;
				mainColor.g = 1;
				mainColor.b = 1;
				MainImg.color = mainColor;
			}
			if (!(MainImg.color.a >= 1))
			{
				var mainColor = MainImg.color;
				mainColor.a += 0.1f;
				MainImg.color = mainColor;
			}
			if (!(NameText.color.a >= 1))
			{
				var nameColor = NameText.color;
				nameColor.a += 0.1f;
				NameText.color = nameColor;
			}
			if (!(DescriptionText.color.a >= 1))
			{
				var descriptionColor = DescriptionText.color;
				descriptionColor.a += 0.1f;
				DescriptionText.color = descriptionColor;
			}
		}
	}

	public void NextCase()
	{
		ReImage = false;
		MainImg.sprite = reSprite;
		NameText.text = reName;
		if (ActivePlay)
			DescriptionText.text = reDes;
		else
			DescriptionText.text = StrNo;
	}

	public void ClickCase(Vector2 PointChange, Sprite SpriteCase, int StringName,  string StringDes, bool ActiveCase)
	{
		// fs turns true during the first OnEnable, so no click sound plays before the panel has
		// been enabled once.
		if (fs)
			GetComponent<AudioSource>().Play();
		ReImage = true;
		reSprite = SpriteCase;
		Namint = StringName;
		// StringName is a one-based line in IAQ1.txt, so StringName 1 reads line index 0.
		reName = File.ReadAllLines("Data/Languages/" + GlobalGame.Language + "/Gamint/" + "IAQ1.txt")[Namint - 1];
		reDes = StringDes;
		ActivePlay = ActiveCase;
		// The marker moves at once, while the image and texts wait for the fade-out to finish.
		ChangeImg.anchoredPosition = PointChange;
	}
}
