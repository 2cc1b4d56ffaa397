/*
 * Damages enemies that touch this trigger and removes Disappear or Explosion objects on contact.
 * Damage is fixed in Awake from the saved strength upgrade and damage flag, so changes to those
 * values take effect only on the next Awake.
 */
using UnityEngine;

public class PlayerAttack : MonoBehaviour
{
	ParticleSystem gunParticles;                    
	public float damagePerShot = 20f; 
	GarageManager garageManager;


	void Awake ()
	{
		garageManager = GameObject.FindGameObjectWithTag("GM").GetComponent<GarageManager>();
		
		if(PlayerPrefs.GetInt("strength")>0){
			// Strength level n uses entry n-1; for example 20 with a 0.25 entry becomes 25, and
			// damage4 then multiplies that again.
			damagePerShot = damagePerShot*(1+garageManager.strengthPercentage[PlayerPrefs.GetInt("strength")-1]);
		}
		if(PlayerPrefs.GetInt("damage4")>0){
			damagePerShot = damagePerShot*garageManager.damagedStrengthPerc;
		}
	}

	void OnTriggerEnter (Collider other)
	{
		// Enemy checks come first, so an object carrying EnemyHealth is never removed through the
		// Disappear or Explosion branches.
		if(other.gameObject.GetComponent<EnemyHealth>()!=null && !(other.GetComponent<Collider>().isTrigger)){	// If the entering collider is the enemy...
			Attack(other.gameObject);
		}else if(other.gameObject.GetComponent<Disappear>()!=null){
			other.gameObject.GetComponent<Disappear>().DestroyImmediately();
		}else if(other.gameObject.GetComponent<Explosion>()!=null){
			other.gameObject.GetComponent<Explosion>().DestroyImmediately();
		}
	}

	void OnTriggerStay (Collider other)
	{
		// While overlapping, damage repeats every physics step, but only for non-trigger enemies
		// whose rigidbody is not kinematic.
		if(other.gameObject.GetComponent<EnemyHealth>()!=null && !(other.GetComponent<Collider>().isTrigger) && !(other.GetComponent<Rigidbody>().isKinematic)){	// If the entering collider is the enemy...
			Attack(other.gameObject);
		}
	}
	
	/// <summary>
	/// Damage lands only while the enemy's first child is active.
	/// </summary>
	void Attack(GameObject enemy){
		// Find the EnemyHealth script on the enemy.
		EnemyHealth enemyHealth = enemy.GetComponent <EnemyHealth> ();
		
		// If the enemy exists...
		if(enemyHealth != null && enemy.transform.GetChild(0).gameObject.activeSelf)
		{
			// ... the enemy should take damage.
			enemyHealth.TakeDamage (damagePerShot);
		}
	}
}
