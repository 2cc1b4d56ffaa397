/*
 * On enable or call, shows saved engine level over prices1's count, e.g. "2/5 Engine", or "Repair"
 * while damage1 is above zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class EngineTextUpdate : MonoBehaviour
{
	public Text tekstas;
	public PricesLists priceLists;

	void OnEnable ()		
	{			
		updateText ();		
	}

	public void updateText(){
		if (PlayerPrefs.GetInt ("damage1") <= 0) {
			tekstas.text = "" + PlayerPrefs.GetInt ("engine") + "/" + priceLists.prices1.Count + " Engine";

		}		else {
			tekstas.text = "Repair";
		}
	}
}
