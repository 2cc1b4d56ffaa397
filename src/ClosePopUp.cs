/*
 * Hides the popup that owns this button. It then refreshes the Garage object's
 * UpdateAfterPurchase, but only if both the object and the component exist.
 */
using UnityEngine;

public class ClosePopUp : MonoBehaviour {

	public void closePopUp(){
		
		transform.parent.gameObject.SetActive (false);
		if (GameObject.Find ("Garage") != null && GameObject.Find ("Garage").GetComponent<UpdateAfterPurchase> () != null) {
			GameObject.Find ("Garage").GetComponent<UpdateAfterPurchase> ().updateAfter ();
		}
	}
}
