/*
 * Destroys any object named Bullet(Clone) as it leaves this trigger.
 */
using UnityEngine;

public class DestroyBullet : MonoBehaviour {

	void OnTriggerExit(Collider other){
		if (other.gameObject.name == "Bullet(Clone)") {
			Destroy (other.gameObject);
		}
	}
}
