// Stand-in for Unity's services and devices (time, saved prefs, input, screen, scene loading, UI widgets,
// the movie player, screenshots, URLs and Android's Java bridge). Devices print one line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
		/// <summary>The scaled time so far.</summary>
		public static float fixedTime;
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent (Type requiredComponent) { }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	/// <summary>Saved as key=value lines in prefs.txt under Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> prefs;
		static string File { get { return Path.Combine (Application.persistentDataPath, "prefs.txt"); } }
		static Dictionary<string, int> Prefs {
			get {
				if (prefs == null)
					prefs = System.IO.File.Exists (File)
						? System.IO.File.ReadAllLines (File).Select (l => l.Split ('=')).Where (p => p.Length == 2).ToDictionary (p => p [0], p => int.Parse (p [1]))
						: new Dictionary<string, int> ();
				return prefs;
			}
		}

		public static int GetInt (string key) { return Prefs.TryGetValue (key, out int value) ? value : 0; }
		public static void SetInt (string key, int value) { Prefs [key] = value; }
		public static void Save () { System.IO.File.WriteAllLines (File, Prefs.Select (p => p.Key + "=" + p.Value)); }
		/// <summary>Host: forgets every pref, saved or not.</summary>
		public static void DeleteAll ()
		{
			prefs = new Dictionary<string, int> ();
			Save ();
		}
	}

	public static class Application
	{
		public static int targetFrameRate;

		/// <summary>The folder that GAME_DATA names, else one under the system's temp folder.</summary>
		public static string persistentDataPath {
			get { return Directory.CreateDirectory (Environment.GetEnvironmentVariable ("GAME_DATA") ?? Path.Combine (Path.GetTempPath (), "game-data")).FullName; }
		}

		/// <summary>Web and store links open in another app, which pauses this one until it comes back; no app here takes other schemes.</summary>
		public static void OpenURL (string url)
		{
			Console.WriteLine ("OpenURL: " + url);
			if (url.StartsWith ("http") || url.StartsWith ("market:"))
				Engine.ApplicationPause ();
		}

		/// <summary>Writes a blank placeholder image when the frame ends, as Unity writes the capture after drawing it.</summary>
		public static void CaptureScreenshot (string filename)
		{
			string path = Path.Combine (persistentDataPath, filename);
			Engine.AtFrameEnd (() => {
				System.IO.File.WriteAllBytes (path, new byte[0]);
				Console.WriteLine ("CaptureScreenshot: " + path);
			});
		}
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

	public static class Handheld
	{
		/// <summary>The movie counts as played at once.</summary>
		public static bool PlayFullScreenMovie (string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Console.WriteLine ("PlayFullScreenMovie: " + path);
			return true;
		}
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>One finger, set by the host; it is also the mouse and button "Fire1".</summary>
	public static class Input
	{
		static Touch touch;
		static bool down;

		public static int touchCount { get { return down ? 1 : 0; } }
		public static Touch GetTouch (int index) { return touch; }
		public static bool GetButton (string buttonName) { return down && touch.phase != TouchPhase.Ended; }
		public static Vector3 mousePosition { get { return touch.position; } }

		/// <summary>Host: a finger down at, or moved to, a screen point.</summary>
		public static void Press (float x, float y)
		{
			touch.phase = down ? TouchPhase.Moved : TouchPhase.Began;
			touch.position = new Vector2 (x, y);
			down = true;
		}

		/// <summary>Host: the finger lifts; the next frame sees Ended.</summary>
		public static void Release ()
		{
			if (down)
				touch.phase = TouchPhase.Ended;
		}

		internal static void Advance ()
		{
			if (touch.phase == TouchPhase.Ended)
				down = false;
			else if (down)
				touch.phase = TouchPhase.Stationary;
		}
	}

	/// <summary>Prints each call with its arguments.</summary>
	public class AndroidJavaObject
	{
		protected readonly string name;
		public AndroidJavaObject (string className, params object[] args)
		{
			name = className;
			Console.WriteLine ("Java: new " + className + Args (args));
		}
		internal AndroidJavaObject (string standsFor, bool quiet) { name = standsFor; }

		protected static string Args (object[] args) { return "(" + string.Join (", ", args.Select (a => a is AndroidJavaObject j ? j.name : "" + a)) + ")"; }
		protected T Result<T> (string call)
		{
			Console.WriteLine ("Java: " + call);
			return typeof(T) == typeof(string) ? (T)(object)call : (T)(object)new AndroidJavaObject (call, true);
		}

		public void Call (string methodName, params object[] args) { Result<string> (name + "." + methodName + Args (args)); }
		public T Call<T> (string methodName, params object[] args) { return Result<T> (name + "." + methodName + Args (args)); }
		public T CallStatic<T> (string methodName, params object[] args) { return Result<T> (name + "." + methodName + Args (args)); }
		/// <summary>A field reads "class.FIELD".</summary>
		public T GetStatic<T> (string fieldName) { return Result<T> (name + "." + fieldName); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className, true) { }
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Loads at the end of the frame, or at once when no frame runs.</summary>
	public static class SceneManager
	{
		public static void LoadScene (string sceneName) { Engine.Load (Engine.SceneIndex (sceneName)); }
		public static void LoadScene (int sceneBuildIndex) { Engine.Load (sceneBuildIndex); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
	}
}
