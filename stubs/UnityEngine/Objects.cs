// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour, Transform):
// only what the game's scripts call. It runs them on the frame loop in Engine.cs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal static int count;
		internal int id = ++count;
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool IsNull (Object o) { return ReferenceEquals (o, null) || o.destroyed; }
		public static implicit operator bool (Object o) { return !IsNull (o); }
		public static bool operator == (Object a, Object b) { return ReferenceEquals (a, b) || (IsNull (a) && IsNull (b)); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return id; }

		public static void Destroy (Object o, float t = 0f) { Engine.Destroy (o, t); }
		public static void DestroyObject (Object o, float t = 0f) { Engine.Destroy (o, t); }
		/// <summary>
		/// Unity applies this only to a root object or a component on one, and ignores a child with
		/// a warning; this stub instead marks the child's whole root hierarchy as kept.
		/// </summary>
		public static void DontDestroyOnLoad (Object o) { Engine.Root (o is Component c ? c.gameObject : (GameObject)o).kept = true; }

		/// <summary>Copies a prefab with its children and components, named "name(Clone)".</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = Engine.Clone (source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object o in map.Values)
				if (o is MonoBehaviour mb)
					Engine.Remap (mb, map);
			Engine.Activate (copy);
			return map [original];
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool active = true, kept, prefab;
		internal readonly List<Component> components = new List<Component> ();
		public Transform transform { get; }

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			transform = new Transform { go = this };
			Engine.roots.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return !destroyed && active && (transform.parent == null ? !prefab : transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (active == value)
				return;
			if (!value)
				Engine.Deactivate (this);
			active = value;
			if (value)
				Engine.Activate (this);
		}

		/// <summary>Host: adds a component; its Awake waits until the scene is built.</summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.go = this;
			components.Add (c);
			if (!Engine.building)
				Engine.Activate (this);
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }
		public T GetComponentInChildren<T> () { return GetComponentsInChildren<T> ().FirstOrDefault (); }
		public T[] GetComponentsInChildren<T> () { return Engine.Tree (this).Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).ToArray (); }
		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent<T> () != null)
					return t.gameObject.GetComponent<T> ();
			return default (T);
		}

		public static GameObject Find (string name) { return Engine.Active ().FirstOrDefault (g => g.name == name); }
		public static GameObject FindGameObjectWithTag (string tag) { return Engine.Active ().FirstOrDefault (g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.Active ().Where (g => g.tag == tag).ToArray (); }
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public T GetComponent<T> () { return go.GetComponent<T> (); }
		public T[] GetComponents<T> () { return go.GetComponents<T> (); }
		public T GetComponentInChildren<T> () { return go.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () { return go.GetComponentsInChildren<T> (); }
		public T GetComponentInParent<T> () { return go.GetComponentInParent<T> (); }

		/// <summary>A copy for a clone; components that hold collections copy them here.</summary>
		internal virtual Component Copy ()
		{
			Component c = (Component)MemberwiseClone ();
			c.id = ++count;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool enableSent;
		public bool enabled {
			get { return on; }
			set {
				on = value;
				if (value && go != null && go.activeInHierarchy && !Engine.building)
					Engine.Enable (this);
				else if (!value)
					Engine.Disable (this);
			}
		}
		internal virtual void Enabled () { }
		internal virtual void Disabled () { }
		internal virtual void Tick () { }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override void Enabled () { Engine.Send (this, "OnEnable"); }
		internal override void Disabled () { Engine.Send (this, "OnDisable"); }

		public void Invoke (string methodName, float time) { Engine.timers.Add (new Engine.Timer (this, methodName, time, -1f)); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { Engine.timers.Add (new Engine.Timer (this, methodName, time, repeatRate)); }
		public void CancelInvoke () { Engine.timers.RemoveAll (t => t.owner == this && t.method != null); }
		public object StartCoroutine (string methodName) { return StartCoroutine ((IEnumerator)Engine.Send (this, methodName)); }
		public object StartCoroutine (IEnumerator routine)
		{
			if (routine != null)
				Engine.Resume (new Engine.Timer (this, routine));
			return routine;
		}
	}

	public sealed class Transform : Component
	{
		Vector3 pos;
		Transform par;
		internal readonly List<Transform> children = new List<Transform> ();
		/// <summary>
		/// A plain field here: setting it turns neither the children nor their positions, whereas
		/// in Unity children rotate with their parent; localScale below likewise does not scale the
		/// children.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Moving a transform moves its children by the same offset.</summary>
		public Vector3 position {
			get { return pos; }
			set {
				Vector3 delta = value - pos;
				pos = value;
				foreach (Transform child in children)
					child.position += delta;
			}
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value.x, value.y, value.z); } }

		internal void Detach ()
		{
			if (par != null)
				par.children.Remove (this);
			else
				Engine.roots.Remove (go);
		}
		public Transform parent {
			get { return par; }
			set {
				Detach ();
				par = value;
				if (par != null)
					par.children.Add (this);
				else
					Engine.roots.Add (go);
			}
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public void Translate (Vector3 translation) { position += rotation * translation; }
		public void LookAt (Transform target)
		{
			Vector3 forward = target.position - position;
			if (forward.magnitude > 0f)
				rotation = Quaternion.LookRotation (forward);
		}
	}
}
