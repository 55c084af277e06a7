/*
 * Tests the diary book. Book builds the object with its page prefab, tip prefab, text file and a
 * given number of page textures. Each test opens it with ActiveBookday, turns it with
 * BookdayRightPaper and BookdayLeftPaper, and reads each spawned page's textures through Page.
 * Between turns the tests call Turned, because a turn asked while the pages are still animating is
 * ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

namespace AssemblyCSharp.Tests
{
	public class BookdayTests : GameTest
	{
		// Front/back texture names of the book's page i ("-" where none is set).
		static string Page(BookdayMain b, int i)
		{
			// The ListBook child holds two materials; the string puts material 1 before material
			// 0.
			Material[] m = b.transform.GetChild(i).Find("ListBook").GetComponent<Renderer>().materials;
			return (m[1].mainTexture ? m[1].mainTexture.name : "-") + "/" + (m[0].mainTexture ? m[0].mainTexture.name : "-");
		}

		// A frame of turning, then the pages' animations end as their animator would clear "End".
		static void Turned(BookdayMain b)
		{
			Host.Step();
			// Clearing "End" on every spawned page is what lets the book take the next turn.
			for (int i = 0; i < b.transform.childCount; i++) b.transform.GetChild(i).GetComponent<Animator>().SetBool("End", false);
			Host.Step();
		}

		// The diary with its page prefab, its tip and the given number of page textures.
		static BookdayMain Book(int textures)
		{
			// With NumberText 2 the tip shows the second line, upper-cased: "the diary" becomes
			// "THE DIARY".
			Write("Data/Languages/English/Episodes/Diary.txt", "a pen\nthe diary");
			GameObject tip = Make("Tip", null, typeof(RectTransform), typeof(Image), typeof(TextRamkaDisplay));
			Make("Text", null, typeof(Text)).transform.SetParent(tip.transform);
			tip.GetComponent<TextRamkaDisplay>()._text = tip.GetComponentInChildren<Text>();
			GameObject page = Make("Page", null, typeof(Animator));
			Make("ListBook", null, typeof(MeshRenderer)).transform.SetParent(page.transform);
			// Page reads both material slots, so the prefab needs exactly these two.
			page.GetComponentInChildren<MeshRenderer>().materials = new[] { new Material(), new Material() };
			BookdayMain b = Make("Bookday", null, typeof(BoxCollider), typeof(AudioSource), typeof(BookdayMain)).GetComponent<BookdayMain>();
			b.PaperPrefab = Host.Prefab(page);
			b.TipObject = Host.Prefab(tip);
			b.TextFile = "Diary";
			b.NumberText = 2;
			b.PapersTextures = new Texture[textures];
			for (int i = 0; i < textures; i++) b.PapersTextures[i] = new Texture { name = "t" + i };
			b.AudioClipPapers = new[] { AudioClip.Create("leaf", 100, 1, 100, false) };
			return b;
		}

		[Fact]
		public void TheDiaryOpensWithATipOnceTurnsTwoTexturesAPageWithinTheBookAndCloses()
		{
			GameObject iface = Make("Interface", "Interface");
			BookdayMain b = Book(6);
			AudioSource au = b.GetComponent<AudioSource>();
			int took = 0;
			b.TakeEvent.AddListener(() => took++);
			// While a player animation runs, opening waits and spawns no pages.
			GlobalInterfaceC.PlayerRunTimeAnim = true;
			b.ActiveBookday(true);
			Host.Step();
			Assert.Equal(0, b.transform.childCount);
			GlobalInterfaceC.PlayerRunTimeAnim = false;
			Host.Step();
			// Opening fires TakeEvent once, plays the leaf sound and switches off the collider.
			Assert.Equal((1, true, false), (took, au.isPlaying, b.GetComponent<BoxCollider>().enabled));
			Assert.Equal("t0/- t1/t2", Page(b, 0) + " " + Page(b, 1));
			Assert.Equal("THE DIARY", GameObject.Find("Tip(Clone)").GetComponent<TextRamkaDisplay>().TextIn);

			// Asked before the opening pages finish, the turn leaves PaperTextures at 0.
			b.BookdayRightPaper();
			Assert.Equal(0, b.PaperTextures);
			Turned(b);
			b.BookdayLeftPaper();
			b.BookdayRightPaper();
			// The new page shows textures PaperTextures+1 and PaperTextures+2, so at 2 that is
			// t3/t4.
			Assert.Equal((2, "t3/t4"), (b.PaperTextures, Page(b, 2)));
			Host.Step();
			b.BookdayRightPaper();
			Assert.Equal(2, b.PaperTextures);
			Turned(b);
			Assert.Equal(2, b.transform.childCount);
			b.BookdayRightPaper();
			// At 4 the pair is t5 and t6; there is no t6, so "-" is shown.
			Assert.Equal((4, "t5/-"), (b.PaperTextures, Page(b, 2)));
			Turned(b);
			b.BookdayRightPaper();
			au.Stop();
			b.BookdayLeftPaper();
			// A right turn on the last page does nothing, so this left turn goes from 4 back to 2,
			// with sound.
			Assert.Equal((2, "t1/t2", true), (b.PaperTextures, Page(b, 2), au.isPlaying));

			b.BookPut();
			Turned(b);
			// After BookPut, turning is ignored.
			b.BookdayLeftPaper();
			Assert.Equal(2, b.PaperTextures);
			b.ActiveBookday(false);
			Host.Step();
			Assert.True(b.GetComponent<BoxCollider>().enabled);
			b.Clear();
			Host.Step();
			Assert.Equal(0, b.transform.childCount);
			b.ActiveBookday(true);
			Host.Step(2);
			// Opening again fires TakeEvent a second time, but Interface still has one child, so
			// the tip is made only once.
			Assert.Equal((2, 1), (took, iface.transform.childCount));
		}

		[Fact]
		public void ABookWithAnOddTextureCountTurnsToItsLastLeftPage()
		{
			Make("Interface", "Interface");
			BookdayMain b = Book(5);
			b.ActiveBookday(true);
			Host.Step();
			Turned(b);
			b.BookdayRightPaper();
			Turned(b);
			b.BookdayRightPaper();
			// With five textures the last page asks for t5 and t6; neither exists, so both sides
			// show "-".
			Assert.Equal((4, "-/-"), (b.PaperTextures, Page(b, 2)));
		}
	}
}
