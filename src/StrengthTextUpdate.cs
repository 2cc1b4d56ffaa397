/*
 * Shows the strength level over the number of strength prices, such as "2/5 Strength", or "Repair"
 * while damage4 is positive.
 */
using UnityEngine;
using UnityEngine.UI;

public class StrengthTextUpdate : MonoBehaviour
{
	public Text tekstas;
	public PricesLists priceLists;

	void OnEnable ()		
	{			
		updateText ();		
	}

	public void updateText(){
		if (PlayerPrefs.GetInt ("damage4") <= 0) {
			tekstas.text = "" + PlayerPrefs.GetInt ("strength") + "/" + priceLists.prices4.Count + " Strength";

		}		else {
			tekstas.text = "Repair";
		}
	}
}
