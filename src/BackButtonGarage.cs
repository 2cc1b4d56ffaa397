/*
 * Leaves the garage screen by playing the garage exit animation from its start, easing the camera
 * back through Rotate, and bringing the logo back in.
 */
using UnityEngine;

public class BackButtonGarage : MonoBehaviour {
	public GameObject garage;
	public Animator logo;
	public void back(){
		
		garage.GetComponent<Animator> ().Play ("garage_out", -1, 0f);	
	
		Camera.main.GetComponent<Rotate> ().enabled=true;
		Camera.main.GetComponent<Rotate> ().lerpBack ();
		logo.Play ("logo_in", -1);


	}
}
