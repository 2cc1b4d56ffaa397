using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
	public int startingHealth = 100;
	public float currentHealth;
	public int scoreValue = 10;
	public GameObject coin;
	private bool isDead;

	void Awake ()
	{
		currentHealth = startingHealth;
	}

	public void TakeDamage (float amount)
	{
		if(isDead)
			return;
		currentHealth -= amount;
		if(currentHealth <= 0)
		{
			Death ();
		}
	}

	/// <summary>
	/// Counts the kill by the monster's tag, ends the wave when it was the last one, and drops a coin
	/// where the monster died.
	/// </summary>
	void Death ()
	{
		isDead = true;
		ScoreManager.score += scoreValue;
		if(tag == "Monster1") ScoreManager.monster1++;
		if(tag == "Monster2") ScoreManager.monster2++;
		if(tag == "Monster3") ScoreManager.monster3++;
		if(tag == "Monster4") ScoreManager.monster4++;
		if(tag == "Monster5") ScoreManager.monster5++;
		GetComponent<NavMeshAgent> ().enabled = false;
		GetComponent<EnemyMovement> ().enabled = false;
		Instantiate (coin, transform.position, Quaternion.identity);
		WaveManager.kills++;
		GameObject.FindGameObjectWithTag ("WaveManager").GetComponent<WaveManager> ().checkFinish ();
		Destroy (gameObject);
	}
}
