/*
 * Flips the "sounds" preference, where 1 means off, saves it at once, and labels the button Sounds
 * ON or Sounds OFF.
 */
using UnityEngine.UI;
using UnityEngine;

public class SoundToggle : MonoBehaviour {
	public Text tekstas;
	
	
	void Start(){
		updateText ();
	}
	void updateText(){
		
		// A missing key reads as 0, which shows as ON.
		if (PlayerPrefs.GetInt ("sounds") == 1) {
			tekstas.text = "Sounds OFF";
		} else {
			tekstas.text = "Sounds ON";
			
		}
	}
	public void toggleText(){
		
		if (PlayerPrefs.GetInt ("sounds") == 0) {
			PlayerPrefs.SetInt ("sounds", 1);
			PlayerPrefs.Save ();
		} else {
			PlayerPrefs.SetInt ("sounds", 0);
			PlayerPrefs.Save ();
			
		}
		updateText ();
		
	}
}
