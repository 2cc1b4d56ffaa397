/*
 * Stores a "Garage" flag in PlayerPrefs, disables this component, shows the loading window, then
 * loads the named scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BackToGarage : MonoBehaviour
{
    public GameObject LoadWind;
    public void LoadCustomScene(string scene)
    {
		#region LoadGarage
		PlayerPrefs.SetInt ("Garage", 1);
		// Writes the flag to disk right away rather than leaving it to be saved later.
		PlayerPrefs.Save ();
		#endregion
        GetComponent<BackToGarage>().enabled = false;
        LoadWind.SetActive(true);
        SceneManager.LoadScene(scene);
    }
}
