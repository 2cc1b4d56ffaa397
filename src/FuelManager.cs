using UnityEngine;

public class FuelManager : MonoBehaviour
{
	public PlayerHealth playerHealth;       // Reference to the player's heatlh.
	public GameObject fuel;                // The fuel prefab to be spawned.
	public Transform spawnPoints;         // The parent of the spawn points this fuel can spawn from.
	public float spawnTime = 15f;            // How long between each spawn.
	
	
	void Start ()
	{
	
		// The first fuel pickup waits one full interval.
		InvokeRepeating ("Spawn", spawnTime, spawnTime);
	}

    /// <summary>
    /// Stops every pending invoke on this component, including the repeating Spawn.
    /// </summary>
    public void Cancel()
	{
		CancelInvoke ();
	}
	
	
	void Spawn ()
	{
	
		// Once the player is dead nothing spawns, though the repeating invoke keeps firing.
		if(playerHealth.currentHealth <= 0f)
        {
            return;
        }

		// Find a random index between zero and one less than the number of spawn points.
		int spawnPointIndex = Random.Range (0, spawnPoints.childCount);

		// Create an instance of the fuel prefab at the randomly selected spawn point's position.
		Instantiate (fuel, spawnPoints.GetChild (spawnPointIndex).transform.position, Quaternion.Euler(270,0,0));
	}
}
