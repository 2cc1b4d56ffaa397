/*
 * Writes the saved "bank" count into its text when enabled or called.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsUpdate : MonoBehaviour
{
	public Text tekstas;

	void OnEnable ()		
	{			
		updateCoins ();		
	}

	public void updateCoins(){
		tekstas.text = "" + PlayerPrefs.GetInt ("bank");
	}
}
