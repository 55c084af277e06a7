// Stand-in for the Unity engine's player loop, which can't be had here: Host is what a built game
// would have loaded. It keeps the scene objects, sends the life-cycle messages by name, runs
// coroutines, destroys at the end of a frame, loads scenes and feeds input. Only the example and
// the tests call Host; the game's scripts call the engine's own API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		static List<GameObject> objects = new List<GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Object> destroyQueue = new List<Object>();
		static List<(Object obj, double at)> timedDestroys = new List<(Object, double)>();
		internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static string pendingScene;
		internal static AsyncOperation pendingAsync;
		internal static int frame;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>A fresh player: no objects, scenes, resources, input, PlayerPrefs or time.</summary>
		public static void Reset()
		{
			objects = new List<GameObject>();
			coroutines.Clear();
			destroyQueue.Clear();
			timedDestroys.Clear();
			scenes.Clear();
			resources.Clear();
			held.Clear();
			down.Clear();
			axes.Clear();
			pendingScene = null;
			pendingAsync = null;
			frame = 0;
			Time.now = 0;
			SceneManager.Reset();
			PlayerPrefs.DeleteAll();
			AudioListener.volume = 1;
			RenderSettings.Reset();
			Screen.Reset();
			Cursor.visible = true;
			Cursor.lockState = CursorLockMode.None;
			EventSystems.EventSystem.current = new EventSystems.EventSystem();
			Application.quitted = false;
		}

		/// <summary>Runs frames of the player loop: Start, FixedUpdate, Update, coroutines, end of frame.</summary>
		public static void Step(int frames = 1)
		{
			for (int f = 0; f < frames; f++)
			{
				frame++;
				Time.now = frame * (double)Time.deltaTime;
				foreach (MonoBehaviour b in Behaviours())
				{
					if (b.started || !Runs(b)) continue;
					b.started = true;
					object r = Call(b, "Start", null, false);
					if (r is IEnumerator e) StartCoroutine(b, e);
				}
				// FixedUpdate runs exactly once per stepped frame here, whereas Unity runs it zero
				// or more times per frame as fixed time accrues; with both step sizes fixed at
				// 0.02 the counts agree.
				foreach (MonoBehaviour b in Behaviours()) if (b.started && Runs(b)) Call(b, "FixedUpdate", null, false);
				foreach (MonoBehaviour b in Behaviours()) if (b.started && Runs(b)) Call(b, "Update", null, false);
				foreach (Coroutine c in coroutines.ToArray()) Resume(c);
				EndOfFrame();
			}
		}

		public static void Press(string name) { if (held.Add(name)) down.Add(name); }

		public static void Press(KeyCode key) { Press("key:" + key); }

		public static void Release(string name) { held.Remove(name); }

		public static void Release(KeyCode key) { Release("key:" + key); }

		public static void SetAxis(string name, float value) { axes[name] = value; }

		/// <summary>Makes an object an asset, as a prefab field holds it: out of the scene, no messages, not found.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject g in Tree(go)) { g.asset = true; objects.Remove(g); }
			return go;
		}

		public static void AddResource(string path, Object asset) { resources[path] = asset; }

		public static void AddScene(string name, Action build) { scenes.Add((name, build)); }

		// ---- objects ----

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static List<GameObject> Objects() { return new List<GameObject>(objects); }

		internal static IEnumerable<GameObject> Tree(GameObject root)
		{
			yield return root;
			foreach (Transform c in new List<Transform>(root._transform._children))
				foreach (GameObject g in Tree(c.gameObject)) yield return g;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour m) list.Add(m);
			return list;
		}

		static bool Runs(Behaviour b) { return !b.destroyed && b._enabled && b._gameObject.activeInHierarchy; }

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == typeof(Transform)) return go._transform;
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
					if (req != null && go.GetComponent(req) == null) AddComponent(go, req);
			if (type == typeof(RectTransform))
			{
				if (go._transform is RectTransform r) return r;
				ReplaceTransform(go, new RectTransform());
				return go._transform;
			}
			Component c = Create(go, type);
			FillDefaults(c, 0);
			if (go.activeInHierarchy) Wake(c);
			return c;
		}

		static Component Create(GameObject go, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c._gameObject = go;
			go.components.Add(c);
			return c;
		}

		static void ReplaceTransform(GameObject go, Transform t)
		{
			Transform old = go._transform;
			t._gameObject = go;
			old.CopyLocal(t);
			t._parent = old._parent;
			if (old._parent != null) old._parent._children[old._parent._children.IndexOf(old)] = t;
			foreach (Transform c in old._children) { t._children.Add(c); c._parent = t; }
			go.components[go.components.IndexOf(old)] = t;
			go._transform = t;
		}

		static void Wake(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				if (c is MonoBehaviour) Call(c, "Awake", null, false);
			}
			if (c is Behaviour b && b._enabled && !b.enableCalled && b._gameObject.activeInHierarchy && !b.destroyed)
			{
				b.enableCalled = true;
				if (c is MonoBehaviour) Call(c, "OnEnable", null, false);
			}
		}

		static void Sleep(Component c)
		{
			if (c is Behaviour b && b.enableCalled)
			{
				b.enableCalled = false;
				if (c is MonoBehaviour m)
				{
					StopCoroutines(m);
					Call(c, "OnDisable", null, false);
				}
			}
		}

		internal static void SetEnabled(Behaviour b, bool value)
		{
			if (b._enabled == value) return;
			b._enabled = value;
			if (b._gameObject == null || !b._gameObject.activeInHierarchy) return;
			if (value) Wake(b); else if (b.enableCalled) { b.enableCalled = false; if (b is MonoBehaviour) Call(b, "OnDisable", null, false); }
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go._active == value) return;
			bool was = go.activeInHierarchy;
			go._active = value;
			ActiveChanged(go, was);
		}

		internal static void ActiveChanged(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (was == now) return;
			foreach (GameObject g in Tree(go))
			{
				if (now && !g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray()) if (now) Wake(c); else Sleep(c);
			}
		}

		internal static void Keep(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			if (go != null) go._transform.root.gameObject.kept = true;
		}

		// ---- messages ----

		static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.IsGenericMethod) { m = mi; break; }
			methods[(type, name)] = m;
			return m;
		}

		internal static object Call(Component c, string name, object value, bool hasValue)
		{
			MethodInfo m = Find(c.GetType(), name);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = new object[ps.Length];
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				args[0] = value == null && pt.IsValueType ? Activator.CreateInstance(pt) : value;
			}
			try
			{
				return m.Invoke(c, args);
			}
			catch (TargetInvocationException ex)
			{
				ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
				throw;
			}
		}

		internal static void SendMessage(GameObject go, string name, object value, bool hasValue)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour m && !c.destroyed && Call(c, name, value, hasValue) is IEnumerator e) StartCoroutine(m, e);
		}

		/// <summary>Sends a message to every active object, as Application.Quit does with OnApplicationQuit.</summary>
		internal static void Broadcast(string name)
		{
			foreach (GameObject go in Objects()) SendMessage(go, name, null, false);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			Advance(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			coroutines.RemoveAll(c => c.owner == (object)owner);
		}

		// A routine waits a frame for anything it yields, or its time for a WaitForSeconds; it ends
		// with its object's deactivation or destruction.
		static void Resume(Coroutine c)
		{
			if (!c.owner || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); return; }
			if (frame <= c.frame || Time.now + 1e-6 < c.until) return;
			Advance(c);
			if (c.done) coroutines.Remove(c);
		}

		static void Advance(Coroutine c)
		{
			if (!c.routine.MoveNext()) { c.done = true; return; }
			c.frame = frame;
			c.until = c.routine.Current is WaitForSeconds s ? Time.now + s.seconds : 0;
		}

		// ---- destroy ----

		internal static void Destroy(Object obj, float t)
		{
			if ((object)obj == null) return;
			if (t > 0) timedDestroys.Add((obj, Time.now + t));
			else if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				List<GameObject> tree = new List<GameObject>(Tree(go));
				foreach (GameObject g in tree)
					if (g.activeInHierarchy) foreach (Component c in g.components.ToArray()) Sleep(c);
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToArray()) DestroyComponent(c);
				if (go._transform._parent != null) go._transform._parent._children.Remove(go._transform);
				foreach (GameObject g in tree) { g.destroyed = true; objects.Remove(g); }
			}
			else if (obj is Component c)
			{
				// Destroying a Transform here destroys its whole GameObject, unlike Unity, which
				// refuses to destroy a Transform and logs an error.
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				Sleep(c);
				DestroyComponent(c);
				c._gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour m)
			{
				StopCoroutines(m);
				if (c.awoken) Call(c, "OnDestroy", null, false);
			}
			c.destroyed = true;
		}

		// ---- end of frame ----

		static void EndOfFrame()
		{
			foreach (var td in timedDestroys.ToArray())
				if (td.at <= Time.now + 1e-6) { timedDestroys.Remove(td); Destroy(td.obj, 0); }
			FlushDestroys();
			if (pendingAsync != null)
			{
				pendingAsync.progress = 0.9f;
				if (pendingAsync.allowSceneActivation && pendingAsync.frame < frame)
				{
					AsyncOperation op = pendingAsync;
					pendingAsync = null;
					Load(op.scene);
					op.progress = 1;
					op.isDone = true;
				}
			}
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				Load(name);
			}
			foreach (GameObject go in Objects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (!c.destroyed && (!(c is Behaviour b) || b._enabled)) c.EndFrame();
			FlushDestroys();
			down.Clear();
		}

		static void FlushDestroys()
		{
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
		}

		static void Load(string name)
		{
			Scene old = SceneManager.active;
			foreach (GameObject go in Objects())
				if (!go.destroyed && go._transform._parent == null && !go.kept) DestroyNow(go);
			SceneManager.Unloaded(old);
			// A name never given to AddScene still clears the scene and leaves an empty one with
			// index -1, unlike Unity, which logs an error and loads nothing for a scene not in the
			// build.
			int index = scenes.FindIndex(s => s.name == name);
			SceneManager.active = new Scene(name, index);
			if (index >= 0) scenes[index].build?.Invoke();
		}

		// ---- instantiate ----

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation, Transform parent, bool world)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject root = CloneTree(src, map);
			foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
				if (pair.Key is Component oc && !(oc is Transform)) CopyFields(oc, (Component)pair.Value, map);
			root.name = src.name + "(Clone)";
			Transform t = root._transform;
			if (parent != null)
			{
				t._parent = parent;
				parent._children.Add(t);
			}
			if (world)
			{
				t.rotation = rotation.Value;
				t.position = position.Value;
			}
			else if (parent == null && src._transform._parent != null)
			{
				t.rotation = src._transform.rotation;
				t.position = src._transform.position;
			}
			if (root.activeInHierarchy) ActiveChanged(root, false);
			return original is GameObject ? root : (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name);
			map[src] = go;
			go.tag = src.tag;
			go.layer = src.layer;
			go._active = src._active;
			if (src._transform is RectTransform) ReplaceTransform(go, new RectTransform());
			src._transform.CopyLocal(go._transform);
			map[src._transform] = go._transform;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = Create(go, c.GetType());
				if (c is Behaviour b) ((Behaviour)copy)._enabled = b._enabled;
				map[c] = copy;
			}
			foreach (Transform child in src._transform._children)
			{
				GameObject cc = CloneTree(child.gameObject, map);
				cc._transform._parent = go._transform;
				go._transform._children.Add(cc._transform);
			}
			return go;
		}

		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			bool engine = src.GetType().Assembly == typeof(Host).Assembly;
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (engine ? !f.IsInitOnly : Serialized(f)) f.SetValue(dst, Remap(f.GetValue(src), map, 0));
			src.CopyTo(dst);
		}

		static bool Serialized(FieldInfo f)
		{
			if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}

		static bool SerializableClass(Type t)
		{
			return t.IsClass && !typeof(Object).IsAssignableFrom(t) && t != typeof(string) && !t.IsArray
				&& (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Delegate).IsAssignableFrom(t);
		}

		static object Remap(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out object c) ? c : o;
			if (v is Array a)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map, depth + 1), i);
				return copy;
			}
			if (v is Events.UnityEventBase ev) return ev.Copy(map);
			if (v is IList list && v.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object item in list) copy.Add(Remap(item, map, depth + 1));
				return copy;
			}
			Type t = v.GetType();
			if (depth < 8 && SerializableClass(t))
			{
				object copy = Activator.CreateInstance(t, true);
				for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
					foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral) f.SetValue(copy, Remap(f.GetValue(v), map, depth + 1));
				return copy;
			}
			return v;
		}

		// The engine's serializer fills a new component's fields: "" for a null string, an empty
		// array, a new UnityEvent or [Serializable] class, and each null element of such an array.
		static void FillDefaults(object obj, int depth)
		{
			if (depth > 7) return;
			Type stop = obj is Component ? typeof(MonoBehaviour) : typeof(object);
			for (Type t = obj.GetType(); t != null && t != stop && t != typeof(object); t = t.BaseType)
			{
				if (t.Assembly == typeof(Host).Assembly && obj is Component) return;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!Serialized(f)) continue;
					Type ft = f.FieldType;
					object v = f.GetValue(obj);
					if (v == null)
					{
						if (ft == typeof(string)) f.SetValue(obj, "");
						else if (ft.IsArray) f.SetValue(obj, Array.CreateInstance(ft.GetElementType(), 0));
						else if (SerializableClass(ft) && !ft.IsAbstract)
						{
							object n = Activator.CreateInstance(ft, true);
							FillDefaults(n, depth + 1);
							f.SetValue(obj, n);
						}
						else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(obj, Activator.CreateInstance(ft));
					}
					else if (v is Array a && SerializableClass(ft.GetElementType()))
					{
						for (int i = 0; i < a.Length; i++)
							if (a.GetValue(i) == null)
							{
								object n = Activator.CreateInstance(ft.GetElementType(), true);
								FillDefaults(n, depth + 1);
								a.SetValue(n, i);
							}
					}
				}
			}
		}

		/// <summary>Fills a [Serializable] object's fields as the serializer does (used for arrays set after AddComponent).</summary>
		public static void Serialize(object obj) { FillDefaults(obj, 0); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal double until;
		internal bool done;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		internal int frame;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation = true;
	}

	public static class Time
	{
		internal static double now;
		/// <summary>
		/// Every frame lasts exactly 0.02 seconds in this stub, unlike Unity, where deltaTime is
		/// the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		/// <summary>
		/// Fixed at 0.02 and read-only here, unlike Unity, where this defaults to 0.02 but scripts
		/// can set it.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }
	}

	public enum KeyCode
	{
		/// <summary>
		/// Members number from 0 in this order, unlike Unity, which gives each key its own fixed
		/// code, so casts between KeyCode and int differ.
		/// </summary>
		None, Backspace, Tab, Return, Escape, Space, Delete,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, RightShift, LeftControl, Mouse0, Mouse1,
		F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12
	}

	public static class Input
	{
		/// <summary>
		/// A name never passed to Press reads as not held here, unlike Unity, which throws an
		/// ArgumentException for a button missing from the input settings.
		/// </summary>
		public static bool GetButton(string buttonName) { return Host.held.Contains(buttonName); }

		public static bool GetButtonDown(string buttonName) { return Host.down.Contains(buttonName); }

		public static bool GetKeyDown(KeyCode key) { return Host.down.Contains("key:" + key); }

		/// <summary>
		/// An axis never set gives 0 here, unlike Unity, which throws an ArgumentException for an
		/// axis missing from the input settings.
		/// </summary>
		public static float GetAxis(string axisName) { return Host.axes.TryGetValue(axisName, out float v) ? v : 0; }
	}
}
