// Stand-in for the Unity engine: the frame loop and scene loading (host-facing), and the objects' life cycle.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<GameObject> sceneObjects = new List<GameObject>();
		static readonly List<GameObject> prefabObjects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static bool building;
		static int pendingLoad = -1;
		static AsyncOperation pendingAsync;
		internal static double time;
		internal static int currentScene = -1;

		class Invocation { public MonoBehaviour owner; public string method; public double at; public float rate; }

		public static bool Quit { get; internal set; }
		public static IEnumerable<GameObject> Objects { get { return sceneObjects.ToArray(); } }
		internal static int SceneCount { get { return scenes.Count; } }
		internal static string SceneName(int index) { return index >= 0 && index < scenes.Count ? scenes[index].Key : ""; }
		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

		public static void Reset()
		{
			foreach (GameObject go in sceneObjects.ToArray()) Remove(go, false);
			foreach (GameObject go in prefabObjects.ToArray()) Remove(go, false);
			sceneObjects.Clear(); prefabObjects.Clear(); destroys.Clear(); coroutines.Clear(); invokes.Clear(); scenes.Clear();
			pendingLoad = -1; pendingAsync = null; currentScene = -1; Quit = false; time = 0;
			Time.Reset(); PlayerPrefs.DeleteAll(); Input.Reset(); Physics.Reset();
			Screen.width = 1280; Screen.height = 720;
		}

		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name, false);
			go.prefab = true;
			prefabObjects.Add(go);
			return go;
		}

		public static void Load(string name) { LoadNow(SceneIndex(name)); }
		public static void KeyDown(KeyCode key) { Input.Press(key, true); }
		public static void KeyUp(KeyCode key) { Input.Press(key, false); }
		public static void Touch(Vector2 position, TouchPhase phase) { Input.AddTouch(position, phase); }

		public static void Run(float seconds)
		{
			for (int i = Mathf.RoundToInt(seconds * 60f); i > 0 && !Quit; i--) Step();
		}

		// One frame: Start, FixedUpdate and physics, Update, animation and sound, Invokes, coroutines, Destroys, a load.
		public static void Step()
		{
			// Each frame here lasts a fixed 1/60 s scaled by timeScale, and FixedUpdate runs once
			// per frame; Unity takes deltaTime from real frame time and runs FixedUpdate zero or
			// more times per frame by fixedDeltaTime.
			float dt = Time.timeScale / 60f;
			time += dt;
			Time.Advance(dt, (float)time);
			Input.BeginFrame();
			foreach (MonoBehaviour mb in Running(false)) if (!mb.started && Live(mb)) { mb.started = true; mb.Call("Start", null); }
			if (Time.timeScale > 0)
			{
				foreach (MonoBehaviour mb in Running(true)) if (Live(mb)) mb.Call("FixedUpdate", null);
				Physics.Step(sceneObjects, dt);
			}
			foreach (MonoBehaviour mb in Running(true)) if (Live(mb)) mb.Call("Update", null);
			foreach (GameObject go in sceneObjects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				Animation a = go.GetComponent<Animation>();
				if (a != null && a.enabled) a.Advance(dt);
				AudioSource s = go.GetComponent<AudioSource>();
				if (s != null) s.Advance();
			}
			foreach (Invocation inv in invokes.ToArray())
			{
				if (inv.at > time || !invokes.Contains(inv)) continue;
				inv.at += inv.rate;
				if (!inv.owner.destroyed) inv.owner.Call(inv.method, null);
			}
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.Ready()) c.Resume();
			// Coroutines end here only when finished or when their owner is destroyed; Unity also
			// stops a behaviour's coroutines when its GameObject is deactivated.
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
			foreach (KeyValuePair<Object, double> d in destroys.ToArray())
				if (d.Value <= time) { destroys.Remove(d); DestroyNow(d.Key); }
			if (pendingAsync != null)
			{
				// Progress here climbs by 0.1 per frame up to 0.9, then the scene loads and
				// progress jumps to 1; in Unity it follows the actual loading.
				pendingAsync.progress = Math.Min(0.9f, pendingAsync.progress + 0.1f);
				if (pendingAsync.progress >= 0.9f) { AsyncOperation op = pendingAsync; pendingAsync = null; LoadNow(pendingLoad); op.progress = 1f; op.isDone = true; }
			}
			else if (pendingLoad >= 0) LoadNow(pendingLoad);
			Input.EndFrame();
		}

		static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.awoken && mb.gameObject.activeInHierarchy; }
		static List<MonoBehaviour> Running(bool startedOnly)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in sceneObjects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null && Live(mb) && (!startedOnly || mb.started)) list.Add(mb);
					}
			return list;
		}

		internal static void RequestLoad(int index, AsyncOperation op)
		{
			if (index < 0) { Debug.LogError("Level couldn't be loaded: not in the build"); return; }
			pendingLoad = index;
			pendingAsync = op;
		}

		// Every scene object gets OnDestroy and goes; the builder runs; then Awake and OnEnable.
		static void LoadNow(int index)
		{
			pendingLoad = -1;
			foreach (GameObject go in sceneObjects.ToArray()) SendOnDestroy(go);
			foreach (GameObject go in sceneObjects.ToArray()) if (go.transform.parent == null) Remove(go, false);
			foreach (GameObject go in prefabObjects.ToArray()) Remove(go, false);
			sceneObjects.Clear(); prefabObjects.Clear(); destroys.Clear(); coroutines.Clear(); invokes.Clear();
			Physics.Reset();
			currentScene = index;
			Time.LevelLoaded();
			building = true;
			try { scenes[index].Value(); }
			finally { building = false; }
			Wake(sceneObjects.ToArray());
		}

		static void Wake(IEnumerable<GameObject> objects)
		{
			foreach (GameObject go in objects)
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb == null || mb.awoken || mb.destroyed) continue;
						mb.awoken = true;
						mb.Call("Awake", null);
						if (mb.enabled && !mb.destroyed) mb.Call("OnEnable", null);
					}
		}

		internal static void Register(GameObject go) { sceneObjects.Add(go); }

		internal static void MakePrefab(GameObject root)
		{
			foreach (Transform t in root.transform.Subtree())
			{
				t.gameObject.prefab = true;
				if (sceneObjects.Remove(t.gameObject)) prefabObjects.Add(t.gameObject);
			}
		}

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !building && !c.gameObject.prefab && c.gameObject.activeInHierarchy) Wake(new[] { c.gameObject });
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (building || go.prefab) return;
			if (nowActive)
			{
				List<GameObject> subtree = new List<GameObject>();
				foreach (Transform t in go.transform.Subtree()) subtree.Add(t.gameObject);
				foreach (GameObject g in subtree)
					foreach (Component c in g.components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null && mb.awoken && mb.enabled && g.activeInHierarchy) mb.Call("OnEnable", null);
					}
				Wake(subtree);
			}
			else
				foreach (Transform t in go.transform.Subtree())
					foreach (Component c in t.gameObject.components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null && mb.awoken && mb.enabled) mb.Call("OnDisable", null);
					}
		}

		internal static void DestroyLater(Object obj, float t) { destroys.Add(new KeyValuePair<Object, double>(obj, time + t)); }

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			Component c = obj as Component;
			if (go == null && c is Transform) go = c.gameObject;
			if (go != null) { Remove(go, true); return; }
			if (c == null) { obj.destroyed = true; return; }
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.awoken) mb.Call("OnDestroy", null);
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		// Destroys an object and its children, with OnDestroy when asked.
		static void Remove(GameObject root, bool messages)
		{
			if (root.destroyed) return;
			List<Transform> subtree = new List<Transform>(root.transform.Subtree());
			if (messages) foreach (Transform t in subtree) SendOnDestroy(t.gameObject);
			root.transform.Unlink();
			foreach (Transform t in subtree)
			{
				t.gameObject.destroyed = true;
				foreach (Component c in t.gameObject.components) c.destroyed = true;
				sceneObjects.Remove(t.gameObject);
				prefabObjects.Remove(t.gameObject);
			}
		}

		static void SendOnDestroy(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.awoken && !mb.destroyed) mb.Call("OnDestroy", null);
			}
		}

		// Copies the whole hierarchy with every component's fields; references into it point at the copies.
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> created = new List<GameObject>();
			GameObject copy = CopyTree(source, null, map, created);
			Func<object, object> remap = null;
			remap = v =>
			{
				Object o = v as Object;
				if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
				Array a = v as Array;
				if (a != null && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
				{
					Array n = (Array)a.Clone();
					for (int i = 0; i < n.Length; i++) n.SetValue(remap(n.GetValue(i)), i);
					return n;
				}
				return v;
			};
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component) ((Component)pair.Value).CopyFrom((Component)pair.Key, remap);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position ?? source.transform.position;
			copy.transform.rotation = rotation ?? source.transform.rotation;
			foreach (GameObject g in created) sceneObjects.Add(g);
			Wake(created);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<GameObject> created)
		{
			GameObject copy = new GameObject(source.name, false);
			copy.tag = source.tag;
			copy.active = source.active;
			if (parent != null) copy.transform.Link(parent);
			map[source] = copy;
			map[source.transform] = copy.transform;
			created.Add(copy);
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children.ToArray()) CopyTree(child.gameObject, copy.transform, map, created);
			return copy;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			c.Resume();
			if (!c.done) coroutines.Add(c);
			return c;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
		{
			invokes.Add(new Invocation { owner = owner, method = method, at = time + delay, rate = rate });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.owner == owner && i.method == method);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.currentScene; } }
		public static string loadedLevelName { get { return Engine.SceneName(Engine.currentScene); } }
		public static void LoadLevel(string name) { Engine.RequestLoad(Engine.SceneIndex(name), null); }
		public static void LoadLevel(int index) { Engine.RequestLoad(index < Engine.SceneCount ? index : -1, null); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.RequestLoad(Engine.SceneIndex(name), op);
			return op;
		}
		public static void Quit() { Engine.Quit = true; }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		/// <summary>
		/// Fixed at 1/60 s and read-only in this stub; Unity's default is 0.02 s and it can be set.
		/// </summary>
		public static float fixedDeltaTime { get { return 1f / 60f; } }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeSinceLevelLoad { get { return time - levelStart; } }
		static float levelStart;
		/// <summary>
		/// realtimeSinceStartup advances by 1/60 s per frame whatever the timeScale, so it counts
		/// frames rather than following the clock as in Unity.
		/// </summary>
		internal static void Advance(float dt, float now) { deltaTime = dt; time = now; realtimeSinceStartup += 1f / 60f; }
		internal static void LevelLoaded() { levelStart = time; }
		internal static void Reset() { timeScale = 1f; deltaTime = 0; time = 0; realtimeSinceStartup = 0; levelStart = 0; }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		internal static void DeleteAll() { ints.Clear(); }
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly List<KeyValuePair<KeyCode, bool>> pending = new List<KeyValuePair<KeyCode, bool>>();
		static readonly List<Touch> pendingTouches = new List<Touch>();
		static Touch[] current = new Touch[0];

		internal static void Press(KeyCode key, bool pressed) { pending.Add(new KeyValuePair<KeyCode, bool>(key, pressed)); }
		internal static void AddTouch(Vector2 position, TouchPhase phase) { pendingTouches.Add(new Touch { position = position, phase = phase }); }
		internal static void BeginFrame()
		{
			foreach (KeyValuePair<KeyCode, bool> p in pending)
				if (p.Value) { if (held.Add(p.Key)) down.Add(p.Key); }
				else if (held.Remove(p.Key)) up.Add(p.Key);
			pending.Clear();
			// A touch lasts only the frame after it is sent, since EndFrame clears it; Unity keeps
			// reporting a touch every frame until the finger lifts.
			current = pendingTouches.ToArray();
			pendingTouches.Clear();
		}
		internal static void EndFrame() { down.Clear(); up.Clear(); current = new Touch[0]; }
		internal static void Reset() { held.Clear(); pending.Clear(); pendingTouches.Clear(); EndFrame(); }

		/// <summary>
		/// Names parse as KeyCode names regardless of case, so "space" and "a" work, while Unity's
		/// names such as "up" or "left" throw here.
		/// </summary>
		static KeyCode Code(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyDown(string name) { return down.Contains(Code(name)); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetKeyUp(string name) { return up.Contains(Code(name)); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKey(string name) { return held.Contains(Code(name)); }
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static int touchCount { get { return current.Length; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed defaults that Engine.Reset restores; Unity reports the real screen or window size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	/// <summary>
	/// Only these keys exist here, and their numeric values are not Unity's.
	/// </summary>
	public enum KeyCode { None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public enum Space { World, Self }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum AnimationBlendMode { Blend, Additive }
	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
