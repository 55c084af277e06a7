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

	/// <summary>
	/// Loads every case only when the bonus quest save file exists; without it the cases keep their
	/// inspector state.
	/// </summary>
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
		bool ba = true;
		// Menu.txt must have at least 24 lines: index 5 is the locked-case text and index 23 the
		// progress label.
		string[] MenuStr = File.ReadAllLines("Data/Languages/" + GlobalGame.Language + "/Gamint/" + "Menu.txt");
		StrNo = MenuStr[5].ToUpper();
		if (!ActivePlay)
			DescriptionText.text = StrNo;

		// Cases are loaded once, on the first enable, so later enables keep the state already in
		// memory.
		if (!fs)
		{
			Startfs();
			fs = true;
		}
		float conv;
		conv = default(float);
		// Each active case adds 25, so four active cases give 100; the label shows the sum.
		for (i = 0; i < CaseMenu.Length; i++)
			if (CaseMenu[i].Active == ba)
				conv += 25;

		TextGameplayFull.text = File.ReadAllLines("Data/Languages/" + GlobalGame.Language + "/Gamint/" + "Menu.txt")[23].ToUpper() + ": " + conv +  "%";


		// Clicking the first case sets the pending sprite and texts, and NextCase then shows them
		// straight away.
		CaseMenu[0].Click();
		var conA = NoneImg.color;
		Color conB;
		conA.a = 0;
		NoneImg.color = conB = conA;
		NextCase();
	}

	/// <summary>
	/// While ReImage is set, the image and texts fade out by 0.1 per step; once all are near zero,
	/// NextCase swaps in the new case and fading back in starts.
	/// </summary>
	public void FixedUpdate()
	{
		bool gf = true;
		if (ReImage == gf)
		{
			if (!(MainImg.color.a <= 0))
			{
				float ca2 = MainImg.color.a - 0.1f;
				var cb2 = MainImg.color;
				Color cc2;
				cb2.a = ca2;
				MainImg.color = cc2 = cb2;
			}
			if (!(NoneImg.color.a <= 0))
			{
				float ca2 = NoneImg.color.a - 0.1f;
				var cb2 = NoneImg.color;
				Color cc2;
				cb2.a = ca2;
				NoneImg.color = cc2 = cb2;
			}
			if (!(NameText.color.a <= 0))
			{
				float ca = NameText.color.a - 0.1f;
				var cb = NameText.color;
				Color cc;
				cb.a = ca;
				NameText.color = cc = cb;
			}
			if (!(DescriptionText.color.a <= 0))
			{
				float ca = DescriptionText.color.a - 0.1f;
				var cb = DescriptionText.color;
				Color cc;
				cb.a = ca;
				DescriptionText.color = cc = cb;
			}
			if (!(DescriptionText.color.a > 0.01f))
				if (!(MainImg.color.a > 0.01f))
					if (!(NoneImg.color.a > 0.01f))
						NextCase();
		}
		else
		{
			// A locked case tints the main image dark red (0.7, 0, 0) and fades in the lock
			// overlay; an open case restores white.
			if (!ActivePlay)
			{
				float ca = 0.7f;
				var cb = MainImg.color;
				Color cc;
				cb.r = ca;
				MainImg.color = cc = cb;
				int ca1 = 0;
				var cb1 = MainImg.color;
				Color cc1;
				cb1.g = ca1;
				MainImg.color = cc1 = cb1;
				int ca2 = 0;
				var cb2 = MainImg.color;
				Color cc2;
				cb2.b = ca2;
				MainImg.color = cc2 = cb2;
				if (!(NoneImg.color.a >= 1))
				{
					float ca3 = NoneImg.color.a + 0.1f;
					var cb3 = NoneImg.color;
					Color cc3;
					cb3.a = ca3;
					NoneImg.color = cc3 = cb3;
				}
			}
			else
			{
				int ca = 1;
				var cb = MainImg.color;
				Color cc;
				cb.r = ca;
				MainImg.color = cc = cb;
				int ca1 = 1;
				var cb1 = MainImg.color;
				Color cc1;
				cb1.g = ca1;
				MainImg.color = cc1 = cb1;
				int ca2 = 1;
				var cb2 = MainImg.color;
				Color cc2;
				cb2.b = ca2;
				MainImg.color = cc2 = cb2;
			}
			if (!(MainImg.color.a >= 1))
			{
				float ca2 = MainImg.color.a + 0.1f;
				var cb2 = MainImg.color;
				Color cc2;
				cb2.a = ca2;
				MainImg.color = cc2 = cb2;
			}
			if (!(NameText.color.a >= 1))
			{
				float ca = NameText.color.a + 0.1f;
				var cb = NameText.color;
				Color cc;
				cb.a = ca;
				NameText.color = cc = cb;
			}
			if (!(DescriptionText.color.a >= 1))
			{
				float ca = DescriptionText.color.a + 0.1f;
				var cb = DescriptionText.color;
				Color cc;
				cb.a = ca;
				DescriptionText.color = cc = cb;
			}
		}
	}

	public void NextCase()
	{
		bool a = true;
		ReImage = false;
		MainImg.sprite = reSprite;
		NameText.text = reName;
		if (ActivePlay == a)
			DescriptionText.text = reDes;
		else
			DescriptionText.text = StrNo;
	}

	/// <summary>
	/// StringName is 1-based: a value of 1 reads line 0 of IAQ1.txt, and 0 would throw.
	/// </summary>
	public void ClickCase(Vector2 PointChange, Sprite SpriteCase, int StringName,  string StringDes, bool ActiveCase)
	{
		bool a = true;
		// The click sound is skipped until the panel's first enable finishes, so the automatic
		// first click stays silent.
		if (fs == a)
			GetComponent<AudioSource>().Play();
		ReImage = true;
		reSprite = SpriteCase;
		Namint = StringName;
		reName = File.ReadAllLines("Data/Languages/" + GlobalGame.Language + "/Gamint/" + "IAQ1.txt")[Namint - 1];
		reDes = StringDes;
		ActivePlay = ActiveCase;
		ChangeImg.anchoredPosition = PointChange;
	}
}
