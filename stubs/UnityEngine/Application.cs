// Stand-in for the Unity engine's application services, which can't be had here: Application,
// SceneManager, PlayerPrefs (in memory), Resources (what the host added), Debug, Screen (a
// stand-in display), Cursor and RenderSettings. Nothing is shown; the values are kept.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		internal static bool quitted;
		public static int targetFrameRate = -1;

		/// <summary>Quits: every object gets OnApplicationQuit; Host.Quitted tells the host to stop.</summary>
		public static void Quit()
		{
			// Unlike Unity, which ends the player, this only sends OnApplicationQuit to the
			// objects once and sets the flag that HasQuit, a member Unity lacks, reads.
			if (quitted) return;
			quitted = true;
			Host.Broadcast("OnApplicationQuit");
		}

		public static bool HasQuit { get { return quitted; } }

		/// <summary>
		/// Prints the URL instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Held in memory only, so nothing is kept between runs, unlike Unity's stored preferences.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void DeleteAll() { values.Clear(); }

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void SetString(string key, string value) { values[key] = value; }

		public static void SetInt(string key, int value) { values[key] = value; }

		public static void SetFloat(string key, float value) { values[key] = value; }

		public static string GetString(string key) { return GetString(key, ""); }

		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }

		public static float GetFloat(string key) { return GetFloat(key, 0); }

		public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Host.resources.TryGetValue(path, out Object o) ? o : null; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object o = Load(path);
			if (o is GameObject go && typeof(Component).IsAssignableFrom(systemTypeInstance)) return go.GetComponent(systemTypeInstance);
			return systemTypeInstance.IsInstanceOfType(o) ? o : null;
		}

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public struct Resolution
	{
		public int width;
		public int height;
		public int refreshRate;
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static bool fullScreen = true;

		/// <summary>The stand-in display's modes, smallest first, as the engine lists them.</summary>
		public static Resolution[] resolutions { get; set; }

		internal static void Reset()
		{
			resolutions = new[] { Mode(640, 480, 60), Mode(800, 600, 60), Mode(1024, 768, 60), Mode(1280, 720, 60), Mode(1280, 720, 75), Mode(1920, 1080, 60) };
			width = 1920;
			height = 1080;
			fullScreen = true;
		}

		static Resolution Mode(int w, int h, int hz) { return new Resolution { width = w, height = h, refreshRate = hz }; }

		/// <summary>
		/// The new size applies at once here, while in Unity it takes effect when the frame ends.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}

		static Screen() { Reset(); }
	}

	public enum CursorLockMode { None, Locked, Confined }

	public static class Cursor
	{
		public static bool visible = true;
		public static CursorLockMode lockState;
	}

	public static class RenderSettings
	{
		public static Color fogColor;
		public static float fogDensity;

		internal static void Reset()
		{
			fogColor = new Color(0.5f, 0.5f, 0.5f, 1);
			fogDensity = 0.01f;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		readonly string _name;
		readonly int _index;

		internal Scene(string name, int index) { _name = name; _index = index; }

		public string name { get { return _name ?? ""; } }

		public int buildIndex { get { return _index; } }
	}

	public static class SceneManager
	{
		internal static Scene active;

		public static event Action<Scene> sceneUnloaded;

		internal static void Reset()
		{
			active = new Scene("", -1);
			sceneUnloaded = null;
		}

		internal static void Unloaded(Scene s) { sceneUnloaded?.Invoke(s); }

		public static Scene GetActiveScene() { return active; }

		/// <summary>Loads at the end of the frame: the objects not kept go, sceneUnloaded fires, the scene's builder runs.</summary>
		public static void LoadScene(string sceneName) { Host.pendingScene = sceneName; }

		/// <summary>
		/// The mode is ignored, so Additive loads as Single would and replaces the scene, unlike
		/// Unity.
		/// </summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadScene(sceneName); }

		public static void LoadScene(int sceneBuildIndex) { LoadScene(Host.scenes[sceneBuildIndex].name); }

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			AsyncOperation op = new AsyncOperation { scene = sceneName, frame = Host.frame };
			Host.pendingAsync = op;
			return op;
		}
	}
}
