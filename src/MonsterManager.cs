using UnityEngine;

public class MonsterManager : MonoBehaviour
{
	public PlayerHealth playerHealth;       // Reference to the player's heatlh.
	public GameObject enemy;                // The enemy prefab to be spawned.
	public Transform spawnPoints;         // The parent of the spawn points this enemy can spawn from.
	public float spawnTime = 3f;            // How long between each spawn.
	public int monsterType;
	public int currentMonsters = 0;
	public WaveManager waveManager;
	
	void Start ()
	{
	
		InvokeRepeating ("Spawn", spawnTime, spawnTime);
	}

    public void Cancel()
	{
		CancelInvoke ();
	}
	
	
	void Spawn ()
	{
	
		if(playerHealth.currentHealth <= 0f)
        {
            return;
        }
		// monsterType is 1-based. numbers holds this type's quota for the current wave, read from
		// the WaveManager on this object.
		if(currentMonsters >= GetComponent<WaveManager>().numbers[monsterType-1])
		{
			return;
		}
		// Spawning waits until WaveText reopens the wave after its two-second delay.
		if(!waveManager.newAppear){
			return;
		}

		// Find a random index between zero and one less than the number of spawn points.
		int spawnPointIndex = Random.Range (0, spawnPoints.childCount);

		// Create an instance of the enemy prefab at the randomly selected spawn point's position and rotation.
		Instantiate (enemy, spawnPoints.GetChild (spawnPointIndex).transform.position, spawnPoints.GetChild (spawnPointIndex).transform.rotation);
		// This counts spawns, not living monsters, and newWave resets it to zero.
		currentMonsters++;
	}
}
