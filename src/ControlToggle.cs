/*
 * Flips the "controls" preference between 0 and 1, saves it at once, and shows Joystick for 1 and
 * Finger otherwise.
 */
using UnityEngine.UI;
using UnityEngine;

public class ControlToggle : MonoBehaviour {
	public Text tekstas;
	
	
	void Start(){
		updateText ();
	}
	void updateText(){
		
		// A missing key reads as 0, so the default label is Finger.
		if (PlayerPrefs.GetInt ("controls") == 1) {
			tekstas.text = "Joystick";
		} else {
			tekstas.text = "Finger";

		}
	}
	public void toggleText(){
		
		if (PlayerPrefs.GetInt ("controls") == 0) {
			PlayerPrefs.SetInt ("controls", 1);
			PlayerPrefs.Save ();
		} else {
			PlayerPrefs.SetInt ("controls", 0);
			PlayerPrefs.Save ();

		}
		updateText ();

	}
}
