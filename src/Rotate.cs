/*
 * Turns the camera between two menu headings: yaw 50 going forward and yaw 0 going back. It eases
 * a little each frame and disables itself once it is close enough. Start begins the timed "In
 * menu" analytics event, which Start.start ends.
 */
using UnityEngine;
using Prime31;

public class Rotate : MonoBehaviour {
	public float smooth=3;
	private bool lerp=true;
	void Start(){
		FlurryAnalytics.logEvent ("In menu",true);
	}
	public void lerpForward(){
		lerp = true;
	}
	public void lerpBack(){
		lerp = false;
	}

	void Update(){
		if (lerp) {
			// Each frame closes Time.deltaTime times smooth of the remaining angle; at 60 fps with
			// smooth 3, that is 5 percent.
			Camera.main.transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler (355, 50, 0),Time.deltaTime * smooth);
			// The ease only approaches the target, so it snaps once within 0.05 degrees to let the
			// component stop.
			if (transform.eulerAngles.y > 49.95f) {
				transform.rotation = Quaternion.Euler (355, 50, 0);
				GetComponent<Rotate> ().enabled = false;
			}
		} else {
			Camera.main.transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler (355, 0, 0),Time.deltaTime * smooth);
			if (transform.eulerAngles.y < 0.05f) {
				transform.rotation = Quaternion.Euler (355, 0, 0);
				GetComponent<Rotate> ().enabled = false;
			}
		}
	}
}
