/*
 * On enable or call, shows saved durability over prices5's count, e.g. "2/5 Durability", or
 * "Repair" while damage5 is above zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class DurabilityTextUpdate : MonoBehaviour
{
	public Text tekstas;
	public PricesLists priceLists;

	void OnEnable ()		
	{			
		updateText ();		
	}

	public void updateText(){
		if (PlayerPrefs.GetInt ("damage5") <= 0) {
			tekstas.text = "" + PlayerPrefs.GetInt ("durability") + "/" + priceLists.prices5.Count + " Durability";

		}		else {
			tekstas.text = "Repair";
		}
	}
}
