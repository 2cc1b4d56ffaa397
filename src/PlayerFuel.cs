/*
 * Tracks the player's fuel. Awake sets the starting amount and burn rate from the garage upgrade
 * prefs and damage prefs. PlayerMovement then calls TakeFuel every physics step, and AddFuel
 * refills up to 100. Running dry ends the run through PlayerHealth.Death(true).
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerFuel : MonoBehaviour
{
    public float currentFuel;  
    public Slider healthSlider;     
    public GameObject lowFuel;      
    public GameObject joystick;
    public float startingFuel = 60f;
    public float fuelSpeed = 1f;

    private PlayerMovement playerMovement;  
    private PlayerHealth playerHealth;             
    private GarageManager garageManager;

    void Awake ()
    {
        garageManager = GameObject.FindGameObjectWithTag("GM").GetComponent<GarageManager>();
        playerMovement = GetComponent<PlayerMovement> ();
        playerHealth = GetComponent<PlayerHealth> ();

        if(PlayerPrefs.GetInt("fuel")>0)
        {
            // Upgrade level n reads fuelPercentage[n-1], so level 1 uses index 0; that value
            // replaces the default of 60.
            startingFuel = garageManager.fuelPercentage[PlayerPrefs.GetInt("fuel")-1];
        }

        if(PlayerPrefs.GetInt("damage2")>0)
        {
            // The damage penalty applies after the upgrade, e.g. 80 with a factor of 0.5 gives 40.
            startingFuel = startingFuel * garageManager.damagedFuelPerc;
        }
        
        currentFuel = startingFuel;

        
        if(PlayerPrefs.GetInt("economy")>0)
        {
            // Economy lowers the burn rate: an entry of 0.2 turns fuelSpeed 1 into 1 × 0.8 = 0.8.
            fuelSpeed = fuelSpeed * (1-garageManager.economyPercentage[PlayerPrefs.GetInt("economy")-1]);
        }

        if(PlayerPrefs.GetInt("damage3")>0)
        {
            // Damage raises it again, e.g. 0.8 × (1 + 0.25) = 1.0.
            fuelSpeed = fuelSpeed * (1+garageManager.damagedEconomyPerc);
        }

    }

    void Update()
    {
        // The low-fuel warning toggles only while the player is alive; the outer if has no braces,
        // so the else belongs to the inner check.
        if(playerHealth.currentHealth > 0)
        if(!lowFuel.activeSelf && currentFuel < 25)
        {
            lowFuel.SetActive(true);
        }
        else if(lowFuel.activeSelf && currentFuel >= 25)
        {
            lowFuel.SetActive(false);
        }
    }

    public void TakeFuel(float amount)
    {        
        currentFuel -= amount;        
        healthSlider.value = currentFuel;        
        // At zero fuel, movement and steering stop and fuelPitch fades the fuel sound. Disabling
        // PlayerMovement ends its FixedUpdate calls into TakeFuel, so this branch runs once.
        if(currentFuel <= 0f)
        {           
            lowFuel.SetActive(false);
            healthSlider.value = 0;
            GetComponent<fuelPitch>().enabled = true;
            playerMovement.enabled = false;  
            GetComponent<Joystick>().enabled = false;
            joystick.SetActive(false);
            playerHealth.Death(true);
            this.enabled = false;
        }
    }

    public void AddFuel(float amount)
    {        
        currentFuel += amount;
        currentFuel = Mathf.Min(currentFuel, 100);
        healthSlider.value = currentFuel;
    }

}
