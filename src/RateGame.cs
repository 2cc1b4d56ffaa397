/*
 * Logs an analytics event and opens this game's store page.
 */
using UnityEngine;
using Prime31;

public class RateGame : MonoBehaviour {
	
	public void rate(){
		FlurryAnalytics.logEvent ("Rate game");
		Application.OpenURL ("market://details?id=seltenix.monstercake");

	}
	
}
