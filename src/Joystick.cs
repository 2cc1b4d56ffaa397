/*
 * Turns the first touch into a virtual stick. A new touch sets an origin, dragging moves a knob
 * kept within a radius, and the offset goes into static vectors. FixedUpdate reads the scaled
 * vector to turn and move the player's rigidbody, drive the run animation and engine pitch, and
 * burn fuel, at a lower rate while idle. Speed is fixed once in Awake from the saved engine
 * upgrade and damage flag.
 */
using UnityEngine;

public class Joystick : MonoBehaviour
{

	public GameObject player;			
	GarageManager garageManager;			
	Rigidbody playerRigidbody;
	public float speed = 6f;
	public float rotationSpeed = 10f;
	public static Vector2 VJRvector; // These are the variables that hold the direction that your character should move in 2d
	public static Vector2 VJRnormals;
	AudioSource audios;

	private Vector2 position;
	private Vector2 origin;
	private Vector3 movement;
	private Animation anim;
	private float length;
	public GameObject joystick;

	private PlayerFuel playerFuel;
	public float fuelTimes = 2f;



	void Awake () {
		garageManager = GameObject.FindGameObjectWithTag("GM").GetComponent<GarageManager>();
		audios = GetComponents<AudioSource>()[0];
		playerFuel = GetComponent<PlayerFuel>();
		// Stick radius in pixels scales with screen width: 100 at 2048 wide, 50 at 1024.
		length = 100f * Screen.width / 2048f;
		anim = GetComponent<Animation>();
		playerRigidbody = GetComponent <Rigidbody> ();
		// With "controls" at zero or below, the stick UI is hidden and this component disables
		// itself, so neither Update nor FixedUpdate runs.
		if(PlayerPrefs.GetInt("controls")<=0){
			anim["run"].speed = 1;
			joystick.SetActive(false);
			GetComponent<Joystick>().enabled = false;
		}
		if(PlayerPrefs.GetInt("engine")>0){
			// Upgrade level n uses entry n-1; for example speed 6 with a 0.1 entry gives 6.6, and
			// the damage1 flag then multiplies that result again.
			speed = speed*(1+garageManager.enginePercentage[PlayerPrefs.GetInt("engine")-1]);
		}
		if(PlayerPrefs.GetInt("damage1")>0){
			speed = speed*garageManager.damagedEnginePerc;
		}
	}

	public void EnableJoystick(){
		ResetJoystick();
	}
	public void ResetJoystick(){
		VJRvector = new Vector2 (0, 0);
		VJRnormals = VJRvector;
		position = origin;
		joystick.transform.GetChild(0).gameObject.SetActive(false);
		joystick.transform.GetChild(1).gameObject.SetActive(false);
	}

	/// <summary>
	/// Clamps endPoint onto the circle of radius maxDistance around midPoint, keeping the
	/// direction; points inside are returned unchanged.
	/// </summary>
	private Vector2 GetRadius(Vector2 midPoint, Vector2 endPoint, float maxDistance) {
		Vector2 finalPos = endPoint;
		if (Vector2.Distance(midPoint,endPoint) > maxDistance) {
			finalPos = endPoint - midPoint;
			finalPos.Normalize();
			return finalPos*maxDistance + midPoint;
		}
		return finalPos;
	}

	private Vector2 GetControls(Vector2 pos, Vector2 ori) {
		Vector2 final;
		final = new Vector2();
		if (Vector2.Distance(pos,ori)>0) {
			final = new Vector2(pos.x-ori.x,pos.y-ori.y);
		}
		return final;
	}

	void Update () {
		if(Time.timeScale > 0){
			if(Input.touchCount > 0){
				if(Input.GetTouch(0).phase == TouchPhase.Began){
					position = Input.GetTouch(0).position;
					origin = position;
					joystick.transform.GetChild(0).gameObject.SetActive(true);
					joystick.transform.GetChild(1).gameObject.SetActive(true);
					joystick.transform.GetChild(0).transform.position = position;
					joystick.transform.GetChild(1).transform.position = position;

				}
				
				if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled){
					ResetJoystick();
				}else	if (joystick.transform.GetChild(1).gameObject.activeSelf == true) {
					position = Input.GetTouch(0).position;
					position = GetRadius(origin, position, length);
					joystick.transform.GetChild(1).transform.position = position;
					VJRvector = GetControls(position, origin);
					// Because the knob is clamped to length, each component lies between -1 and 1.
					VJRnormals = new Vector2(VJRvector.x/length,VJRvector.y/length);

				}
			}else{
				ResetJoystick();

			}
		}else{
			ResetJoystick();
		}
	}
	
	void FixedUpdate ()
	{
		// Idle burns fuel at 1/fuelTimes of the moving rate; with fuelTimes 2 that is half.
		if(VJRnormals.x == 0 && VJRnormals.y == 0){
			
			playerFuel.TakeFuel(Time.deltaTime / fuelTimes * playerFuel.fuelSpeed);
			anim.enabled = false;
			anim["run"].speed = 1;
			audios.pitch = Mathf.Lerp(GetComponent<AudioSource>().pitch,1f,0.15f);
		}else{
			playerFuel.TakeFuel(Time.deltaTime * playerFuel.fuelSpeed);
			movement = new Vector3 (VJRnormals.x, 0f, VJRnormals.y);
			Quaternion newRotation = Quaternion.LookRotation (movement,Vector3.up);
			// The scaled vector isn't normalized, so partial deflection moves the player more
			// slowly than full deflection.
			movement = movement * speed *Time.deltaTime; 
			
			Quaternion newRotation2 = Quaternion.Slerp (transform.rotation, newRotation, Time.deltaTime * rotationSpeed);
			playerRigidbody.MoveRotation (newRotation2);
			playerRigidbody.MovePosition (transform.position + movement);
			anim.enabled = true;
			anim.Play("run");
			// For example full deflection, speed 6 and a 0.02 step give a magnitude of 0.12 and an
			// animation speed of 0.72.
			anim["run"].speed = movement.magnitude*speed;
			audios.pitch = Mathf.Lerp(GetComponent<AudioSource>().pitch,1.2f,0.15f);
		}
	}
}
