/*
 * Prepares the main menu: it restores normal time, clamps negative saved settings to zero, and
 * picks which music plays. The first three audio sources on the Chartboost object are used by
 * position, menu music then two others, so their order matters. A saved "Garage" flag of 1 opens
 * the menu directly in the garage view and clears the flag, so this happens once per setting.
 */
using UnityEngine;

public class PlayerPref : MonoBehaviour
{
	public GameObject main;
	public GameObject logo;
	public GameObject garage;
	AudioSource inmenu_audio;
	AudioSource music1;
	AudioSource music2;



	void Start () {
		// Resets time scale so the menu is not left paused after leaving a paused game.
		Time.timeScale =1;
		inmenu_audio = GameObject.Find("Chartboost").GetComponents<AudioSource>()[0];
		music1 = GameObject.Find("Chartboost").GetComponents<AudioSource>()[1];
		music2 = GameObject.Find("Chartboost").GetComponents<AudioSource>()[2];
		inmenu_audio.volume = 0f;

		// Each key below is reset to zero when negative; a key that was never set reads as zero
		// and is left alone.
		if(PlayerPrefs.GetInt("damage1")<0){
			PlayerPrefs.SetInt("damage1",0);
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetInt("damage2")<0){
			PlayerPrefs.SetInt("damage2",0);
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetInt("damage3")<0){
			PlayerPrefs.SetInt("damage3",0);
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetInt("damage4")<0){
			PlayerPrefs.SetInt("damage4",0);
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetInt("damage5")<0){
			PlayerPrefs.SetInt("damage5",0);
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetInt("sounds")<0){
			PlayerPrefs.SetInt("sounds",0);
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetInt("music")<0){
			PlayerPrefs.SetInt("music",0);
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetInt("controls")<0){
			PlayerPrefs.SetInt("controls",0);
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetInt("bank")<0){
			PlayerPrefs.SetInt("bank",0);
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetInt("engine")<0){
			PlayerPrefs.SetInt("engine",0);
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetInt("fuel")<0){
			PlayerPrefs.SetInt("fuel",0);
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetInt("economy")<0){
			PlayerPrefs.SetInt("economy",0);
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetInt("strength")<0){
			PlayerPrefs.SetInt("strength",0);
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetInt("durability")<0){
			PlayerPrefs.SetInt("durability",0);
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetInt("Garage")==1){
			PlayerPrefs.SetInt("Garage",0);
			PlayerPrefs.Save();
			// Jumps the fade-out and logo animations to their end and turns the camera toward the
			// garage, skipping the menu intro.
			Camera.main.transform.rotation = Quaternion.Euler(355,50,0);
			main.GetComponent<Animator>().Play("main_menu_fadeOut",-1,1);
			logo.GetComponent<Animator>().Play("logo_idle",-1,1);
			garage.SetActive(true);
			garage.GetComponent<Animator>().SetTrigger("in");
		}
		// A "music" value of zero means music on, so only the menu track plays; any other value
		// pauses all three.
		if(PlayerPrefs.GetInt("music")==0){
			inmenu_audio.Play();
			music1.Pause();
			music2.Pause();
		}else{
			inmenu_audio.Pause();
			music1.Pause();
			music2.Pause();
		}
	}

	void Update(){
		// Volume starts at zero in Start and moves 2% of the way to full each frame, giving a
		// fade-in.
		inmenu_audio.volume = Mathf.Lerp(inmenu_audio.volume,1f,0.02f);
	}

}
