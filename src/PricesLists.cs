/*
 * Shows the coin cost of the next action for five upgrade tracks (engine, fuel, economy, strength,
 * durability), reading each saved level, damage flag and the bank balance from PlayerPrefs. An
 * undamaged track shows its next level's price, or blank text and a hidden coin icon once every
 * level is bought. A damaged track shows a repair cost, a percentage of the current or last level
 * price. updateTexts runs on enable and after purchases, then recolours labels by affordability.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PricesLists : MonoBehaviour
{
	/// <summary>
	/// Price of each level per track; index is the current saved level, so Count is the number of
	/// buyable levels.
	/// </summary>
	public List<int> prices1;
	public List<int> prices2;
	public List<int> prices3;
	public List<int> prices4;
	public List<int> prices5;

	/// <summary>
	/// Repair cost as a percentage of a level price, one entry per track in order, index 0 for
	/// engine through 4 for durability.
	/// </summary>
	public List<int> repairFullPrice;

	public GameObject coin1;
	public GameObject coin2;
	public GameObject coin3;
	public GameObject coin4;
	public GameObject coin5;

	/// <summary>
	/// Colour given to price labels whose number exceeds the bank.
	/// </summary>
	public Color notEnoughColor;

	void OnEnable ()		
	{			
	
		updateTexts ();		
	}
	
	public void updateTexts(){
	
		// Labels are matched to tracks by their order among child Text components, so the first
		// five must be the price labels in track order.
		Text[] tekstai = GetComponentsInChildren<Text> ();

		if (PlayerPrefs.GetInt ("damage1") <= 0) {
			if (prices1.Count > PlayerPrefs.GetInt ("engine")) {
				tekstai [0].text = "" + prices1 [PlayerPrefs.GetInt ("engine")];
				// Scale one shows the coin icon; scale zero hides it without deactivating the
				// object.
				coin1.transform.localScale = new Vector3 (1f, 1f, 1f);
			} else {
				coin1.transform.localScale = Vector3.zero;
				tekstai [0].text = "";

			}
		} else {
			if(prices1.Count > PlayerPrefs.GetInt ("engine")){
				// Repair at the current level, rounded down: price 125 at 30 percent gives 37.5,
				// shown as 37.
				tekstai [0].text = "" + Mathf.FloorToInt (prices1 [PlayerPrefs.GetInt ("engine")] * repairFullPrice[0] /100f);	
				coin1.transform.localScale = new Vector3 (1f, 1f, 1f);
			}else{
				// Level equals Count, so every level is bought; the repair is priced from the last
				// entry, index level minus one.
				tekstai [0].text = "" + Mathf.FloorToInt (prices1 [PlayerPrefs.GetInt ("engine")-1] * repairFullPrice[0] /100f);	
				coin1.transform.localScale = new Vector3 (1f, 1f, 1f);
			}
		}


		// Fuel track, same rules with prices2 and repairFullPrice[1].
		if (PlayerPrefs.GetInt("damage2") <= 0) {
			if (prices2.Count > PlayerPrefs.GetInt ("fuel")) {
				tekstai [1].text = "" + prices2 [PlayerPrefs.GetInt ("fuel")];
				coin2.transform.localScale = new Vector3 (1f, 1f, 1f);
			} else {
				tekstai [1].text = "";
				coin2.transform.localScale = Vector3.zero;
			}
		} else if(prices2.Count > PlayerPrefs.GetInt ("fuel")) {
			tekstai [1].text = "" + Mathf.FloorToInt (prices2[PlayerPrefs.GetInt ("fuel")] * repairFullPrice[1] /100f);	
			coin2.transform.localScale = new Vector3 (1f, 1f, 1f);
		}else{
			tekstai [1].text = "" + Mathf.FloorToInt (prices2[PlayerPrefs.GetInt ("fuel")-1] * repairFullPrice[1] /100f);	
			coin2.transform.localScale = new Vector3 (1f, 1f, 1f);
		}


		// Economy track, prices3 and repairFullPrice[2].
		if (PlayerPrefs.GetInt("damage3") <= 0) {
			if (prices3.Count > PlayerPrefs.GetInt ("economy")) {
				tekstai [2].text = "" + prices3 [PlayerPrefs.GetInt ("economy")];
				coin3.transform.localScale = new Vector3 (1f, 1f, 1f);
			} else {
				tekstai [2].text = "";
				coin3.transform.localScale = Vector3.zero;
			}
		}	else 	if(prices3.Count > PlayerPrefs.GetInt ("economy")) {
			tekstai [2].text = "" + Mathf.FloorToInt (prices3[PlayerPrefs.GetInt ("economy")] * repairFullPrice[2] /100f);	
			coin3.transform.localScale = new Vector3 (1f, 1f, 1f);
			}else{
			tekstai [2].text = "" + Mathf.FloorToInt (prices3[PlayerPrefs.GetInt ("economy")-1] * repairFullPrice[2] /100f);	
			coin3.transform.localScale = new Vector3 (1f, 1f, 1f);
			}


		// Strength track, prices4 and repairFullPrice[3].
		if (PlayerPrefs.GetInt ("damage4") <= 0) {
			if (prices4.Count > PlayerPrefs.GetInt ("strength")) {
				tekstai [3].text = "" + prices4 [PlayerPrefs.GetInt ("strength")];
				coin4.transform.localScale = new Vector3 (1f, 1f, 1f);
			} else {
				tekstai [3].text = "";
				coin4.transform.localScale = Vector3.zero;
			}
		}	else if(prices4.Count > PlayerPrefs.GetInt ("strength")){
			tekstai [3].text = "" + Mathf.FloorToInt (prices4[PlayerPrefs.GetInt ("strength")] * repairFullPrice[3] /100f);	
			coin4.transform.localScale = new Vector3 (1f, 1f, 1f);
		}else{
			tekstai [3].text = "" + Mathf.FloorToInt (prices4[PlayerPrefs.GetInt ("strength")-1] * repairFullPrice[3] /100f);	
			coin4.transform.localScale = new Vector3 (1f, 1f, 1f);
		}


		// Durability track, prices5 and repairFullPrice[4].
		if (PlayerPrefs.GetInt ("damage5") <= 0) {
			if (prices5.Count > PlayerPrefs.GetInt ("durability")) {
				tekstai [4].text = "" + prices5 [PlayerPrefs.GetInt ("durability")];
				coin5.transform.localScale = new Vector3 (1f, 1f, 1f);
			} else {
				tekstai [4].text = "";
				coin5.transform.localScale = Vector3.zero;
			}
		}	else 	if(prices5.Count > PlayerPrefs.GetInt ("durability")) {
			tekstai [4].text = "" + Mathf.FloorToInt (prices5[PlayerPrefs.GetInt ("durability")] * repairFullPrice[4] /100f);	
			coin5.transform.localScale = new Vector3 (1f, 1f, 1f);
			}	else{
			tekstai [4].text = "" + Mathf.FloorToInt (prices5[PlayerPrefs.GetInt ("durability")-1] * repairFullPrice[4] /100f);	
			coin5.transform.localScale = new Vector3 (1f, 1f, 1f);
			}

	// Runs last so colours match the texts just written.
	isEnough ();

	}
	/// <summary>
	/// Compares every child label's number with the saved bank; affordable prices turn white,
	/// others notEnoughColor.
	/// </summary>
	public void isEnough(){
		foreach (Text tekstas in GetComponentsInChildren<Text> ()) {
			// Blank labels of maxed tracks are skipped; any other child Text must hold a plain
			// integer or int.Parse throws.
			if (tekstas.text != string.Empty) {
				// Equal counts as affordable: price 50 with bank 50 stays white.
				if (int.Parse (tekstas.text) <= PlayerPrefs.GetInt ("bank")) {
					tekstas.color = Color.white;
				} else {
					tekstas.color = notEnoughColor;
				}
			}
		}
	}
}
