using UnityEngine;

public class Disappear : MonoBehaviour {
	public float fuelAmount = 30f;
	public AudioClip refuel;

	/// <summary>
	/// Called when the car touches the can: refuels the player, plays the sound and removes the can.
	/// </summary>
	public void DestroyImmediately(){
		GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerFuel> ().AddFuel (fuelAmount);
		GameObject.FindGameObjectWithTag ("Sounds").GetComponent<SoundPlay> ().PlaySound (refuel);
		Destroy (gameObject);
	}
}
