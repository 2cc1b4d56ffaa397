/*
 * Explodes at its own position. It spawns the effect at height 0.5, damages monsters that have a
 * Rigidbody and lie within explosionRadius, pushes every such monster, plays boom through the
 * Sounds object, and then destroys itself.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {
	public float explosionStrength;
	public float explosionRadius;
	public int explosionDamage;
	public GameObject effect;
	public AudioClip boom;

	public void DestroyImmediately(){
		Instantiate (effect, new Vector3 (transform.position.x, 0.5f, transform.position.z), Quaternion.identity);
		// i runs from 1 to 5, covering the tags Monster1 through Monster5.
		for(int i =1;i<6;i++){
			GameObject[] go = GameObject.FindGameObjectsWithTag ("Monster"+i);
			foreach(GameObject g in go){
				if(g.transform.GetComponent<Rigidbody>()){
					if (Vector3.Distance (transform.position, g.transform.position) < explosionRadius) {	
						g.GetComponent<EnemyHealth> ().TakeDamage (explosionDamage);
					}
					// The push is applied even outside the damage check; AddExplosionForce itself
					// gives no force beyond explosionRadius.
					g.transform.GetComponent<Rigidbody>().AddExplosionForce(explosionStrength,transform.position,explosionRadius,0,ForceMode.Impulse);
				}
			}
		}
		GameObject.FindGameObjectWithTag ("Sounds").GetComponent<SoundPlay> ().PlaySound (boom);
		Destroy (gameObject);

	}

}
