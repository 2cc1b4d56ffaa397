/*
 * Plays one-shot clips on this object's AudioSource when the sounds pref is 0 or below, in
 * variants that reset, randomize or set pitch and volume first. Pitch and volume stay set on the
 * source, so a later call that doesn't set them reuses the previous values; only PlaySound resets
 * both to 1.
 */
using UnityEngine;

public class SoundPlay : MonoBehaviour
{
    AudioSource audios;
    // Use this for initialization
    void Start ()
    {        
        // Assigned in Start, so the play methods need this object's Start to have run first.
        audios = GetComponent<AudioSource>();
    }
    
    public void PlaySound(AudioClip sound)
    {
        if(PlayerPrefs.GetInt("sounds")<=0)
        {
            audios.pitch= 1f;
            audios.volume = 1f;
            audios.PlayOneShot(sound);
        }
    }
    public void PlaySoundPitchCustom(AudioClip sound, float rangeOne)
    {
        if(PlayerPrefs.GetInt("sounds")<=0)
        {
            // rangeOne 0.01 gives a pitch between 0.99 and 1.01.
            audios.pitch= Random.Range(1-rangeOne,1+rangeOne);
            audios.PlayOneShot(sound);
        }
        
    }

    public void PlaySoundPitch(AudioClip sound)
    {
        if(PlayerPrefs.GetInt("sounds")<=0)
        {
            audios.pitch= Random.Range(0.92f,1.05f);
            audios.PlayOneShot(sound);
        }
        
    }

    public void PlaySoundVolumed(AudioClip sound, float volume)
    {
        if(PlayerPrefs.GetInt("sounds")<=0)
        {
            audios.volume = volume;
            audios.PlayOneShot(sound);
        }
    }

    public void PlaySoundPitchVolumed(AudioClip sound, float volume)
    {
        if(PlayerPrefs.GetInt("sounds")<=0)
        {
            audios.pitch= Random.Range(0.92f,1.05f);
            audios.volume = volume;
            audios.PlayOneShot(sound);
        }
        
    }

}
