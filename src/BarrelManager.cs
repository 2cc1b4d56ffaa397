/*
 * Spawns the barrel prefab at a randomly picked child of spawnPoints every spawnTime seconds,
 * starting spawnTime seconds after Start, and skips each spawn once the player's health is at or
 * below zero.
 */
using UnityEngine;

public class BarrelManager : MonoBehaviour
{
	public PlayerHealth playerHealth;
	public GameObject barrel;               
	public Transform spawnPoints; 
	public float spawnTime = 15f;
	
	void Start ()
	{
	
		InvokeRepeating ("Spawn", spawnTime, spawnTime);
	}
	
	
	void Spawn ()
	{
	
		if(playerHealth.currentHealth <= 0f)
        {
            return;
        }

	int spawnPointIndex = Random.Range (0, spawnPoints.childCount);

	
		Instantiate (barrel, spawnPoints.GetChild (spawnPointIndex).transform.position, spawnPoints.GetChild (spawnPointIndex).transform.rotation);
	}
}
