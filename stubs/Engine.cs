// Stand-in for the Unity engine (not Unity's code): the driver that does the engine's part for the
// start program and the tests. It is not a Unity API: it registers scene layouts and prefabs, moves
// its own clock frame by frame, runs the scripts' messages and coroutines, swaps scenes, feeds
// touches and delivers triggers. The clock moves only when the driver says so.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace StandIn
{
	public static class Engine
	{
		/// <summary>
		/// Each frame moves this clock by exactly 0.02 s, unlike Unity, where Time.time follows the
		/// real length of each frame.
		/// </summary>
		public const float FrameSeconds = 0.02f;
		public static int frame { get; private set; }
		public static float time { get { return frame * FrameSeconds; } }
		public static int scene { get; private set; } = -1;
		public static Action<string> Output = Console.WriteLine;
		public static readonly List<string> Printed = new List<string>();

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<GameObject> pendingAwake = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<int, Action> layouts = new Dictionary<int, Action>();
		static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> prefabAssets = new Dictionary<string, GameObject>();
		static readonly Dictionary<int, List<Touch>> scheduledTouches = new Dictionary<int, List<Touch>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int suspend;
		static bool detached;
		static int? pendingScene;

		/// <summary>Empties the engine: no objects, clock at 0, fresh preferences (kept in the given file, or in memory).</summary>
		public static void Reset(string prefsPath = null)
		{
			objects.Clear(); pendingAwake.Clear(); coroutines.Clear(); layouts.Clear(); prefabs.Clear();
			prefabAssets.Clear(); scheduledTouches.Clear(); Printed.Clear();
			suspend = 0; detached = false; pendingScene = null; frame = 0; scene = -1;
			Input.current = new Touch[0];
			// The random source is seeded with 0 on every reset, so runs repeat exactly, unlike
			// Unity, which seeds Random differently at each start.
			UnityEngine.Random.source = new System.Random(0);
			Social.localUser = new UnityEngine.SocialPlatforms.LocalUser();
			Social.boards.Clear();
			PlayerPrefs.Open(prefsPath);
			PhotonNetwork.Reset();
		}

		public static void RegisterScene(int buildIndex, Action build) { layouts[buildIndex] = build; }
		public static void RegisterPrefab(string name, Func<GameObject> build) { prefabs[name] = build; }

		public static IEnumerable<string> Prefs() { return PlayerPrefs.Dump(); }

		public static void Print(string line) { Printed.Add(line); Output(line); }

		/// <summary>Active objects of the scene, in the order they were made.</summary>
		public static IEnumerable<GameObject> Live() { return objects.Where(g => g.activeInHierarchy).ToList(); }

		internal static void Register(GameObject go)
		{
			if (detached) return;
			go.registered = true;
			objects.Add(go);
			if (suspend > 0) pendingAwake.Add(go);
		}

		internal static void Added(GameObject go, Component c)
		{
			if (c is Behaviour && suspend == 0 && go.registered) Awaken(go, false);
		}

		static void Awaken(GameObject go, bool reactivated)
		{
			if (!go.registered || !go.activeInHierarchy) return;
			foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
			{
				if (!b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
					if (b.enabled) Call(b, "OnEnable");
				}
				else if (reactivated && b.enabled) Call(b, "OnEnable");
			}
		}

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToList())
				foreach (GameObject g in Tree(child.gameObject)) yield return g;
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.active == value) return;
			bool was = go.activeInHierarchy;
			go.active = value;
			if (!value || was || suspend > 0 || !go.registered) return;
			foreach (GameObject g in Tree(go).Where(g => g.active).ToList()) Awaken(g, true);
		}

		internal static void DestroyObject(GameObject go)
		{
			if (go == null || go.destroyed) return;
			foreach (GameObject g in Tree(go).ToList())
			{
				g.destroyed = true;
				objects.Remove(g);
			}
			if (go.transform.parent != null) go.transform.SetParent(null);
		}

		/// <summary>Runs the builder with the life cycle held back, then wakes every object it made.</summary>
		public static GameObject Build(Func<GameObject> builder, Action<GameObject> beforeAwake = null)
		{
			suspend++;
			GameObject root;
			try { root = builder(); }
			finally { suspend--; }
			if (beforeAwake != null) beforeAwake(root);
			if (suspend == 0)
			{
				List<GameObject> made = pendingAwake.ToList();
				pendingAwake.Clear();
				foreach (GameObject g in made) Awaken(g, false);
			}
			return root;
		}

		/// <summary>Builds a registered prefab outside the scene: no life cycle, not found by lookups.</summary>
		public static GameObject BuildDetached(string prefab)
		{
			detached = true;
			try { return prefabs[prefab](); }
			finally { detached = false; }
		}

		internal static GameObject Prefab(string name)
		{
			GameObject asset;
			if (prefabAssets.TryGetValue(name, out asset)) return asset;
			if (!prefabs.ContainsKey(name)) return null;
			detached = true;
			try { asset = new GameObject(name) { active = false, builder = prefabs[name] }; }
			finally { detached = false; }
			return prefabAssets[name] = asset;
		}

		public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation, Action<GameObject> beforeAwake)
		{
			if (prefab == null || prefab.builder == null) throw new ArgumentException("The Object you want to instantiate is null or no prefab.");
			return Build(prefab.builder, g =>
			{
				g.name = prefab.name + "(Clone)";
				g.transform.position = position;
				g.transform.rotation = rotation;
				if (beforeAwake != null) beforeAwake(g);
			});
		}

		internal static void LoadScene(int index) { pendingScene = index; }

		static void DoLoad()
		{
			int index = pendingScene.Value;
			pendingScene = null;
			foreach (GameObject g in objects.Where(g => !g.Root.kept).ToList()) DestroyObject(g);
			scene = index;
			Print("Scene " + index + " loaded");
			Action layout;
			if (layouts.TryGetValue(index, out layout)) Build(() => { layout(); return null; });
		}

		/// <summary>Runs the game for the given seconds of its own clock.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameSeconds);
			for (int i = 0; i < frames; i++) Step();
		}

		/// <summary>One frame: Start, FixedUpdate, physics, network, Update, coroutines, LateUpdate.</summary>
		public static void Step()
		{
			if (pendingScene.HasValue) DoLoad();
			frame++;
			List<Touch> touches;
			Input.current = scheduledTouches.TryGetValue(frame, out touches) ? touches.ToArray() : new Touch[0];
			scheduledTouches.Remove(frame);
			RunStarts();
			// FixedUpdate runs exactly once per frame here, unlike Unity, which runs it zero or
			// more times per frame to keep a fixed time step.
			Each("FixedUpdate");
			foreach (Rigidbody2D body in Live().SelectMany(g => g.GetComponents<Rigidbody2D>()).Where(b => b.target.HasValue))
				body.position = body.target.Value;
			PhotonNetwork.Tick();
			RunStarts();
			Each("Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!c.done && c.owner.gameObject.activeInHierarchy && c.frame < frame && time + 1e-4f >= c.resumeAt) Advance(c);
				if (c.done || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
			}
			Each("LateUpdate");
			if (pendingScene.HasValue) DoLoad();
		}

		static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (Behaviour b in Behaviours())
				{
					if (!b.awoken || b.started || !b.enabled || !b.gameObject.activeInHierarchy) continue;
					b.started = any = true;
					Call(b, "Start");
				}
			}
		}

		static List<Behaviour> Behaviours() { return Live().SelectMany(g => g.components.OfType<Behaviour>()).ToList(); }

		static void Each(string message)
		{
			foreach (Behaviour b in Behaviours())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, message);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			Advance(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			c.frame = frame;
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e) { Fault(c.owner, e); c.done = true; return; }
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = wait == null ? 0 : time + wait.seconds;
		}

		static void Fault(Component where, Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Print(e.GetType().Name + ": " + e.Message + " (in " + where.GetType().Name + " on " + where.name + ")");
		}

		internal static MethodInfo FindMethod(Type type, string name, int argc)
		{
			string key = type.FullName + "." + name + "/" + argc;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argc);
			return methods[key] = found;
		}

		/// <summary>Runs a message on one script, as Unity does: by name, with its argument when it takes one.</summary>
		public static bool Call(Component target, string name, params object[] args)
		{
			MethodInfo m = FindMethod(target.GetType(), name, args.Length);
			if (m == null && args.Length > 0) { m = FindMethod(target.GetType(), name, 0); args = new object[0]; }
			if (m == null) return false;
			try
			{
				object result = m.Invoke(target, args);
				if (result is IEnumerator && target is MonoBehaviour) StartCoroutine((MonoBehaviour)target, (IEnumerator)result);
			}
			catch (Exception e) { Fault(target, e); }
			return true;
		}

		/// <summary>Sends a message to every script of an object.</summary>
		public static void Send(GameObject go, string name, params object[] args)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Call(b, name, args);
		}

		/// <summary>Sends a message to every script of every active object.</summary>
		public static void Broadcast(string name, params object[] args)
		{
			foreach (GameObject g in Live()) if (g.activeInHierarchy) Send(g, name, args);
		}

		/// <summary>The two objects touch: both get OnTriggerEnter2D, unless a collider of theirs is off.</summary>
		public static bool Trigger(GameObject a, GameObject b)
		{
			// A missing Collider2D is added on the spot, and no Rigidbody2D or trigger flag is
			// checked. In Unity, objects without colliders get no trigger message at all.
			Collider2D ca = a.GetComponent<Collider2D>() ?? a.AddComponent<Collider2D>();
			Collider2D cb = b.GetComponent<Collider2D>() ?? b.AddComponent<Collider2D>();
			if (!ca.enabled || !cb.enabled) return false;
			Send(a, "OnTriggerEnter2D", cb);
			Send(b, "OnTriggerEnter2D", ca);
			return true;
		}

		/// <summary>A finger from one point to another on the touch screen, lifted 0.1 s later.</summary>
		public static void Swipe(Vector2 from, Vector2 to)
		{
			Schedule(frame + 1, new Touch { position = from, phase = TouchPhase.Began });
			Schedule(frame + 1 + (int)Math.Round(0.1f / FrameSeconds), new Touch { position = to, phase = TouchPhase.Ended });
		}

		static void Schedule(int at, Touch t)
		{
			if (!scheduledTouches.ContainsKey(at)) scheduledTouches[at] = new List<Touch>();
			scheduledTouches[at].Add(t);
		}

	}
}
