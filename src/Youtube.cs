/*
 * Logs an analytics event and opens a YouTube channel page.
 */
using UnityEngine;
using Prime31;

public class Youtube : MonoBehaviour {
	
	public void you(){
		FlurryAnalytics.logEvent ("Youtube pressed");
		Application.OpenURL ("https://www.youtube.com/user/melnotro");

		
	}
	
}
