/*
 * Tests the start-up components on GameController across two runs separated by Host.Reset, while
 * the files on disk persist. On the first run it expects the marker Data/GaDe/v1, the code "RU"
 * mapped to Russian, an emptied progress save and a total of 0. On the second run the marker
 * exists, the save is kept and read back.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
	public class StartupTests : GameTest
	{
		[Fact]
		public void FirstStartClearsSavesAndMapsTheLanguageThenProgressIsReadBack()
		{
			Write("Data/Save/Progress.sav", "<prgs><Main x=\"90\"/></prgs>");
			PlayerPrefs.SetString("Language", "RU");
			Make("GameController", "GameController", typeof(StartGameAwake), typeof(StartGameProgress));
			Host.Step();

			Assert.True(File.Exists("Data/GaDe/v1"));
			Assert.Equal("Russian", GlobalGame.Language);
			Assert.Equal("<prgs></prgs>", File.ReadAllText("Data/Save/Progress.sav"));
			Assert.Equal(0, ThePrelude_Progress.ProgressFull);

			Host.Reset();
			string kept = "<prgs><Main x=\"20\"/><Artefacts x=\"2\"/></prgs>";
			File.WriteAllText("Data/Save/Progress.sav", kept);
			Make("GameController", "GameController", typeof(StartGameAwake), typeof(StartGameProgress));
			Host.Step();

			// With Main 20 and Artefacts 2 in the kept file, the total read back is 28.
			Assert.Equal(28, ThePrelude_Progress.ProgressFull);
			Assert.Equal(kept, File.ReadAllText("Data/Save/Progress.sav"));
			// With the marker present, the language is expected to be English rather than mapped
			// again from the stored code.
			Assert.Equal("English", GlobalGame.Language);
		}
	}
}
