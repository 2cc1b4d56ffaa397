/*
 * Each frame, steers the monster's NavMeshAgent toward the object tagged Player and sets its child
 * Animator's IsRunning; once either health drops to zero, the agent is disabled and nothing here
 * enables it again.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
	Transform player;
	PlayerHealth playerHealth;
	EnemyHealth enemyHealth;
	NavMeshAgent nav;
	Animator anim;

	void Awake ()
	{
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		playerHealth = player.GetComponent <PlayerHealth> ();
		enemyHealth = GetComponent <EnemyHealth> ();
		nav = GetComponent <NavMeshAgent> ();
		anim = GetComponentInChildren <Animator> ();
	}

	void Update ()
	{
		// Chases the player while both live; otherwise the agent stops.
		if(enemyHealth.currentHealth > 0 && playerHealth.currentHealth > 0)
		{
			nav.SetDestination (player.position);
			anim.SetBool ("IsRunning", true);
		}
		else
		{
			nav.enabled = false;
		}
	}
}
