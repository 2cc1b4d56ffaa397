/*
 * Moves a projectile forward and damages the player when it touches the player's attackArea or
 * HarmCollider trigger. Start caches the PlayerHealth of the Player-tagged object and schedules
 * self-destruction after destroyTime, or destroys the bullet at once when no player exists. Update
 * also destroys the bullet if that health component is missing.
 */
using UnityEngine;

public class BulletHit : MonoBehaviour {
	public float bulletSpeed=5;
	public int bulletDamage = 5;
	private PlayerHealth playerHealth;
	public float destroyTime = 3;

	void Start(){
		if (GameObject.FindGameObjectWithTag ("Player") != null) {
			playerHealth = GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerHealth> ();
			Destroy (gameObject, destroyTime);
		} else {
			Destroy (gameObject);
		}
	}
	

	void Update () {
		if (playerHealth != null) {
			// Once the player's health reaches zero, bullets stop in place and wait for the timed
			// destroy.
			if (playerHealth.currentHealth > 0) {
				transform.Translate (Vector3.forward * bulletSpeed * Time.deltaTime);
			}
		} else {
			
			Destroy (gameObject);
		}
	}
	void OnTriggerEnter(Collider other){

		if(other.gameObject.name == "attackArea" || other.gameObject.name == "HarmCollider"){
			if (playerHealth.currentHealth > 0) {
				Attack ();
				Destroy (gameObject);
			}

		}
	}

	void Attack(){

		if(playerHealth.currentHealth > 0){
			playerHealth.TakeDamage(bulletDamage);
		}
	}
}
