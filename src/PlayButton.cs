/*
 * Opens the garage. It activates it, restarts its entry animation at normal speed, refreshes its
 * purchase display, eases the camera forward and hides the logo.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour {
	public GameObject garage;
	public Animator logo;
	
	public void play(){
		garage.SetActive (true);
		garage.GetComponent<Animator> ().speed = 1;
		garage.GetComponent<Animator> ().Play ("garage_in", -1, 0f);
		garage.GetComponent<UpdateAfterPurchase> ().updateAfter ();
		Camera.main.GetComponent<Rotate> ().enabled=true;
		Camera.main.GetComponent<Rotate> ().lerpForward ();
		logo.Play ("logo_out", -1);
	}
}
