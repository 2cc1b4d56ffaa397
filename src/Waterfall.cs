/*
 * Sets up ads, in-app billing, analytics and Play Games sign-in, and offers static calls that show
 * ads. Awake publishes the instance so the rewarded-ad listener can reach updateReward. Start
 * caches AdsTimer, which showInterstitial needs, registers both ad listeners, starts the ad SDK
 * and prefetches a rewarded ad. Both listeners freeze game time while an ad is shown and restore
 * it when it hides. A completed rewarded view adds reward coins to the saved bank.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;

public class Waterfall : MonoBehaviour
{

	/// <summary>
	/// Of all the interstitial states, only show and hide act, setting timeScale to 0 and back to
	/// 1; the other branches do nothing.
	/// </summary>
	private Heyzap.HZInterstitialAd.AdDisplayListener listener = new Heyzap.HZInterstitialAd.AdDisplayListener(delegate (string adState, string adTag) {
		if (adState.Equals ("show")) {
			UnityEngine.Time.timeScale = 0;
		}
		if (adState.Equals ("hide")) {
			UnityEngine.Time.timeScale = 1;
		}
		if (adState.Equals ("click")) {
			
		}
		if (adState.Equals ("failed")) {

		}
		if (adState.Equals ("available")) {
		}
		if (adState.Equals ("fetch_failed")) {
		}
		if (adState.Equals ("audio_starting")) {
		}
		if (adState.Equals ("audio_finished")) {
		}
	});
	/// <summary>
	/// The rewarded listener also refetches after each close or result, and grants the reward only
	/// on a complete view.
	/// </summary>
	private Heyzap.HZIncentivizedAd.AdDisplayListener listener1 = new Heyzap.HZIncentivizedAd.AdDisplayListener(delegate (string adState, string adTag) {
		if (adState.Equals ("show")) {
			UnityEngine.Time.timeScale = 0;
		}
		if (adState.Equals ("hide")) {
			UnityEngine.Time.timeScale = 1;
			// Refetching after each close keeps an ad ready for the next showReward.
			if (!Heyzap.HZIncentivizedAd.IsAvailable ()) {
				Heyzap.HZIncentivizedAd.Fetch ();
			}
		}
		if (adState.Equals ("click")) {

		}
		if (adState.Equals ("failed")) {

		}
		if (adState.Equals ("available")) {
		}
		if (adState.Equals ("fetch_failed")) {
		}
		if (adState.Equals ("incentivized_result_complete")) {
			if (!Heyzap.HZIncentivizedAd.IsAvailable ()) {
				Heyzap.HZIncentivizedAd.Fetch ();
			}
			// Listeners are field initializers, which cannot use instance members, so they reach
			// this object through the static Instance set in Awake.
			Instance.updateReward ();
		}
		if (adState.Equals ("incentivized_result_incomplete")) {
			if (!Heyzap.HZIncentivizedAd.IsAvailable ()) {
				Heyzap.HZIncentivizedAd.Fetch ();
			}
			// An incomplete view grants nothing, but timeScale and the music paused in showReward
			// are still restored here.
			UnityEngine.Time.timeScale = 1;
			if (PlayerPrefs.GetInt ("music") == 0) {
				GameObject.Find ("Chartboost").GetComponents<AudioSource> () [0].UnPause ();
			}
		}
	});
	/// <summary>
	/// Coins added to the bank for each completed rewarded ad.
	/// </summary>
	public static int reward=20;
	private static AdsTimer adsTimer;
	/// <summary>
	/// Incremented by Start.start on each run, and reset to 1 in Start and whenever an interstitial
	/// is shown.
	/// </summary>
	public static int skaitliukas = 1;
	
	public static List<GoogleSkuInfo> skus;

	public static Waterfall Instance {
		get;
		private set;
	}

	private void Awake(){
		Application.targetFrameRate = 60;
		// Awake runs before this object's Start, so Instance is set before any ad listener is
		// registered.
		Instance = this;
	}

	// Use this for initialization
	private void Start()
	{
		// adsTimer is static, and showInterstitial reads it, so that call needs this Start to have
		// run first.
		adsTimer = GetComponent<AdsTimer>();
		string base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
		GoogleIAB.init( base64EncodedPublicKey );
		skaitliukas = 1;
		Heyzap.HZInterstitialAd.SetDisplayListener (listener);
		Heyzap.HZIncentivizedAd.SetDisplayListener (listener1);


		Heyzap.HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", 0);

		Heyzap.HZIncentivizedAd.Fetch ();
		 
		// Flurry keeps the same session if the app returns within 5000 ms.
		FlurryAnalytics.setContinueSessionMillis(5000);
		FlurryAnalytics.startSession("YOUR_FLURRY_API_KEY", false);
		PlayGameServices.authenticate();
	}
	public static void showInterstitial(){
		// Goes ahead only when adsTimer is disabled and "ads" is 0 or below; a missing key reads
		// as 0, so ads are allowed by default.
		if (!adsTimer.enabled && PlayerPrefs.GetInt ("ads") <= 0) {
			if (Heyzap.HZInterstitialAd.IsAvailable ()) {
				skaitliukas = 1;
				adsTimer.timer = 0;
				// An enabled adsTimer blocks further interstitials for as long as it stays
				// enabled.
				adsTimer.enabled = true;
				Heyzap.HZInterstitialAd.Show ();
			}else{
				// With no ad ready, this call only requests one, so nothing shows now and a later
				// call may.
				Heyzap.HZInterstitialAd.Fetch();
			}
		} 
	}
	public void updateReward(){
		// With a bank of 100 and reward 20, the saved bank becomes 120.
		PlayerPrefs.SetInt ("bank", PlayerPrefs.GetInt ("bank") + reward);
		PlayerPrefs.Save ();
		// Requires an active object named Garage, since GameObject.Find only returns active
		// objects.
		GameObject.Find ("Garage").GetComponent<UpdateAfterPurchase> ().updateAfter ();
		// Music value 0 means on; this resumes the track paused in showReward.
		if (PlayerPrefs.GetInt ("music") == 0) {
			GameObject.Find ("Chartboost").GetComponents<AudioSource> () [0].UnPause ();
		}
	}
	/// <summary>
	/// Pauses the first AudioSource on "Chartboost" before a rewarded ad when music is on;
	/// updateReward, or an incomplete view, resumes it.
	/// </summary>
	public static void showReward(){
		
		// Without a ready ad, this only fetches one, so the player has to press again.
		if (Heyzap.HZIncentivizedAd.IsAvailable ()) {
			if (PlayerPrefs.GetInt ("music") == 0) {
				GameObject.Find ("Chartboost").GetComponents<AudioSource> () [0].Pause ();
			}
			Heyzap.HZIncentivizedAd.Show ();

		} else {
			Heyzap.HZIncentivizedAd.Fetch ();
		}
	}
}
