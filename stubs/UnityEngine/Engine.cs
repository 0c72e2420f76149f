// Stand-in for the Unity player loop: the control surface the host and tests drive (frames, scenes, input, lifecycle).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// What Application.platform / systemLanguage answer; Reset() sets them from UNITY_PLATFORM / UNITY_LANGUAGE.
		public static RuntimePlatform Platform;
		public static SystemLanguage SystemLanguage;
		// Texts GUILayout.Label drew in the last frame's OnGUI pass.
		public static List<string> GuiLabels = new List<string>();
		// Exceptions thrown by engine-called script methods (logged and swallowed, as Unity does).
		public static List<Exception> Exceptions = new List<Exception>();
		// Set by Application.Quit().
		public static bool QuitRequested;

		static string prefsPath;
		// PlayerPrefs file; setting it loads that file (missing = empty); null = memory only.
		public static string PrefsPath
		{
			get { return prefsPath; }
			set { prefsPath = value; PlayerPrefs.Load(value); }
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static int loadedLevel = -1;
		internal static string loadedLevelName = "";

		static int building;
		static readonly List<Component> pending = new List<Component>();
		static readonly HashSet<Component> pendingSet = new HashSet<Component>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		static bool loadPending;
		static int loadIndex;
		static string loadName;

		class InvokeEntry { public MonoBehaviour target; public string method; public float due; public float repeat; public long seq; }
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static long invokeSeq;

		static Engine() { Defaults(); }

		static void Defaults()
		{
			RuntimePlatform p;
			// Unity reports the platform it actually runs on; here it is whatever RuntimePlatform
			// name UNITY_PLATFORM holds, or Android when it is unset or not such a name.
			Platform = Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_PLATFORM"), out p) ? p : RuntimePlatform.Android;
			SystemLanguage l;
			SystemLanguage = Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_LANGUAGE"), out l) ? l : SystemLanguage.English;
		}

		// Destroys every object (OnDisable/OnDestroy run) and puts the engine back to its start state.
		public static void Reset()
		{
			building = 0;
			FlushPendingClear();
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) DestroyNow(go);
			objects.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			scenes.Clear();
			loadPending = false;
			loadedLevel = -1; loadedLevelName = "";
			Time.Reset();
			keys.Clear();
			Input.mousePosition = Vector3.zero;
			Input.mouseSet = false;
			Screen.width = 1280; Screen.height = 720;
			GUI.color = Color.white;
			GuiLabels.Clear();
			Exceptions.Clear();
			QuitRequested = false;
			prefsPath = null;
			PlayerPrefs.Clear();
			Resources.ClearCache();
			Defaults();
			AndroidDevice.Calls.Clear();
		}

		static void FlushPendingClear() { pending.Clear(); pendingSet.Clear(); }

		// Runs build with Awake/OnEnable deferred, then Awake+OnEnable on everything created inside that is active.
		public static void Build(Action build)
		{
			building++;
			try { build(); }
			finally
			{
				building--;
				if (building == 0)
				{
					while (pending.Count > 0)
					{
						Component[] list = pending.ToArray();
						FlushPendingClear();
						foreach (Component c in list) Refresh(c);
					}
				}
			}
		}

		public static void RegisterScene(int buildIndex, string name, Action build)
		{
			scenes[buildIndex] = new KeyValuePair<string, Action>(name, build);
		}

		internal static void RequestLoad(int index)
		{
			KeyValuePair<string, Action> s;
			loadPending = true; loadIndex = index;
			loadName = scenes.TryGetValue(index, out s) ? s.Key : "";
		}

		internal static void RequestLoad(string name)
		{
			loadPending = true; loadName = name; loadIndex = -1;
			foreach (var kv in scenes) if (kv.Value.Key == name) { loadIndex = kv.Key; break; }
		}

		static void LoadScene()
		{
			loadPending = false;
			int index = loadIndex; string name = loadName;
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || go.transform.parent != null || go.dontDestroy) continue;
				DestroyNow(go);
			}
			loadedLevel = index; loadedLevelName = name;
			KeyValuePair<string, Action> s;
			Action build = index >= 0 && scenes.TryGetValue(index, out s) ? s.Value : null;
			// An index with no registered scene still loads, as a scene holding a single object
			// named LevelObject, while Unity reports an error and loads nothing for an unknown
			// level.
			Build(build ?? (() => new GameObject("LevelObject")));
			Broadcast("OnLevelWasLoaded", index, false);
		}

		// One frame: pending load, time, Start, FixedUpdate, Update, Invokes, LateUpdate, OnMouseOver, OnGUI, Destroys.
		public static void Frame(float dt = 0.02f)
		{
			if (loadPending) LoadScene();
			Time.Step(dt);
			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (Component c in Live())
				{
					if (c.started || !c.live || c.destroyed) continue;
					c.started = true; any = true;
					Call(c, "Start", null, false);
				}
				if (!any) break;
			}
			// FixedUpdate runs exactly once per Frame, whatever dt is; Unity runs it zero or more
			// times per frame to keep pace with Time.fixedDeltaTime.
			Phase("FixedUpdate");
			Phase("Update");
			RunInvokes();
			Phase("LateUpdate");
			MouseOver();
			GuiLabels.Clear();
			// OnGUI runs once per frame here; Unity calls it several times per frame, once for
			// each GUI event such as layout and repaint.
			Phase("OnGUI");
			keys.Clear();
			for (int i = 0; i < 100 && destroyQueue.Count > 0; i++)
			{
				Object[] list = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in list) DestroyNow(o);
			}
		}

		// Frames of dt (unscaled) until that much time has passed.
		public static void Advance(float seconds, float dt = 0.02f)
		{
			int n = (int)Math.Ceiling(seconds / dt - 1e-4);
			for (int i = 0; i < n; i++) Frame(dt);
		}

		// Input.GetKeyDown(key) is true during the next frame only.
		public static void KeyDown(KeyCode key) { keys.Add(key); }

		public static void ApplicationPause(bool paused) { Broadcast("OnApplicationPause", paused, true); }
		public static void ApplicationQuit()
		{
			Broadcast("OnApplicationQuit", null, false);
			PlayerPrefs.Save();
		}

		// ---- internals ----

		static IEnumerable<Component> Live()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray()) yield return c;
			}
		}

		static void Phase(string message)
		{
			foreach (Component c in Live())
				if (c.live && c.started && !c.destroyed) Call(c, message, null, false);
		}

		static void Broadcast(string message, object arg, bool hasArg)
		{
			foreach (Component c in Live())
				if (!c.destroyed && c.awake) Call(c, message, arg, hasArg);
		}

		/// <summary>
		/// Every active object with an enabled 2D collider under the pointer gets OnMouseOver, not
		/// only the nearest hit as in Unity, and nothing is sent until Input.mouseSet is true.
		/// </summary>
		static void MouseOver()
		{
			if (!Input.mouseSet) return;
			Camera cam = Camera.main;
			if (cam == null) return;
			Vector3 w = cam.ScreenToWorldPoint(Input.mousePosition);
			Vector2 p = new Vector2(w.x, w.y);
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				bool over = false;
				foreach (Component c in go.components)
				{
					Collider2D col = c as Collider2D;
					if (col != null && col.enabled && col.OverlapPoint(p)) { over = true; break; }
				}
				if (!over) continue;
				foreach (Component c in go.components.ToArray())
					if (c.live && !c.destroyed) Call(c, "OnMouseOver", null, false);
			}
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		// Brings a component's Awake/OnEnable/OnDisable state in line with its object and enabled flag.
		internal static void Refresh(Component c)
		{
			if (c.destroyed || c.go == null || c.go.destroying) return;
			if (building > 0)
			{
				if (pendingSet.Add(c)) pending.Add(c);
				return;
			}
			if (!c.go.activeInHierarchy)
			{
				if (c.live) { c.live = false; Call(c, "OnDisable", null, false); }
				return;
			}
			if (!c.awake)
			{
				c.awake = true;
				Call(c, "Awake", null, false);
				if (c.destroyed || c.go.destroying || !c.go.activeInHierarchy) return;
			}
			bool want = c.EnabledFlag;
			if (want && !c.live) { c.live = true; Call(c, "OnEnable", null, false); }
			else if (!want && c.live) { c.live = false; Call(c, "OnDisable", null, false); }
		}

		internal static void RefreshTree(GameObject go)
		{
			foreach (GameObject g in Subtree(go))
				foreach (Component c in g.components.ToArray()) Refresh(c);
		}

		internal static List<GameObject> Subtree(GameObject root)
		{
			List<GameObject> list = new List<GameObject>();
			AddSubtree(root.transform, list);
			return list;
		}

		static void AddSubtree(Transform t, List<GameObject> list)
		{
			list.Add(t.gameObject);
			foreach (Transform ch in t.children.ToArray()) AddSubtree(ch, list);
		}

		internal static void QueueDestroy(Object o)
		{
			if (!destroyQueue.Contains(o)) destroyQueue.Add(o);
		}

		internal static void DestroyNow(Object o)
		{
			if ((object)o == null || o.destroyed) return;
			GameObject go = o as GameObject;
			Component comp = o as Component;
			if (go != null)
			{
				if (go.destroying) return;
				List<GameObject> tree = Subtree(go);
				foreach (GameObject g in tree) g.destroying = true;
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToArray())
						if (c.live) { c.live = false; Call(c, "OnDisable", null, false); }
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToArray())
						if (c.awake) Call(c, "OnDestroy", null, false);
				foreach (GameObject g in tree)
				{
					g.destroyed = true;
					foreach (Component c in g.components) c.destroyed = true;
				}
				Transform p = go.transform.parent;
				if (p != null) p.children.Remove(go.transform);
				objects.RemoveAll(g => g.destroyed);
				invokes.RemoveAll(e => e.target.destroyed);
			}
			else if (comp != null)
			{
				if (comp is Transform) { Debug.LogError("Can't destroy Transform component of " + comp.name); return; }
				if (comp.live) { comp.live = false; Call(comp, "OnDisable", null, false); }
				if (comp.awake) Call(comp, "OnDestroy", null, false);
				comp.destroyed = true;
				if (comp.go != null) comp.go.components.Remove(comp);
				invokes.RemoveAll(e => e.target == (object)comp);
			}
			else o.destroyed = true;
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour target, string method, float delay, float repeat)
		{
			invokes.Add(new InvokeEntry { target = target, method = method, due = Time.time + Math.Max(delay, 0f), repeat = repeat, seq = invokeSeq++ });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(e => e.target == (object)target && (method == null || e.method == method));
		}

		internal static bool IsInvoking(MonoBehaviour target, string method)
		{
			return invokes.Any(e => e.target == (object)target && (method == null || e.method == method));
		}

		static void RunInvokes()
		{
			for (int guard = 0; guard < 100000; guard++)
			{
				InvokeEntry next = null;
				foreach (InvokeEntry e in invokes)
					if (e.due <= Time.time && (next == null || e.due < next.due || (e.due == next.due && e.seq < next.seq))) next = e;
				if (next == null) return;
				if (next.repeat > 0f) next.due += next.repeat;
				else if (next.repeat < 0f) invokes.Remove(next);
				else next.due = Time.time + 1e-6f;
				if (next.target.destroyed) { invokes.Remove(next); continue; }
				if (!Call(next.target, next.method, null, false))
					Debug.LogError("Trying to Invoke method: " + next.target.GetType().Name + "." + next.method + " couldn't be called.");
			}
		}

		// ---- messages ----

		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
		static readonly MethodInfo[] none = new MethodInfo[0];

		internal static bool IsCore(Type t)
		{
			return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)
				|| t == typeof(Transform) || t == typeof(object);
		}

		// The most-derived declarations of that name (0 or 1 parameter), walking the base types.
		static MethodInfo[] Find(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!methodCache.TryGetValue(type, out byName)) methodCache[type] = byName = new Dictionary<string, MethodInfo[]>();
			MethodInfo[] found;
			if (byName.TryGetValue(name, out found)) return found;
			found = none;
			for (Type k = type; k != null && !IsCore(k); k = k.BaseType)
			{
				MethodInfo[] ms = k.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1).ToArray();
				if (ms.Length > 0) { found = ms; break; }
			}
			byName[name] = found;
			return found;
		}

		// Calls the named method on the component; false if it has none. Exceptions are logged, as in Unity.
		internal static bool Call(Component c, string name, object arg, bool hasArg)
		{
			MethodInfo[] ms = Find(c.GetType(), name);
			if (ms.Length == 0) return false;
			MethodInfo m = ms.FirstOrDefault(x => x.GetParameters().Length == (hasArg ? 1 : 0)) ?? ms[0];
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				// As Unity: no call without an argument, nor with an argument of another type.
				Type pt = ps[0].ParameterType;
				if (!hasArg || (arg == null ? pt.IsValueType : !pt.IsInstanceOfType(arg)))
				{
					Debug.LogError("Failed to call function " + name + " of class " + c.GetType().Name + ": it takes a " + pt.Name);
					return true;
				}
				args = new object[] { arg };
			}
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { Report(e.InnerException ?? e); }
			return true;
		}

		internal static void Report(Exception e)
		{
			Exceptions.Add(e);
			Console.Out.WriteLine("[Exception] " + e);
		}

		// Sends to every component of the object (disabled ones included); nothing if the object is inactive.
		internal static bool Send(GameObject go, string name, object arg, bool hasArg)
		{
			if ((object)go == null || go.destroyed || !go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.components.ToArray())
				if (!c.destroyed && Call(c, name, arg, hasArg)) any = true;
			return any;
		}

		internal static void NoReceiver(string name, SendMessageOptions options, bool any)
		{
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
		}
	}
}
