using System;
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh as the example does, with its own prefs folder, and drives it with the
/// example's typed commands; what the stand-ins print is kept in Out.
/// </summary>
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter ();

	static GameTest ()
	{
		string data = Path.Combine (Path.GetTempPath (), "game-tests-" + Environment.ProcessId);
		Directory.CreateDirectory (data);
		Environment.SetEnvironmentVariable ("GAME_DATA", data);
	}

	protected GameTest ()
	{
		Console.SetOut (output);
		Engine.Reset ();
		PlayerPrefs.DeleteAll ();
		GoogleIABManager.pays = false;
		GoogleIABManager.owned.Clear ();
		PlayGameServices.signedIn = false;
		Heyzap.HZInterstitialAd.slot.available = Heyzap.HZIncentivizedAd.slot.available = false;
		Waterfall.skaitliukas = 1;
	}

	protected string Out { get { return output.ToString (); } }
	protected static int Pref (string key) { return PlayerPrefs.GetInt (key); }
	protected static GameObject Find (string name) { return GameObject.Find (name); }
	protected static string Label (string name) { return Find (name).GetComponent<Text> ().text; }
	protected static T The<T> (string name) { return Find (name).GetComponent<T> (); }
	protected static int Count (string text, string part) { return text.Split (part).Length - 1; }

	/// <summary>Starts at the intro, as the example does, then types the commands.</summary>
	protected void Begin (params string[] commands)
	{
		Program.Begin ();
		Do (commands);
	}

	protected void Do (params string[] commands)
	{
		foreach (string command in commands)
			Program.Execute (command);
	}

	protected void Menu (params string[] commands)
	{
		Begin ("press Skip LoadCustomScene Main_menu");
		Do (commands);
	}

	protected void Garage (params string[] commands) { Menu (new [] { "press Play play", "wait 3" }.Concat (commands).ToArray ()); }

	protected void Run (params string[] commands) { Garage (new [] { "press Start start", "wait 0.1" }.Concat (commands).ToArray ()); }

	protected static GameObject Car { get { return Find ("car"); } }
	protected static GameObject[] Monsters (int type = 1) { return GameObject.FindGameObjectsWithTag ("Monster" + type); }

	/// <summary>A copy of a prefab that a scene's spawner holds, placed at a point.</summary>
	protected static GameObject Spawn (GameObject prefab, Vector3 at) { return (GameObject)UnityEngine.Object.Instantiate (prefab, at, Quaternion.identity); }
}
