/*
 * Logs an analytics event. If the player is signed in to Play Games, shows the achievements
 * screen; otherwise it starts sign-in.
 */
using UnityEngine;
using Prime31;

public class Achievements : MonoBehaviour {

	public void loadAchievements(){
		FlurryAnalytics.logEvent ("Achievements pressed");
		if(PlayGameServices.isSignedIn()){
			PlayGameServices.showAchievements();
		}else{
			PlayGameServices.authenticate();
		}
	}
}
