/*
 * At scene start, takes three audio sources from a shared object by index and pauses the menu
 * track. Unless the music pref is 1, it plays one of two game tracks at random, and each frame
 * fades the menu track out and the game tracks in.
 */
using UnityEngine;

public class MusicControl : MonoBehaviour
{
    public AudioSource inmenu;
    public AudioSource music1;
    public AudioSource music2;

    void Start()
    {        
        // The order of AudioSource components on that object decides which track is which;
        // PauseGame reads indices 1 and 2 the same way.
        inmenu = GameObject.Find("Chartboost").GetComponents<AudioSource>()[0];
        music1 = GameObject.Find("Chartboost").GetComponents<AudioSource>()[1];
        music2 = GameObject.Find("Chartboost").GetComponents<AudioSource>()[2];
        music1.volume = 0f;
        music2.volume = 0f;
        inmenu.Pause();
        if(PlayerPrefs.GetInt("music")==1)
        {    
            music1.Pause();
            music2.Pause();
            // Deactivating this object also stops Update, so the fades never run while music is
            // off.
            gameObject.SetActive(false);
        }
        else
        {
            // Range(0,100) returns 0 to 99, so 51 to 99 (49 of 100 values) pick music1 and the
            // rest pick music2.
            int rand = Random.Range(0,100);
            if(rand>50)
            {
                music1.Play();
            }
            else
            {
                music2.Play();
            }
        }
    }

    void Update()
    {
        // A Lerp factor of 0.02 moves each volume 2% of the remaining gap per frame, so the fade
        // speed depends on frame rate.
        inmenu.volume = Mathf.Lerp(inmenu.volume, 0f, 0.02f);
        music1.volume = Mathf.Lerp(music1.volume, 1f, 0.02f);
        music2.volume = Mathf.Lerp(music2.volume, 1f, 0.02f);
    }
}
