/*
 * Turns six part objects on or off from saved levels: engine shows upgrade1 from level 1 and
 * upgrade2 from 2; durability shows upgrade3 from 2; strength shows upgrade4, upgrade5 and
 * upgrade6 from levels 1, 2 and 3. Runs on enable and from UpdateAfterPurchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateAppearance : MonoBehaviour
{
	public GameObject upgrade1;
	public GameObject upgrade2;
	public GameObject upgrade3;
	public GameObject upgrade4;
	public GameObject upgrade5;
	public GameObject upgrade6;

	void OnEnable ()		
	{					
		upgrades ();		
	}

	public void upgrades(){
				// Every object is set both ways, so a lower or reset level hides parts shown
				// before.
				if (PlayerPrefs.GetInt ("engine") >= 2) {
					upgrade1.SetActive (true);
					upgrade2.SetActive (true);
				} else if (PlayerPrefs.GetInt ("engine") >= 1) {
					upgrade1.SetActive (true);
					upgrade2.SetActive (false);
				}else {
					upgrade1.SetActive (false);
					upgrade2.SetActive (false);
				}

		if (PlayerPrefs.GetInt ("durability") >= 2) {
			upgrade3.SetActive (true);
		} else {
			upgrade3.SetActive (false);
		}

			// Strength 2 shows upgrade4 and upgrade5 but hides upgrade6.
			if (PlayerPrefs.GetInt ("strength") >= 3) {
				upgrade4.SetActive (true);
				upgrade5.SetActive (true);
				upgrade6.SetActive (true);
			} else if (PlayerPrefs.GetInt ("strength") >= 2) {
				upgrade4.SetActive (true);
				upgrade5.SetActive (true);
				upgrade6.SetActive (false);
			}else if (PlayerPrefs.GetInt ("strength") >= 1) {
				upgrade4.SetActive (true);
				upgrade5.SetActive (false);
				upgrade6.SetActive (false);
			} else {
				upgrade4.SetActive (false);
				upgrade5.SetActive (false);
				upgrade6.SetActive (false);
			}	
	}
}
