/*
 * Owns the player's health and the game-over sequence. TakeDamage scales each hit by the
 * durability upgrade and damage prefs, updates the slider and flash flag, and calls Death the
 * first time health reaches zero. PlayerFuel also calls Death(true) when fuel runs out. Death
 * stops the monsters, hides the HUD, reports score and achievements, banks the run's cash, marks
 * all parts damaged and opens the end window before the player is destroyed. Update keeps the
 * low-health warning and the screen-edge flash in step with the damaged flag, which it clears
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using Prime31;

public class PlayerHealth : MonoBehaviour
{
    public Waterfall waterfall; 
    public float startingHealth = 100f;      
    public float currentHealth;                
    public Slider healthSlider;
    public Slider fuelSlider;
    public GameObject joystick;                
    public Image damageImageLeft;
    public Image damageImageRight;                       
    public AudioClip damageAudio;  
    public float flashSpeed = 5f;
    /// <summary>
    /// By default the flash is red at 10% alpha; Update sets both edge images to it on the frame
    /// after a hit.
    /// </summary>
    public Color flashColour = new Color(1f, 0f, 0f, 0.1f);
    public GameObject lowHealth;
    public GameObject effect;
    public float explosionStrength;
    public float explosionRadius;    
    public GameObject canvas;
    public GameObject pauseBtn;
    public GameObject cashBar;
    public GameObject healthBar;
    public GameObject fuelBar;
    public GameObject scoreBar;
    public GameObject lowFuel;
    public AudioSource audios;
    public AudioClip boom;
    private SoundPlay soundPlay;
    private Animation anim;                                
    private PlayerMovement playerMovement;                 
    private bool isDead;                                   
    /// <summary>
    /// Set by TakeDamage and cleared at the end of each Update, so the full flash holds for only
    /// one frame per hit.
    /// </summary>
    private bool damaged;
    private GarageManager garageManager;
    /// <summary>
    /// Durability upgrade level from prefs; 0 means none, and level n reads
    /// durabilityPercentage[n-1].
    /// </summary>
    private int durL;
    /// <summary>
    /// The damage pref, read once in Awake; above 0 it makes every hit hurt more.
    /// </summary>
    private int durD;

    void Awake()
    {
        soundPlay = GetComponent<SoundPlay>();        
        // The second AudioSource plays damage sounds; index 0 is the engine source that
        // PlayerMovement drives.
        audios = GetComponents<AudioSource>()[1];        
        anim = GetComponent <Animation> ();
        playerMovement = GetComponent <PlayerMovement> ();
        garageManager = GameObject.FindGameObjectWithTag("GM").GetComponent<GarageManager>();
        
        currentHealth = startingHealth;
        durL = PlayerPrefs.GetInt("durability");
        durD = PlayerPrefs.GetInt("damage5");
    }

    void Update ()
    {
        if(!lowHealth.activeSelf && currentHealth<25)
        {
            lowHealth.SetActive(true);
        }
        else if(lowHealth.activeSelf && currentHealth>=25)
        {
            lowHealth.SetActive(false);
        }

        // At zero health Update turns itself off, which also stops the flash from fading further.
        if(currentHealth <= 0)
        {
            lowHealth.SetActive(false);
            this.enabled = false;               
        }

        if(damaged)
        {
            damageImageRight.color = flashColour;
            damageImageLeft.color = flashColour;
        }
        else
        {
            // Lerping toward clear by flashSpeed × deltaTime fades the flash, e.g. 5 × 0.02 = 10%
            // of the remaining alpha per frame at 50 fps.
            damageImageRight.color = Color.Lerp (damageImageRight.color, Color.clear, flashSpeed * Time.deltaTime);
            damageImageLeft.color = Color.Lerp (damageImageLeft.color, Color.clear, flashSpeed * Time.deltaTime);
        }       
        damaged = false;
    }

    public void TakeDamage (float amount)
    {       
        damaged = true;  
        audios.pitch= Random.Range(0.95f,1.05f);
        // The damage sound plays only when the sounds pref is exactly 0, while SoundPlay accepts
        // any value of 0 or below.
        if(PlayerPrefs.GetInt("sounds")==0)
        {
            audios.PlayOneShot(damageAudio);
        }
        if(durL > 0)
        {
            // An entry of 0.3 turns a hit of 20 into 20 × 0.7 = 14; the damage pref then scales
            // that by 1 + damagedDurabilityPerc.
            amount = amount * (1-garageManager.durabilityPercentage[durL-1]);
        }

        if(durD > 0)
        {
            amount = amount * (1+garageManager.damagedDurabilityPerc);
        }        
        currentHealth -= amount;            
        healthSlider.value = currentHealth;       

        // isDead keeps Death from running twice when more hits land after health is already at or
        // below 0.
        if((currentHealth <= 0) && !isDead)
        {
            healthSlider.value = 0;
            joystick.SetActive(false);          
            Death(false);
        }
    }

    public void Death(bool fuel)
    {        
        isDead = true;
        // CancelInvoke on every MonsterManager stops their invoked calls before the wave object is
        // deactivated.
        MonsterManager[] otherScript = GameObject.FindGameObjectWithTag("WaveManager").GetComponents<MonsterManager>();
        foreach (MonsterManager other in otherScript)
        {
            other.CancelInvoke();
        }

        
        cashBar.SetActive(false);
        pauseBtn.SetActive(false);                        
        healthBar.SetActive(false);  
        fuelBar.SetActive(false);
        scoreBar.SetActive(false);     
        lowFuel.SetActive(false);     
        lowHealth.SetActive(false);     
        GameObject.FindGameObjectWithTag("WaveManager").SetActive(false);
                
        PlayGameServices.submitScore("LEADERBOARD_ID", ScoreManager.score,string.Empty);
        playerMovement.enabled = false;
        anim.enabled = false;        
        soundPlay.PlaySound(boom);
        Instantiate (effect,new Vector3(transform.position.x, 0.5f, transform.position.z), Quaternion.identity);
        
        // Monsters use the tags Monster1 to Monster5. Each one is frozen, pushed away from the
        // player by an explosion impulse, set to idle with its animator off, and has its first
        // child hidden.
        for(int i =1; i < 6; i++)
        {    
            GameObject[] allMonsters = GameObject.FindGameObjectsWithTag("Monster" + i);        
            foreach (GameObject monster in allMonsters)
            {
                if(monster.GetComponent<NavMeshAgent>() != null)
                {
                    monster.GetComponent<NavMeshAgent>().enabled = false;
                }     
                if(monster.GetComponent<EnemyMovement>() != null)
                {
                    monster.GetComponent<EnemyMovement>().enabled = false;
                }
                // The implicit bool check on the Rigidbody is false when none is attached, so
                // monsters without one get no push.
                if(monster.transform.GetComponent<Rigidbody>())
                {
                    monster.transform.GetComponent<Rigidbody>().AddExplosionForce(explosionStrength,transform.position,explosionRadius, 0, ForceMode.Impulse);
                }
                monster.GetComponentInChildren<Animator>().SetBool("IsAttacking",false);
                monster.GetComponentInChildren<Animator>().SetBool("IsRunning",false);
                monster.GetComponentInChildren<Animator>().SetTrigger("PlayerDead");
                monster.GetComponentInChildren<Animator>().Play("Idle",-1,0f);
                monster.GetComponentInChildren<Animator>().enabled = false;     
                monster.transform.GetChild(0).gameObject.SetActive(false);
            }
        }

        Camera.main.GetComponent<CameraFollow>().enabled = false;    
               
        // Only the run's cash is banked here; end_window.calcScore adds the kill bonuses
        // separately.
        PlayerPrefs.SetInt("bank", PlayerPrefs.GetInt("bank") + ScoreManager.cash);        
        // Writing 100 to every damage pref makes the next run's Awake methods apply all the
        // damaged multipliers.
        PlayerPrefs.SetInt("damage1",100);
        PlayerPrefs.SetInt("damage2",100);
        PlayerPrefs.SetInt("damage3",100);
        PlayerPrefs.SetInt("damage4",100);
        PlayerPrefs.SetInt("damage5",100);
        PlayerPrefs.Save();

        Dictionary<string, string> dictionary = new Dictionary<string, string> ();
        dictionary.Add ("Wave", ""+(WaveManager.wave+1));
        
        dictionary.Add ("Health", ""+healthSlider.value);
        dictionary.Add ("Fuel", ""+fuelSlider.value);
        dictionary.Add ("Score", ""+ScoreManager.score);
        dictionary.Add ("Cash", ""+ScoreManager.cash);
        FlurryAnalytics.logEvent ("Game over", dictionary, false);
        FlurryAnalytics.endTimedEvent("In level");

        // Both cash checks run, so 350 or more also unlocks the 200 achievement.
        if(ScoreManager.cash>=350)
        {
            PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_CASH_350", true);
        }
        if(ScoreManager.cash>=200)
        {
            PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_CASH_200", true);
        }
        if(ScoreManager.score>=2000)
        {
            PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_SCORE_2000", true);
        }

        damageImageLeft.enabled = false;
        damageImageRight.enabled = false;
        // The canvas runs the coroutine that opens the end window 1.25 s later, so it keeps
        // running after this player object is destroyed 0.3 s from now.
        canvas.GetComponent<appear>().coroutine();
        Destroy (gameObject,0.3f);
    }

}
