// Stand-in for Unity's built-in components (physics, navigation, animation, audio, rendering, camera):
// they hold their values and do only the work that the game's scripts rely on.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public void MovePosition (Vector3 position) { transform.position = position; }
		public void MoveRotation (Quaternion rot) { transform.rotation = rot; }

		/// <summary>Pushes the body away from the centre, less with distance, not at all beyond the radius.</summary>
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
		{
			Vector3 away = transform.position - explosionPosition;
			away.y = 0f;
			if (away.magnitude < explosionRadius)
				transform.position += away.normalized * explosionForce * (1f - away.magnitude / explosionRadius);
		}
	}

	/// <summary>A sphere: colliders closer than their two radii overlap.</summary>
	public class Collider : Component
	{
		public bool isTrigger;
		/// <summary>Host: the sphere's radius.</summary>
		public float radius = 0.5f;
	}

	public class NavMeshAgent : Behaviour
	{
		/// <summary>Host: set as the inspector would.</summary>
		public float speed = 3.5f, stoppingDistance;
		Vector3 destination;
		bool hasPath;

		public bool SetDestination (Vector3 target)
		{
			destination = target;
			return hasPath = true;
		}

		/// <summary>Moves toward the destination at its speed, until within the stopping distance.</summary>
		internal override void Tick ()
		{
			Vector3 to = destination - transform.position;
			to.y = 0f;
			if (!hasPath || to.magnitude <= stoppingDistance)
				return;
			transform.position = Vector3.MoveTowards (transform.position, transform.position + to, Mathf.Min (speed * Time.deltaTime, to.magnitude - stoppingDistance));
			transform.rotation = Quaternion.LookRotation (to);
		}
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;
		/// <summary>Host: the state played when the object becomes active.</summary>
		public string defaultState;
		public string state { get; private set; }
		float time;
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		List<Event> events = new List<Event> ();
		class Event { public string state, method; public int arg; public float time; }

		/// <summary>Host: a clip event of a state, sent to the object's scripts at that time.</summary>
		public void AddEvent (string stateName, float at, string method, int arg)
		{
			events.Add (new Event { state = stateName, time = at, method = method, arg = arg });
		}

		/// <summary>Starts at the point the normalized time gives; the clip is as long as its last event.</summary>
		public void Play (string stateName, int layer = -1, float normalizedTime = 0f)
		{
			state = stateName;
			time = normalizedTime * events.Where (e => e.state == stateName).Select (e => e.time).DefaultIfEmpty (0f).Max ();
		}
		public void SetBool (string name, bool value) { bools [name] = value; }
		public bool GetBool (string name) { return bools.ContainsKey (name) && bools [name]; }
		public void SetTrigger (string name) { }

		internal override void Enabled ()
		{
			if (defaultState != null)
				Play (defaultState);
		}

		internal override void Tick ()
		{
			float from = time;
			time += Time.deltaTime * speed;
			foreach (Event e in events.Where (e => e.state == state && e.time > from && e.time <= time).ToList ())
				foreach (MonoBehaviour mb in GetComponents<MonoBehaviour> ())
					Engine.Send (mb, e.method, e.arg);
		}

		internal override Component Copy ()
		{
			Animator copy = (Animator)base.Copy ();
			copy.bools = new Dictionary<string, bool> (bools);
			return copy;
		}
	}

	public class AnimationState
	{
		public float speed = 1f;
		public float normalizedTime;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		/// <summary>The clip playing, or null.</summary>
		public string playing { get; private set; }

		/// <summary>Host: adds a clip; the first one is the default.</summary>
		public void AddClip (string name) { states [name] = new AnimationState (); }
		public AnimationState this [string name] { get { return states [name]; } }
		public bool Play () { return Play (states.Keys.First ()); }
		public bool Play (string animation)
		{
			playing = animation;
			return true;
		}

		internal override Component Copy ()
		{
			Animation copy = (Animation)base.Copy ();
			copy.states = states.ToDictionary (s => s.Key, s => new AnimationState { speed = s.Value.speed, normalizedTime = s.Value.normalizedTime });
			return copy;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1f;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
		public void Pause () { isPlaying = false; }
		public void UnPause () { isPlaying = true; }
		public void PlayOneShot (AudioClip clip) { }
	}

	public class Material
	{
		public Vector2 offset, scale;
		public void SetTextureOffset (string name, Vector2 value) { offset = value; }
		public void SetTextureScale (string name, Vector2 value) { scale = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material ();

		internal override Component Copy ()
		{
			Renderer copy = (Renderer)base.Copy ();
			copy.material = new Material ();
			return copy;
		}
	}

	public class ParticleSystem : Component
	{
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public class Camera : Behaviour
	{
		/// <summary>Host: screen pixels per world unit on the floor.</summary>
		public const float PixelsPerUnit = 20f;

		public static Camera main {
			get { return Engine.Active ().Where (g => g.tag == "MainCamera").Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled); }
		}

		/// <summary>A ray straight down onto the floor point under the screen point; the screen centre is under the camera.</summary>
		public Ray ScreenPointToRay (Vector3 position)
		{
			Vector3 c = transform.position;
			return new Ray (new Vector3 (c.x + (position.x - Screen.width / 2f) / PixelsPerUnit, c.y, c.z + (position.y - Screen.height / 2f) / PixelsPerUnit), Vector3.down);
		}
	}

	public static class Physics
	{
		/// <summary>Hits the plane y = 0 within the distance when an active object of a layer in the mask exists.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit ();
			float distance = ray.direction.y < 0f ? ray.origin.y / -ray.direction.y : -1f;
			if (distance < 0f || distance > maxDistance || !Engine.Active ().Any (g => (layerMask & (1 << g.layer)) != 0))
				return false;
			hitInfo.point = ray.origin + ray.direction * distance;
			return true;
		}
	}

	public static class LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Floor" };
		/// <summary>Host: the layer's index.</summary>
		public static int NameToLayer (string layerName) { return System.Array.IndexOf (names, layerName); }
		public static int GetMask (params string[] layerNames) { return layerNames.Sum (n => 1 << NameToLayer (n)); }
	}
}
