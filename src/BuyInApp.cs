/*
 * Logs an analytics event, then starts a Google IAB purchase for the id.
 */
using UnityEngine;

public class BuyInApp : MonoBehaviour {
	public void buyInApp(string id){
		Prime31.FlurryAnalytics.logEvent ("In-app buy phase");
	Prime31.GoogleIAB.purchaseProduct (id);
	}
}
