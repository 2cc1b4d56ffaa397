/*
 * Increments Waterfall.skaitliukas, shows the loading window, logs the press, ends the timed "In
 * menu" event, and loads main_scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Prime31;

public class Start : MonoBehaviour {
	public GameObject LoadWind;

	public void start(){

		Waterfall.skaitliukas++;

		LoadWind.SetActive (true);
		FlurryAnalytics.logEvent ("Start pressed");
		FlurryAnalytics.endTimedEvent ("In menu");
		SceneManager.LoadScene ("main_scene");
	}
}
