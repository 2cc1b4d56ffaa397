/*
 * On enable or call, shows saved fuel level over prices2's count, e.g. "2/5 Fuel", or "Repair"
 * while damage2 is above zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class FuelTextUpdate : MonoBehaviour
{
	public Text tekstas;
	public PricesLists priceLists;

	void OnEnable ()		
	{			
		updateText ();		
	}

	public void updateText(){
		if (PlayerPrefs.GetInt ("damage2") <= 0) {
			tekstas.text = "" + PlayerPrefs.GetInt ("fuel") + "/" + priceLists.prices2.Count + " Fuel";

		}		else {
			tekstas.text = "Repair";
		}
	}
}
