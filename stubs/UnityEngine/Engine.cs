// Stand-in for Unity's player loop, scene loading and trigger physics. The host (example/) registers the
// scene builders in build order, marks prefabs and runs frames of 0.02 s; the scripts get their messages
// by name, as Unity sends them, and an exception in a script is printed while the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Host: scenes, prefabs and frames.</summary>
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> roots = new List<GameObject> ();
		internal static readonly List<Timer> timers = new List<Timer> ();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>> ();
		static readonly List<Action> frameEnd = new List<Action> ();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo> ();
		static Dictionary<long, Collider[]> touching = new Dictionary<long, Collider[]> ();
		internal static bool building, inFrame;
		static int pendingScene = -1;

		public static string Scene { get; private set; }

		/// <summary>Host: registers a scene builder; the order of calls is the build order.</summary>
		public static void AddScene (string name, Action build) { scenes.Add (new KeyValuePair<string, Action> (name, build)); }

		/// <summary>Host: holds an object outside the scene, for Instantiate to copy.</summary>
		public static GameObject Prefab (GameObject g)
		{
			g.prefab = true;
			roots.Remove (g);
			return g;
		}

		/// <summary>Host: the active objects of the scene and the kept ones, parents first.</summary>
		public static IEnumerable<GameObject> Active () { return roots.ToList ().SelectMany (Tree).Where (g => g.activeInHierarchy); }

		/// <summary>Host: removes every object, kept ones too, and all timers, for a fresh start.</summary>
		public static void Reset ()
		{
			foreach (GameObject g in roots.ToArray ())
				DestroyNow (g);
			doomed.Clear ();
			frameEnd.Clear ();
			timers.Clear ();
			touching.Clear ();
			pendingScene = -1;
			Time.timeScale = 1f;
			Time.fixedTime = 0f;
			Input.Release ();
			Input.Advance ();
		}

		static List<T> Components<T> () { return Active ().SelectMany (g => g.components.OfType<T> ()).ToList (); }
		internal static IEnumerable<GameObject> Tree (GameObject g) { return new [] { g }.Concat (g.transform.children.ToList ().SelectMany (c => Tree (c.gameObject))); }
		internal static GameObject Root (GameObject g) { return g.transform.parent == null ? g : Root (g.transform.parent.gameObject); }

		internal static void Load (int index)
		{
			pendingScene = index;
			if (!inFrame)
				Flush ();
		}
		internal static int SceneIndex (string name) { return scenes.FindIndex (s => s.Key == name); }

		static void LoadNow (int index)
		{
			foreach (GameObject g in roots.ToArray ())
				if (!g.kept)
					DestroyNow (g);
			Scene = scenes [index].Key;
			int kept = roots.Count;
			building = true;
			try {
				scenes [index].Value ();
			} finally {
				building = false;
			}
			foreach (GameObject g in roots.Skip (kept).ToArray ())
				Activate (g);
		}

		/// <summary>Host: runs one frame.</summary>
		public static void Frame ()
		{
			inFrame = true;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.fixedTime += Time.deltaTime;
			Starts ();
			List<Behaviour> all = Components<Behaviour> ();
			List<MonoBehaviour> scripts = all.OfType<MonoBehaviour> ().ToList ();
			if (Time.timeScale > 0f) {
				foreach (MonoBehaviour mb in scripts.Where (Live))
					Send (mb, "FixedUpdate");
				Triggers ();
			}
			foreach (MonoBehaviour mb in scripts.Where (Live))
				Send (mb, "Update");
			foreach (Behaviour b in all.Where (b => !(b is MonoBehaviour) && Live (b)))
				b.Tick ();
			foreach (Timer t in timers.ToArray ())
				if (timers.Contains (t) && !t.endOfFrame && t.due <= Time.fixedTime)
					Fire (t);
			foreach (Timer t in timers.ToArray ())
				if (timers.Contains (t) && t.endOfFrame)
					Resume (t);
			foreach (Action done in frameEnd.ToArray ()) {
				frameEnd.Remove (done);
				done ();
			}
			Input.Advance ();
			Flush ();
			inFrame = false;
		}

		/// <summary>Work that Unity does once the frame is drawn, after the end-of-frame coroutines.</summary>
		internal static void AtFrameEnd (Action work) { frameEnd.Add (work); }

		/// <summary>Host: Start for the scripts that have not started, as a frame begins; a button press comes after it.</summary>
		public static void Starts ()
		{
			foreach (MonoBehaviour mb in Components<MonoBehaviour> ())
				if (Live (mb) && !mb.started) {
					mb.started = true;
					if (Send (mb, "Start") is IEnumerator routine)
						mb.StartCoroutine (routine);
				}
		}

		/// <summary>The app goes to the background and comes back: OnApplicationPause(true), then (false), to every active script.</summary>
		internal static void ApplicationPause ()
		{
			List<MonoBehaviour> scripts = Components<MonoBehaviour> ();
			foreach (bool paused in new [] { true, false })
				foreach (MonoBehaviour mb in scripts)
					Send (mb, "OnApplicationPause", paused);
		}

		/// <summary>Host: runs frames for that much time.</summary>
		public static void Run (float seconds)
		{
			for (int i = 0; i < Mathf.RoundToInt (seconds / FrameTime); i++)
				Frame ();
		}

		static bool Live (Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static void Flush ()
		{
			bool was = inFrame;
			inFrame = true;
			while (pendingScene >= 0) {
				int index = pendingScene;
				pendingScene = -1;
				LoadNow (index);
			}
			foreach (KeyValuePair<Object, float> d in doomed.ToArray ())
				if (d.Value <= Time.fixedTime) {
					doomed.Remove (d);
					DestroyNow (d.Key);
				}
			inFrame = was;
		}

		internal static void Destroy (Object o, float t)
		{
			if (t <= 0f && !inFrame)
				DestroyNow (o);
			else
				doomed.Add (new KeyValuePair<Object, float> (o, Time.fixedTime + t));
		}

		static void DestroyNow (Object o)
		{
			if (ReferenceEquals (o, null) || o.destroyed)
				return;
			if (o is GameObject g) {
				Deactivate (g);
				g.transform.Detach ();
				foreach (GameObject x in Tree (g).ToList ()) {
					x.destroyed = x.transform.destroyed = true;
					x.components.ForEach (c => c.destroyed = true);
				}
			} else if (o is Component c) {
				if (c is Behaviour b)
					Disable (b);
				c.destroyed = true;
				c.gameObject.components.Remove (c);
			}
			timers.RemoveAll (t => t.owner.destroyed);
		}

		/// <summary>Awake and OnEnable for the scripts of an object that has become active, then its children.</summary>
		internal static void Activate (GameObject g)
		{
			if (building || !g.activeInHierarchy)
				return;
			foreach (Component c in g.components.ToArray ()) {
				if (c is MonoBehaviour mb && !mb.awoken && g.activeInHierarchy) {
					mb.awoken = true;
					Send (mb, "Awake");
				}
				if (c is Behaviour b && g.activeInHierarchy)
					Enable (b);
			}
			foreach (Transform child in g.transform.children.ToArray ())
				Activate (child.gameObject);
		}

		internal static void Enable (Behaviour b)
		{
			if (b.enableSent || !b.enabled || b.destroyed)
				return;
			b.enableSent = true;
			b.Enabled ();
		}

		internal static void Disable (Behaviour b)
		{
			if (!b.enableSent)
				return;
			b.enableSent = false;
			b.Disabled ();
		}

		/// <summary>OnDisable for an object about to become inactive; its coroutines stop.</summary>
		internal static void Deactivate (GameObject g)
		{
			foreach (GameObject x in Tree (g).Where (x => x.activeInHierarchy).ToList ())
				foreach (Behaviour b in x.components.OfType<Behaviour> ().ToList ()) {
					timers.RemoveAll (t => t.owner == b && t.routine != null);
					Disable (b);
				}
		}

		/// <summary>Host: the method of a script that a message or a button press names, or null.</summary>
		public static MethodInfo Method (Type type, string name)
		{
			Tuple<Type, string> key = Tuple.Create (type, name);
			if (!methods.ContainsKey (key)) {
				MethodInfo found = null;
				for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
					found = t.GetMethods (BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length <= 1);
				methods [key] = found;
			}
			return methods [key];
		}

		/// <summary>Host: calls a script's method by name, as Unity sends a message; an exception is printed.</summary>
		public static object Send (MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = Method (mb.GetType (), name);
			if (m == null)
				return null;
			try {
				return m.Invoke (m.IsStatic ? null : mb, args.Take (m.GetParameters ().Length).ToArray ());
			} catch (TargetInvocationException e) {
				Report (e.InnerException, mb.GetType ().Name + "." + name);
				return null;
			}
		}

		static void Report (Exception e, string where) { Console.WriteLine (e.GetType ().Name + ": " + e.Message + " (in " + where + ")"); }

		/// <summary>A plug-in's answer, delivered as its own message: an exception in a listener is printed, and the caller goes on.</summary>
		internal static void Answer (string where, Action answer)
		{
			try {
				answer ();
			} catch (Exception e) {
				Report (e, where);
			}
		}

		internal static GameObject Clone (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject (source.name) { tag = source.tag, layer = source.layer, active = source.active };
			if (parent != null)
				g.transform.parent = parent;
			g.transform.position = source.transform.position;
			g.transform.rotation = source.transform.rotation;
			g.transform.localScale = source.transform.localScale;
			map [source] = g;
			map [source.transform] = g.transform;
			foreach (Component c in source.components) {
				Component copy = c.Copy ();
				copy.go = g;
				if (copy is Behaviour b)
					b.enableSent = false;
				if (copy is MonoBehaviour mb)
					mb.awoken = mb.started = false;
				g.components.Add (copy);
				map [c] = copy;
			}
			foreach (Transform child in source.transform.children)
				Clone (child.gameObject, g.transform, map);
			return g;
		}

		/// <summary>Points a clone's fields at the clone's own objects where they pointed into the prefab.</summary>
		internal static void Remap (MonoBehaviour mb, Dictionary<Object, Object> map)
		{
			for (Type t = mb.GetType (); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.GetValue (mb) is Object o && map.ContainsKey (o))
						f.SetValue (mb, map [o]);
		}

		/// <summary>Overlapping colliders, one at least a trigger: Enter, then Stay, then Exit when they part.</summary>
		static void Triggers ()
		{
			List<Collider> all = Components<Collider> ();
			Dictionary<long, Collider[]> now = new Dictionary<long, Collider[]> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all [i], b = all [j];
					if ((a.isTrigger || b.isTrigger) && Root (a.gameObject) != Root (b.gameObject)
						&& Vector3.Distance (a.transform.position, b.transform.position) < a.radius + b.radius)
						now [Math.Min (a.id, b.id) * 100000000L + Math.Max (a.id, b.id)] = new [] { a, b };
				}
			foreach (KeyValuePair<long, Collider[]> p in now) {
				string message = touching.ContainsKey (p.Key) ? "OnTriggerStay" : "OnTriggerEnter";
				Touch (p.Value [0], p.Value [1], message);
				Touch (p.Value [1], p.Value [0], message);
			}
			foreach (KeyValuePair<long, Collider[]> p in touching)
				if (!now.ContainsKey (p.Key)) {
					Touch (p.Value [0], p.Value [1], "OnTriggerExit");
					Touch (p.Value [1], p.Value [0], "OnTriggerExit");
				}
			touching = now;
		}

		static void Touch (Collider self, Collider other, string message)
		{
			if (!self.destroyed && !other.destroyed && self.gameObject.activeInHierarchy && other.gameObject.activeInHierarchy)
				foreach (MonoBehaviour mb in self.GetComponents<MonoBehaviour> ())
					Send (mb, message, other);
		}

		static void Fire (Timer t)
		{
			if (t.routine != null) {
				Resume (t);
				return;
			}
			if (t.repeat > 0f)
				t.due += t.repeat;
			else
				timers.Remove (t);
			Send (t.owner, t.method);
		}

		/// <summary>Runs a coroutine to its next yield and waits as the yielded value says.</summary>
		internal static void Resume (Timer t)
		{
			timers.Remove (t);
			try {
				if (!t.routine.MoveNext ())
					return;
			} catch (Exception e) {
				Report (e, t.owner.GetType ().Name + " coroutine");
				return;
			}
			object wait = t.routine.Current;
			t.endOfFrame = wait is WaitForEndOfFrame;
			t.due = Time.fixedTime + (wait is WaitForSeconds w ? w.seconds : 0f);
			timers.Add (t);
		}

		internal sealed class Timer
		{
			public readonly MonoBehaviour owner;
			public readonly string method;
			public readonly IEnumerator routine;
			public float due, repeat;
			public bool endOfFrame;

			public Timer (MonoBehaviour owner, string method, float time, float repeat)
			{
				this.owner = owner;
				this.method = method;
				due = Time.fixedTime + time;
				this.repeat = repeat;
			}

			public Timer (MonoBehaviour owner, IEnumerator routine)
			{
				this.owner = owner;
				this.routine = routine;
			}
		}
	}
}
