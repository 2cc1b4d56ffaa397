/*
 * Runs an enemy's melee attack. Entering the player's attackArea stops EnemyMovement, and half a
 * second later the player is marked in range and IsAttacking is set; leaving undoes all of this.
 * While the player is in range, damage is dealt each time timeBetweenAttacks passes, unless the
 * enemy is dead or its animator's IsDown flag is set. When the player runs out of health or fuel,
 * the enemy fires PlayerDead and disables this component.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour {
	
	public float timeBetweenAttacks = 0.5f;
	public int attackDamage = 10;
	
	private Animator anim;
	private GameObject player;
	private PlayerHealth playerHealth;
	private EnemyHealth enemyHealth;
	private EnemyMovement enemyMovement;
	private PlayerFuel playerFuel;
	private bool playerInRange;
	private float timer;
	/// <summary>
	/// Stops repeated trigger entries from scheduling more than one delayed start.
	/// </summary>
	private bool entered=false;

	void Awake () {
		player = GameObject.FindGameObjectWithTag ("Player");
		playerFuel = player.GetComponent<PlayerFuel> ();
		playerHealth = player.GetComponent <PlayerHealth> ();
		enemyMovement = GetComponentInParent <EnemyMovement>();
		enemyHealth = GetComponentInParent <EnemyHealth>();
		anim = transform.parent.GetComponentInChildren<Animator> ();

	}
	
	
	void OnTriggerEnter (Collider other){
		if (other.name == "attackArea" && !entered) {
			entered=true;
			enemyMovement.enabled=false;
			Invoke ("FirstTimeDelay", 0.5f);
		}
	}
	void FirstTimeDelay(){
		playerInRange = true;
		anim.SetBool ("IsAttacking", true);
	}
	void OnTriggerExit (Collider other){

		if (other.name == "attackArea") {
			playerInRange = false;
			// Drops a pending FirstTimeDelay, so leaving within half a second never starts the
			// attack.
			CancelInvoke ();
			anim.SetBool ("IsAttacking", false);
			enemyMovement.enabled = true;
			entered=false;
		}
	}
	public void Cancel(){
		CancelInvoke ();
		anim.SetBool ("IsAttacking", false);
	}
	
	
	void Update () {
		if (enemyHealth.currentHealth <= 0) {
			CancelInvoke ();
			return;
		}
		if (playerInRange) {
			timer += Time.deltaTime;
		}
		if (timer >= timeBetweenAttacks && playerInRange && enemyHealth.currentHealth > 0 && !anim.GetBool ("IsDown")) {
			Attack ();
		}
		
		if (playerHealth.currentHealth <= 0 || playerFuel.currentFuel <= 0) {
			anim.SetTrigger ("PlayerDead");
			Cancel ();
			GetComponent<EnemyAttack> ().enabled = false;
		}
	}
	
	
	void Attack () {
		// Resetting the timer spaces hits timeBetweenAttacks apart: with 0.5 s and 10 damage, that
		// is 20 damage per second.
		timer = 0f;
		if(playerHealth.currentHealth > 0){
			playerHealth.TakeDamage (attackDamage);
		}
	}
}
