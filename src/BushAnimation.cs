/*
 * Starts the idle animation at a random normalized time so that several bushes sway out of step.
 */
using UnityEngine;

public class BushAnimation : MonoBehaviour {
	void Start () {
		GetComponent<Animation>() ["idle"].normalizedTime = Random.Range (0f, 1f);
		GetComponent<Animation> ().Play ();
	}
	
}
