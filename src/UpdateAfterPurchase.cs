/*
 * Handles the five upgrade buttons: buyUpgrade picks a track and either buys its next level or,
 * when the part is damaged, pays for its repair, taking the cost from the saved bank. Costs use
 * the same list index and floored percentage that PricesLists displays, so the charged price
 * matches the label. A successful buy saves PlayerPrefs, logs a Flurry event, plays a sound and
 * calls updateAfter to refresh coins, level labels, price labels and part models; level buys also
 * check achievements. Too little money changes nothing and gives no feedback.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateAfterPurchase : MonoBehaviour
{
	public GameObject buttonTexts;

	public PricesLists priceLists;

	public CoinsUpdate coinsUpdate;

	public UpdateAppearance appearance;

	public SoundPlay soundPlay;

	/// <summary>
	/// Played after a repair.
	/// </summary>
	public AudioClip repair;
	/// <summary>
	/// Played after a level purchase.
	/// </summary>
	public AudioClip upgrade;

	void OnEnable ()		
	{			
		
		// Refreshes every display from saved state whenever this object is enabled.
		updateAfter ();		
	}

	/// <summary>
	/// no selects the track: 1 engine, 2 fuel, 3 economy, 4 strength, 5 durability; any other value
	/// does nothing.
	/// </summary>
	public void buyUpgrade (int no)
	{
		//1
		if (no == 1) {
			// True while another level exists: with three prices and engine 2 this passes, with
			// engine 3 control falls to the maxed repair branch.
			if (priceLists.prices1 .Count > PlayerPrefs.GetInt ("engine")) {
				if (PlayerPrefs.GetInt ("damage1") <= 0) {
					// Buying is allowed with the bank exactly at the price: bank 100, price 100
					// leaves 0 and raises the level by one.
					if (PlayerPrefs.GetInt ("bank") >= priceLists.prices1 [PlayerPrefs.GetInt ("engine")]) {
						PlayerPrefs.SetInt ("bank", PlayerPrefs.GetInt ("bank") - priceLists.prices1 [PlayerPrefs.GetInt ("engine")]);
						// The raised level moves both the price index and the level label to the
						// next entry.
						PlayerPrefs.SetInt ("engine", PlayerPrefs.GetInt ("engine") + 1);
						// Bank and level are written to disk together before the sound and display
						// refresh.
						PlayerPrefs.Save ();
						Prime31.FlurryAnalytics.logEvent ("Upgrade engine");
						soundPlay.PlaySoundVolumed (upgrade, .8f);
						checkAch ();
						updateAfter ();
					}
				} else {
					// Repair cost is floor(price at current level times percent over 100): price
					// 200 at 25 percent costs 50; the level does not change.
					if (PlayerPrefs.GetInt ("bank") >= Mathf.FloorToInt (priceLists.prices1 [PlayerPrefs.GetInt ("engine")] * priceLists.repairFullPrice [0] / 100f)) {
						PlayerPrefs.SetInt ("bank", PlayerPrefs.GetInt ("bank") - Mathf.FloorToInt (priceLists.prices1 [PlayerPrefs.GetInt ("engine")] *  priceLists.repairFullPrice[0] /100f));
						// Zero damage switches this track back to upgrade pricing and labels.
						PlayerPrefs.SetInt ("damage1", 0);
						PlayerPrefs.Save ();
						Prime31.FlurryAnalytics.logEvent ("Repair engine");
						soundPlay.PlaySoundVolumed (repair, .8f);
						updateAfter ();
					}
				}
			}else 	if (PlayerPrefs.GetInt ("damage1")>0 && PlayerPrefs.GetInt ("bank") >= Mathf.FloorToInt (priceLists.prices1 [PlayerPrefs.GetInt ("engine") - 1] * priceLists.repairFullPrice[0] /100f)) {
				// Maxed track: reached only with damage1 positive and enough money, pricing the
				// repair from the last list entry.
				PlayerPrefs.SetInt ("bank", PlayerPrefs.GetInt ("bank") - Mathf.FloorToInt (priceLists.prices1 [PlayerPrefs.GetInt ("engine")-1] *  priceLists.repairFullPrice[0] /100f));
				PlayerPrefs.SetInt ("damage1", 0);
				PlayerPrefs.Save ();
				Prime31.FlurryAnalytics.logEvent ("Repair engine");
				soundPlay.PlaySoundVolumed (repair, .8f);
				updateAfter ();
				}
		}
		//2
		if (no == 2) {
			// Fuel track, same flow with fuel, damage2 and repairFullPrice[1].
			if (priceLists.prices2 .Count > PlayerPrefs.GetInt ("fuel")) {
				if (PlayerPrefs.GetInt ("damage2") <= 0) {
					if (PlayerPrefs.GetInt ("bank") >= priceLists.prices2 [PlayerPrefs.GetInt ("fuel")]) {
						PlayerPrefs.SetInt ("bank", PlayerPrefs.GetInt ("bank") - priceLists.prices2 [PlayerPrefs.GetInt ("fuel")]);
						PlayerPrefs.SetInt ("fuel", PlayerPrefs.GetInt ("fuel") + 1);
						PlayerPrefs.Save ();
						Prime31.FlurryAnalytics.logEvent ("Upgrade fuel");
						checkAch ();
						soundPlay.PlaySoundVolumed (upgrade, .8f);
						updateAfter ();
					}
				} else {
					if (PlayerPrefs.GetInt ("bank") >= Mathf.FloorToInt (priceLists.prices2 [PlayerPrefs.GetInt ("fuel")] * priceLists.repairFullPrice[1] /100f)) {
						PlayerPrefs.SetInt ("bank", PlayerPrefs.GetInt ("bank") - Mathf.FloorToInt (priceLists.prices2 [PlayerPrefs.GetInt ("fuel")] * priceLists.repairFullPrice[1] /100f));
						PlayerPrefs.SetInt ("damage2", 0);
						PlayerPrefs.Save ();
						Prime31.FlurryAnalytics.logEvent ("Repair fuel");
						soundPlay.PlaySoundVolumed (repair, .8f);
						updateAfter ();
					}
				}
			}else if (PlayerPrefs.GetInt ("damage2")>0 && PlayerPrefs.GetInt ("bank") >= Mathf.FloorToInt (priceLists.prices2 [PlayerPrefs.GetInt ("fuel") - 1] * priceLists.repairFullPrice[1] /100f)) {
				PlayerPrefs.SetInt ("bank", PlayerPrefs.GetInt ("bank") - Mathf.FloorToInt (priceLists.prices2 [PlayerPrefs.GetInt ("fuel")-1] *  priceLists.repairFullPrice[1] /100f));
				PlayerPrefs.SetInt ("damage2", 0);
				PlayerPrefs.Save ();
				Prime31.FlurryAnalytics.logEvent ("Repair fuel");
				soundPlay.PlaySoundVolumed (repair, .8f);
				updateAfter ();
				}
		}
		//3
		if (no == 3) {
			// Economy track, same flow with economy, damage3 and repairFullPrice[2].
			if (priceLists.prices3 .Count > PlayerPrefs.GetInt ("economy")) {
				if (PlayerPrefs.GetInt ("damage3") <= 0) {
					if (PlayerPrefs.GetInt ("bank") >= priceLists.prices3 [PlayerPrefs.GetInt ("economy")]) {
						PlayerPrefs.SetInt ("bank", PlayerPrefs.GetInt ("bank") - priceLists.prices3 [PlayerPrefs.GetInt ("economy")]);
						PlayerPrefs.SetInt ("economy", PlayerPrefs.GetInt ("economy") + 1);
						PlayerPrefs.Save ();
						Prime31.FlurryAnalytics.logEvent ("Upgrade economy");
						checkAch ();
						soundPlay.PlaySoundVolumed (upgrade, .8f);
						updateAfter ();
					}
				} else {
					if (PlayerPrefs.GetInt ("bank") >= Mathf.FloorToInt (priceLists.prices3 [PlayerPrefs.GetInt ("economy")] * priceLists.repairFullPrice[2] /100f)) {
						PlayerPrefs.SetInt ("bank", PlayerPrefs.GetInt ("bank") - Mathf.FloorToInt (priceLists.prices3 [PlayerPrefs.GetInt ("economy")] *  priceLists.repairFullPrice[2] /100f));
						PlayerPrefs.SetInt ("damage3", 0);
						PlayerPrefs.Save ();
						Prime31.FlurryAnalytics.logEvent ("Repair economy");
						soundPlay.PlaySoundVolumed (repair, .8f);
						updateAfter ();
					}
				}
			}else if (PlayerPrefs.GetInt ("damage3")>0 && PlayerPrefs.GetInt ("bank") >= Mathf.FloorToInt (priceLists.prices3 [PlayerPrefs.GetInt ("economy") -1] * priceLists.repairFullPrice[2] /100f)) {
				PlayerPrefs.SetInt ("bank", PlayerPrefs.GetInt ("bank") - Mathf.FloorToInt (priceLists.prices3 [PlayerPrefs.GetInt ("economy")-1] *  priceLists.repairFullPrice[2] /100f));
				PlayerPrefs.SetInt ("damage3", 0);
				PlayerPrefs.Save ();
				Prime31.FlurryAnalytics.logEvent ("Repair economy");
				soundPlay.PlaySoundVolumed (repair, .8f);
				updateAfter ();
				}
		}
		//4
		if (no == 4) {
			// Strength track, same flow with strength, damage4 and repairFullPrice[3].
			if (priceLists.prices4 .Count > PlayerPrefs.GetInt ("strength")) {
				if (PlayerPrefs.GetInt ("damage4") <= 0) {
					if (PlayerPrefs.GetInt ("bank") >= priceLists.prices4 [PlayerPrefs.GetInt ("strength")]) {
						PlayerPrefs.SetInt ("bank", PlayerPrefs.GetInt ("bank") - priceLists.prices4 [PlayerPrefs.GetInt ("strength")]);
						PlayerPrefs.SetInt ("strength", PlayerPrefs.GetInt ("strength") + 1);
						PlayerPrefs.Save ();
						Prime31.FlurryAnalytics.logEvent ("Upgrade strength");
						checkAch ();
						soundPlay.PlaySoundVolumed (upgrade, .8f);
						updateAfter ();
					}
				} else if (priceLists.prices4 .Count > PlayerPrefs.GetInt ("strength")) {
					// Reached only when damage4 is positive; the count check above already holds
					// here, so this is the damaged-part repair.
					if (PlayerPrefs.GetInt ("bank") >= Mathf.FloorToInt (priceLists.prices4 [PlayerPrefs.GetInt ("strength")] * priceLists.repairFullPrice[3] /100f)) {
						PlayerPrefs.SetInt ("bank", PlayerPrefs.GetInt ("bank") - Mathf.FloorToInt (priceLists.prices4 [PlayerPrefs.GetInt ("strength")] *  priceLists.repairFullPrice[3] /100f));
						PlayerPrefs.SetInt ("damage4", 0);
						PlayerPrefs.Save ();
						Prime31.FlurryAnalytics.logEvent ("Repair strength");
						soundPlay.PlaySoundVolumed (repair, .8f);
						updateAfter ();
					}
				}
			}else if (PlayerPrefs.GetInt ("damage4")>0 && PlayerPrefs.GetInt ("bank") >= Mathf.FloorToInt (priceLists.prices4 [PlayerPrefs.GetInt ("strength") -1] * priceLists.repairFullPrice[3] /100f)) {
				// Maxed strength: repair priced from index strength minus one.
				PlayerPrefs.SetInt ("bank", PlayerPrefs.GetInt ("bank") - Mathf.FloorToInt (priceLists.prices4 [PlayerPrefs.GetInt ("strength")-1] * priceLists.repairFullPrice[3] /100f));
				PlayerPrefs.SetInt ("damage4", 0);
				PlayerPrefs.Save ();
				Prime31.FlurryAnalytics.logEvent ("Repair strength");
				soundPlay.PlaySoundVolumed (repair, .8f);
				updateAfter ();
				}
		}
		//5
		if (no == 5) {
			// Durability track, same flow with durability, damage5 and repairFullPrice[4].
			if (priceLists.prices5 .Count > PlayerPrefs.GetInt ("durability")) {
				if (PlayerPrefs.GetInt ("damage5") <= 0) {
					if (PlayerPrefs.GetInt ("bank") >= priceLists.prices5 [PlayerPrefs.GetInt ("durability")]) {
						PlayerPrefs.SetInt ("bank", PlayerPrefs.GetInt ("bank") - priceLists.prices5 [PlayerPrefs.GetInt ("durability")]);
						PlayerPrefs.SetInt ("durability", PlayerPrefs.GetInt ("durability") + 1);
						PlayerPrefs.Save ();
						Prime31.FlurryAnalytics.logEvent ("Upgrade durability");
						checkAch ();
						soundPlay.PlaySoundVolumed (upgrade, .8f);
						updateAfter ();
					}
				} else if (priceLists.prices5 .Count > PlayerPrefs.GetInt ("durability")) {
					// Repair of a damaged durability part below the last level.
					if (PlayerPrefs.GetInt ("bank") >= Mathf.FloorToInt (priceLists.prices5 [PlayerPrefs.GetInt ("durability")] * priceLists.repairFullPrice[4] /100f)) {
						PlayerPrefs.SetInt ("bank", PlayerPrefs.GetInt ("bank") - Mathf.FloorToInt (priceLists.prices5 [PlayerPrefs.GetInt ("durability")] *  priceLists.repairFullPrice[4] /100f));
						PlayerPrefs.SetInt ("damage5", 0);
						PlayerPrefs.Save ();
						Prime31.FlurryAnalytics.logEvent ("Repair durability");
						soundPlay.PlaySoundVolumed (repair, .8f);
						updateAfter ();
					}
				}
			}else if (PlayerPrefs.GetInt ("damage5")>0 &&PlayerPrefs.GetInt ("bank") >= Mathf.FloorToInt (priceLists.prices5 [PlayerPrefs.GetInt ("durability")-1] * priceLists.repairFullPrice[4] /100f)) {
				// Maxed durability: repair priced from the last durability price.
				PlayerPrefs.SetInt ("bank", PlayerPrefs.GetInt ("bank") - Mathf.FloorToInt (priceLists.prices5 [PlayerPrefs.GetInt ("durability")-1] *  priceLists.repairFullPrice[4] /100f));
				PlayerPrefs.SetInt ("damage5", 0);
				PlayerPrefs.Save ();
				Prime31.FlurryAnalytics.logEvent ("Repair durability");
				soundPlay.PlaySoundVolumed (repair, .8f);
				updateAfter ();
				}
		}
	}

	/// <summary>
	/// Unlocks the all-level-3 achievement when all five levels reach 3, otherwise the all-level-1
	/// one when all reach 1; levels 3,3,3,3,2 give only level 1. Called after level buys, not
	/// repairs.
	/// </summary>
	public void checkAch(){
		if (PlayerPrefs.GetInt ("engine") >= 3 && PlayerPrefs.GetInt ("fuel") >= 3 && PlayerPrefs.GetInt ("economy") >= 3 && PlayerPrefs.GetInt ("strength") >= 3 && PlayerPrefs.GetInt ("durability") >= 3) {
			// When every level is at least 3, only this achievement is sent on this call; the
			// level-1 one is skipped.
			Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_ALL_UPGRADES_LEVEL_3", true);
		} else if (PlayerPrefs.GetInt ("engine") >= 1 && PlayerPrefs.GetInt ("fuel") >= 1 && PlayerPrefs.GetInt ("economy") >= 1 && PlayerPrefs.GetInt ("strength") >= 1 && PlayerPrefs.GetInt ("durability") >= 1) {
			Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_ALL_UPGRADES_LEVEL_1", true);
		}
	}
	/// <summary>
	/// Refreshes displays in order: coin counter, the five level labels, price labels with their
	/// colours, then the part models.
	/// </summary>
	public void updateAfter(){
		coinsUpdate.updateCoins ();
		// GetComponentInChildren returns the first matching component among active children by
		// default; each of the five label types must be present there or the call throws.
		GetComponentInChildren<EngineTextUpdate>().updateText();
		GetComponentInChildren<FuelTextUpdate>().updateText();
		GetComponentInChildren<EconomyTextUpdate>().updateText();
		GetComponentInChildren<StrengthTextUpdate>().updateText();
		GetComponentInChildren<DurabilityTextUpdate>().updateText();

		// Recomputes prices for the new levels and recolours them against the new bank.
		priceLists.updateTexts ();
		// Shows or hides part models for the new levels.
		appearance.upgrades ();
	}
}
