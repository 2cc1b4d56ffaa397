/*
 * Moves the player toward the pointer while Fire1 is held. Each physics step it raycasts from the
 * camera onto the Floor layer, turns and moves the rigidbody toward the hit point, and burns fuel
 * through PlayerFuel.TakeFuel. Awake sets speed from the engine upgrade and damage prefs. Fuel
 * burns every step: at the full rate while steering onto a floor point, and at 1/fuelTimes of that
 * rate otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMovement : MonoBehaviour
{
    
    public float speed = 6f;            
    public float rotationSpeed = 10;                 
    public float fuelTimes = 2f;                   
    private float camRayLength = 100f;     
    Vector3 movement;                   
    Animation anim;                     
    Rigidbody playerRigidbody;              
    /// <summary>
    /// Layer mask for the Floor layer; the raycast ignores every other layer.
    /// </summary>
    int floorMask;                          
    private GarageManager garageManager;
    private PlayerFuel playerFuel;
    private AudioSource audios;
    public SoundPlay soundplay;
    public AudioClip startE;

    void Awake ()
    {
        garageManager = GameObject.FindGameObjectWithTag("GM").GetComponent<GarageManager>();
        // Index 0 is the engine sound; its pitch rises while the player moves.
        audios = GetComponents<AudioSource>()[0];
        
        if(PlayerPrefs.GetInt("sounds")==1)
        {
            audios.volume = 0;
        }
        
        if(PlayerPrefs.GetInt("controls")==1)
        {
            // A controls pref of 1 turns this component off, so none of its movement or fuel burn
            // runs.
            GetComponent<PlayerMovement>().enabled = false;
        }
        floorMask = LayerMask.GetMask ("Floor");        
        anim = GetComponent <Animation> ();
        playerRigidbody = GetComponent <Rigidbody> ();
        playerFuel = GetComponent <PlayerFuel>();
        
        if(PlayerPrefs.GetInt("engine")>0)
        {
            // Engine level n uses enginePercentage[n-1]; an entry of 0.25 raises a speed of 6 to
            // 7.5.
            speed = speed * (1+garageManager.enginePercentage[PlayerPrefs.GetInt("engine")-1]);
        }

        if(PlayerPrefs.GetInt("damage1")>0)
        {
            // The damage factor multiplies speed directly, e.g. 7.5 × 0.8 = 6.
            speed = speed * garageManager.damagedEnginePerc;
        }        
    }


    void FixedUpdate ()
    {
        TurningAndMoving ();
    }

    

    void TurningAndMoving ()
    {
        if(Input.GetButton("Fire1"))
        {
            Ray camRay = Camera.main.ScreenPointToRay (Input.mousePosition);
            
            RaycastHit floorHit;      
                   
            if(Physics.Raycast (camRay, out floorHit, camRayLength, floorMask))
            {
                // Inside FixedUpdate, Time.deltaTime is the fixed step, so with fuelSpeed 1 this
                // burns one unit per second of steering.
                playerFuel.TakeFuel(Time.deltaTime * playerFuel.fuelSpeed);
                Vector3 playerToMouse = floorHit.point - transform.position;   
                // Zeroing y keeps LookRotation level, so the player only turns about the vertical
                // axis.
                playerToMouse.y = 0f;

                // Within 1 unit of the hit point the player stops moving and the run animation
                // turns off.
                if(Vector3.Distance(floorHit.point,transform.position) > 1)
                {                    
                    anim.enabled = true;
                    anim.Play("run");

                    Quaternion newRotation = Quaternion.LookRotation (playerToMouse);
                    // Each step moves speed × step length along the flat direction, e.g. 6 × 0.02
                    // = 0.12 units.
                    movement = playerToMouse.normalized * speed * Time.deltaTime;                                
                    Quaternion smoothedRotation = Quaternion.Slerp (transform.rotation, newRotation, Time.deltaTime * rotationSpeed);
                    
                    playerRigidbody.MoveRotation (smoothedRotation);
                    playerRigidbody.MovePosition (transform.position + movement);   
                    
                    // GetComponent returns the first AudioSource, the same one as audios; its
                    // pitch eases 15% of the gap toward 1.2 each step while moving.
                    audios.pitch = Mathf.Lerp(GetComponent<AudioSource>().pitch,1.2f,0.15f);
                }
                else
                {
                    audios.pitch = Mathf.Lerp(GetComponent<AudioSource>().pitch,1f,0.15f);
                    anim.enabled = false;
                }
            }
            else
            {
                
                // With fuelTimes 2, a press that misses the floor burns fuel at half the normal
                // rate.
                playerFuel.TakeFuel(Time.deltaTime / fuelTimes * playerFuel.fuelSpeed);
            }
        }
        else
        {
            audios.pitch = Mathf.Lerp(GetComponent<AudioSource>().pitch,1f,0.15f); 
            anim.enabled = false;               
            // Fuel still burns while idle, at the same reduced rate.
            playerFuel.TakeFuel(Time.deltaTime / fuelTimes * playerFuel.fuelSpeed);
        }
    }
}
