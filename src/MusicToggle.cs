/*
 * Flips the "music" preference, where 1 means off. It pauses or plays the first AudioSource on the
 * Chartboost object to match, then saves the preference and updates the label.
 */
using UnityEngine.UI;
using UnityEngine;

public class MusicToggle : MonoBehaviour {
	public Text tekstas;


	void Start(){
		updateText ();
	}
	void updateText(){
		
		// A missing key reads as 0, so music starts labelled ON.
		if (PlayerPrefs.GetInt ("music") == 1) {
			tekstas.text = "Music OFF";
		} else {
			tekstas.text = "Music ON";

		}
	}
	public void toggleText(){
		
		if (PlayerPrefs.GetInt ("music") == 0) {
			PlayerPrefs.SetInt ("music", 1);
			GameObject.Find ("Chartboost").GetComponents<AudioSource> () [0].Pause ();
			PlayerPrefs.Save ();
		} else {
			PlayerPrefs.SetInt ("music", 0);
			GameObject.Find ("Chartboost").GetComponents<AudioSource> () [0].Play ();
			PlayerPrefs.Save ();

		}
		updateText ();
		
	}
}
