/*
 * Tries to open the Twitter app first. If the application has not paused within one second, it
 * opens the web profile instead. OnApplicationPause sets the flag that records the switch away.
 */
using UnityEngine;
using System.Collections;
using Prime31;

public class Twitter : MonoBehaviour {
	private bool leftApp=false;
	public void tw(){
		FlurryAnalytics.logEvent("Twitter pressed");
		// Clears any earlier pause so that only a pause after this press counts.
		leftApp = false;
		StartCoroutine("OpenTwitterPage");
	}
	
	IEnumerator OpenTwitterPage() {
		Application.OpenURL ("twitter://user?screen_name=Seltenix");
		yield return new WaitForSeconds (1);
		if(leftApp){
			leftApp=false;
		}else{
			Application.OpenURL ("https://twitter.com/Seltenix");
		}
	}
	void OnApplicationPause(){
		leftApp = true;
	}
	
}
