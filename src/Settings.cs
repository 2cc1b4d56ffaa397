/*
 * Hides the settings window at scene start; SettingsON shows it again.
 */
using UnityEngine;

public class Settings : MonoBehaviour {
    public GameObject Settings_window;

    // Use this for initialization
    void Start () {
        Settings_window.SetActive(false);
    }	

    public void SettingsON()
    {
        Settings_window.SetActive(true);        
    }
}
