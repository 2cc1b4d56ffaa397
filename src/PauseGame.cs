/*
 * Drives the in-game pause menu. Pause freezes time, mutes the engine and pauses whichever game
 * track is playing; Resume undoes this; ToMenu records the run and returns to the main menu. The
 * mus field carries which track was paused from Pause to Resume, so Resume restarts the right
 * track only after a matching Pause.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Prime31;

public class PauseGame : MonoBehaviour 
{
	public Slider healthSlider;
	public Slider fuelSlider;
	public AudioSource engine;
    private AudioSource music1;
    private AudioSource music2;
    private bool mus;

	void Start()
    {
        // These use the same index order as MusicControl: 1 and 2 are the two game tracks.
        music1 = GameObject.Find("Chartboost").GetComponents<AudioSource>()[1];
        music2 = GameObject.Find("Chartboost").GetComponents<AudioSource>()[2];
    }

	public void Pause()
	{		
        // A music pref of 0 or below means music is on; any higher value skips track handling.
        if(PlayerPrefs.GetInt("music")<=0)
        {
            if(music1.isPlaying)
            {
                mus = true;
                music1.Pause();
            }
            else
            {
                // When music1 is not playing, music2 is the one that gets paused.
                mus = false;
                music2.Pause();
            }
        }

        FlurryAnalytics.logEvent ("Pause");
		Time.timeScale = 0f;
		engine.volume=0;
	}

	public void Resume()
	{
        if(PlayerPrefs.GetInt("music")<=0)
        {
            if(mus)
            {
                music1.Play();
            }
            else
            {
                music2.Play();
            }
        }

        FlurryAnalytics.logEvent ("Resume");
		Time.timeScale = 1f;
		// Engine volume comes back only when sounds are on; otherwise it stays at 0.
		if(PlayerPrefs.GetInt("sounds")<=0)
        {
            engine.volume=1;
        }
	}

	public void ToMenu()
	{
        // When health is below full, all five damage prefs are set to 100, so the next run's Awake
        // methods apply the damaged multipliers.
        if(healthSlider.value < 100f)
        {
            PlayerPrefs.SetInt("damage1",100);
            PlayerPrefs.SetInt("damage2",100);
            PlayerPrefs.SetInt("damage3",100);
            PlayerPrefs.SetInt("damage4",100);
            PlayerPrefs.SetInt("damage5",100);
            PlayerPrefs.Save();
        }

        Dictionary<string, string> dictionary = new Dictionary<string, string> ();
        // The reported wave is WaveManager.wave plus one.
        dictionary.Add ("Wave", ""+(WaveManager.wave+1));
        
        dictionary.Add ("Health", ""+healthSlider.value);
        dictionary.Add ("Fuel", ""+fuelSlider.value);
        dictionary.Add ("Score", ""+ScoreManager.score);
        dictionary.Add ("Cash", ""+ScoreManager.cash);
        FlurryAnalytics.logEvent ("Quit game", dictionary, false);
        FlurryAnalytics.endTimedEvent("In level");

		SceneManager.LoadScene("Main_menu");
	}

}
