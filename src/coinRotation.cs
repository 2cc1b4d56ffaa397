/*
 * Animates a dropped coin. It glides toward a random point within atstumas on x and z, loops a 4
 * by 4 sprite sheet, blinks after blinkTime, and is destroyed after destroyTime. If the car
 * touches it first, it plays cn and adds coinValue to ScoreManager.cash.
 */
using UnityEngine;
using Prime31;

public class coinRotation : MonoBehaviour {
	public int coinValue=10;
	private int x = 1;
	private int	y = 1;
	public float atstumas=2;
	public float speed = 0.05f;
	public float destroyTime=5;
	public float blinkTime=3;
	public float ismetimas = 0.12f;
	float timer=0;
	float ax;
	float az;
	Vector3 newV;
	private bool blink;
	public AudioClip cn;
	private SoundPlay soundPlay;


	void Awake(){
		soundPlay = GameObject.FindGameObjectWithTag ("Sounds").GetComponent<SoundPlay> ();
		Invoke ("DestroyMe", destroyTime);
		ax = Random.Range (-atstumas, atstumas);
		az = Random.Range (-atstumas, atstumas);
		Invoke ("blinkCoin", blinkTime);
		newV = transform.position + new Vector3 (ax, 0, az);
	}
	
	void Update(){
		if (blink) {
			// Blinks twice a second: hidden for the first quarter second of each half second.
			if (Time.fixedTime % 0.5 < 0.25) {
				transform.GetChild (0).GetComponent<Renderer> ().enabled = false;

			} else {
				transform.GetChild (0).GetComponent<Renderer> ().enabled = true;

			}
		}
		// Moves ismetimas of the remaining gap each frame; with 0.12, about 47 percent of the gap
		// closes in five frames.
		transform.position = new Vector3 (Mathf.Lerp(transform.position.x, newV.x,ismetimas) , transform.position.y, Mathf.Lerp(transform.position.z, newV.z,ismetimas));
		timer += Time.deltaTime;
		if (timer > speed) {
			timer=0;

			// x steps through columns 1 to 4, then wraps and advances y through rows 1 to 4, so
			// all 16 frames loop, one every speed seconds.
			x += 1;
			if(x>=5){
				x=1;
				y+=1;
			}
			if(y>=5){
				y=1;
			}
		}
		// Frame x=1, y=1 gives offset (0, 0.75), which is the top-left quarter tile.
		transform.GetChild (0).GetComponent<Renderer> ().material.SetTextureOffset ("_MainTex", new Vector2 (0.25f * (x - 1), 1 - 0.25f * y));
		transform.GetChild (0).GetComponent<Renderer> ().material.SetTextureScale ("_MainTex", new Vector2 (0.25f, 0.25f));
	}
	
	void DestroyMe(){
		CancelInvoke ();
		DestroyObject (gameObject);
	}
	
	void OnTriggerEnter(Collider other){
		if (other.name == "car") {
			blink =false;
			// Cancels the pending blink and timed destroy before the coin is destroyed here.
			CancelInvoke ();
			soundPlay.PlaySound (cn);
			ScoreManager.cash+=coinValue;
			Destroy (gameObject);
			
		}
	}
	void blinkCoin(){
		blink = true;
	}
}
