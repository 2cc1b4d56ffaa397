/*
 * Plays the intro movie full screen, where any input cancels it, then waits two frames and loads
 * the main menu. On handheld platforms Unity pauses during the movie, so the scene load comes
 * after playback ends.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(AudioSource))]
public class Video : MonoBehaviour
{
    public GameObject canvas;
    private IEnumerator Start()
    {
        Handheld.PlayFullScreenMovie("intro.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput,FullScreenMovieScalingMode.AspectFit);
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        SceneManager.LoadScene("Main_menu");
    }
}
