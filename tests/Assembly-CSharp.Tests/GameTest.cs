using System;
using System.IO;
using System.Reflection;
using Steamworks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AssemblyCSharp.Tests
{
	/// <summary>
	/// Each test starts from a fresh player (Host.Reset), the game's statics reset, and a fresh
	/// working folder holding a copy of Data/Languages, as the game reads Data/ from there.
	/// </summary>
	public abstract class GameTest : IDisposable
	{
		static readonly string Languages = FindLanguages();
		readonly string previous = Directory.GetCurrentDirectory();
		protected readonly string Folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

		protected GameTest()
		{
			Copy(Languages, Path.Combine(Folder, "Data", "Languages"));
			Directory.CreateDirectory(Path.Combine(Folder, "Data", "GaDe"));
			Directory.SetCurrentDirectory(Folder);
			Host.Reset();
			GlobalNull.FullResetGlobal();
			SteamUserStats.Reset();
			// The statics that FullResetGlobal keeps across games start as at program start.
			GlobalGame.Language = "English";
			GlobalGame.LevelNameLoading = null;
			ThePrelude_Progress.ProgressFull = ThePrelude_Progress.ProgressStory = ThePrelude_Progress.MainGame = 0;
			ThePrelude_Progress.Bonus = ThePrelude_Progress.MelondStr = ThePrelude_Progress.DollisaStr = ThePrelude_Progress.PochaStr = ThePrelude_Progress.BookStr = false;
			SteamOff.SteamActive = true;
			GlobalTextGame.TextGame = null;
		}

		public void Dispose()
		{
			Directory.SetCurrentDirectory(previous);
			try { Directory.Delete(Folder, true); } catch (IOException) { }
		}

		static string FindLanguages()
		{
			foreach (AssemblyMetadataAttribute a in typeof(GameTest).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>())
				if (a.Key == "RepositoryRoot") return Path.Combine(a.Value, "Data", "Languages");
			throw new DirectoryNotFoundException("Data/Languages");
		}

		static void Copy(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
			foreach (string d in Directory.GetDirectories(from)) Copy(d, Path.Combine(to, Path.GetFileName(d)));
		}

		/// <summary>A scene object with a tag and components, as a scene holds it.</summary>
		protected static GameObject Make(string name, string tag, params Type[] components)
		{
			GameObject go = new GameObject(name);
			if (tag != null) go.tag = tag;
			foreach (Type t in components) go.AddComponent(t);
			return go;
		}

		protected static void Write(string path, string text)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text);
		}
	}
}
