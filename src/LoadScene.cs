/*
 * Leaves the intro when a UI event calls LoadCustomScene: it shows a loading window, logs the
 * intro-skip analytics events, starts the timed "In menu" event and loads the named scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Prime31;

public class LoadScene : MonoBehaviour
{
    public GameObject LoadWind;  
    public void LoadCustomScene(string scene)

    {
        this.GetComponent<LoadScene>().enabled = false;
        LoadWind.SetActive(true);   
        FlurryAnalytics.logEvent ("Intro skipped");
        FlurryAnalytics.endTimedEvent ("Intro length");
        FlurryAnalytics.logEvent ("In menu", true);
        SceneManager.LoadScene(scene);
    }

}
