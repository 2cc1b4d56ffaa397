/*
 * Logs an analytics event, then shows the Play Games leaderboards if the player is signed in, or
 * starts sign-in otherwise.
 */
using UnityEngine;
using Prime31;


public class LoadLeaderboard : MonoBehaviour {
	
	public void loadLeaderbaord(){
		FlurryAnalytics.logEvent ("Leaderboard pressed");
		if(PlayGameServices.isSignedIn()){
			PlayGameServices.showLeaderboards();
		}else{
			PlayGameServices.authenticate();
		}
	}
}
