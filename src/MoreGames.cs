/*
 * Logs an analytics event and opens the publisher's search page in the store.
 */
using UnityEngine;
using Prime31;

public class MoreGames : MonoBehaviour {
	
	public void more(){
		FlurryAnalytics.logEvent ("More games");
		Application.OpenURL ("market://search?q=pub:UAB Seltenix");

	}
	
}
