/*
 * Runs the game from standard input: Begin registers the scenes and loads build index 0, then each
 * line goes to Execute until input ends. Execute picks a command by its first word, and press
 * finds an active object and calls a public method of one of its scripts. The field shown keeps
 * the last scene name printed, so SayScene prints only when the scene changes.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: loads the first scene, then turns typed commands into button presses, touches and
/// frames, one command a line, until the input ends.
/// </summary>
public static class Program
{
	static string shown;

	public static void Main ()
	{
		Begin ();
		string line;
		while ((line = Console.ReadLine ()) != null)
			Execute (line);
	}

	/// <summary>Registers the scenes and loads build index 0.</summary>
	public static void Begin ()
	{
		Scenes.Register ();
		SceneManager.LoadScene (0);
		SayScene ();
	}

	public static void Execute (string line)
	{
		// Runs of spaces give no empty words, so a blank line returns before any scene check.
		string[] words = line.Split (new [] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words [0]) {
		case "press":
			if (words.Length < 3)
				Console.WriteLine ("usage: press OBJECT METHOD [ARG]");
			else
				Press (words [1], words [2], words.Length > 3 ? string.Join (" ", words.Skip (3)) : null);
			break;
		case "touch":
			Input.Press (Number (words [1]), Number (words [2]));
			break;
		case "release":
			Input.Release ();
			break;
		case "wait":
			Engine.Run (Number (words [1]));
			break;
		case "screen":
			Engine.Starts ();
			foreach (GameObject g in Engine.Active ()) {
				Text text = g.GetComponent<Text> ();
				if (text != null && text.enabled)
					Console.WriteLine (g.name + ": " + text.text);
				Slider slider = g.GetComponent<Slider> ();
				if (slider != null && slider.enabled)
					Console.WriteLine (g.name + ": " + slider.value.ToString ("0.#", CultureInfo.InvariantCulture));
			}
			break;
		default:
			Console.WriteLine ("commands: press OBJECT METHOD [ARG], touch X Y, release, wait SECONDS, screen");
			break;
		}
		SayScene ();
	}

	static float Number (string word) { return float.Parse (word, CultureInfo.InvariantCulture); }

	static void SayScene ()
	{
		if (shown != Engine.Scene)
			Console.WriteLine ("[scene " + (shown = Engine.Scene) + "]");
	}

	/// <summary>A button press: the public method of a script on the active object, with the argument as it takes it.</summary>
	static void Press (string objectName, string methodName, string arg)
	{
		Engine.Starts ();
		GameObject target = GameObject.Find (objectName);
		if (target == null) {
			Console.WriteLine ("no active object " + objectName);
			return;
		}
		// Only the first script with a public method of that name is called; later scripts are not
		// tried.
		foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour> ()) {
			MethodInfo method = Engine.Method (script.GetType (), methodName);
			if (method == null || !method.IsPublic)
				continue;
			ParameterInfo[] parameters = method.GetParameters ();
			if (parameters.Length == 1 && arg == null) {
				Console.WriteLine (methodName + " takes an argument");
				return;
			}
			// A one-parameter method gets the text converted to its type, e.g. "2" becomes the int
			// 2; any other count of parameters gets no arguments.
			object[] args = parameters.Length == 1 ? new [] { Convert.ChangeType (arg, parameters [0].ParameterType, CultureInfo.InvariantCulture) } : new object[0];
			Engine.Send (script, methodName, args);
			return;
		}
		Console.WriteLine (objectName + " has no method " + methodName);
	}
}
