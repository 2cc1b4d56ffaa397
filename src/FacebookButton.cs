/*
 * Tries to open the Facebook app first. If the application has not paused within one second, it
 * opens the web page instead. OnApplicationPause sets the flag that records the switch away.
 */
using UnityEngine;
using Prime31;
using System.Collections;

public class FacebookButton : MonoBehaviour {
	private bool leftApp=false;
	public void fb(){
		FlurryAnalytics.logEvent("Facebook pressed");
		// Clears any earlier pause so that only a pause after this press counts.
		leftApp = false;
		StartCoroutine("OpenFacebookPage");
	}
	
	IEnumerator OpenFacebookPage() {
		Application.OpenURL ("fb://profile/000000000000000");

		yield return new WaitForSeconds (1);
		if(leftApp){
			leftApp=false;
		}else{
			Application.OpenURL ("https://www.facebook.com/Seltenix?fref=ts");
		}
	}
	void OnApplicationPause(){
		leftApp = true;
	}
}
