/*
 * Checks the menu, garage, shop, settings and link buttons by typing presses into the game and
 * reading prefs, UI labels, animator states, the camera angle and the printed output. Most tests
 * start from Menu, which passes the intro and loads Main_menu, or from Garage, which also presses
 * play and waits three seconds for the camera to turn. Prefs set before those helpers act as saved
 * data that the menu finds at start. Prefs set later need a press that redraws the garage. The
 * base class resets the payment, sign-in and ad flags, so each test switches on what it needs.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void J03_MenuStartResetsPrefsOpensGarageAndStartsServicesOnce ()
	{
		// Negative damage and bank values and a set Garage flag are saved before start. The menu
		// start brings each of them to 0, and the camera at 50 degrees shows that the garage
		// opened.
		PlayerPrefs.SetInt ("damage3", -4);
		PlayerPrefs.SetInt ("bank", -10);
		PlayerPrefs.SetInt ("Garage", 1);
		Menu ("wait 0.1");
		Assert.Equal (0, Pref ("damage3"));
		Assert.Equal (0, Pref ("bank"));
		Assert.Equal (0, Pref ("Garage"));
		Assert.NotNull (Find ("Garage"));
		Assert.Equal (50f, Camera.main.transform.eulerAngles.y, 1);
		Assert.True (Find ("Chartboost").GetComponents<AudioSource> () [0].isPlaying);
		// After a trip into a run and back, the services have still started only once, and each
		// kept object exists once, not twice.
		Do ("press Start start", "wait 0.1", "press Pause ToMenu", "wait 0.1");
		Assert.Equal ("Main_menu", Engine.Scene);
		Assert.Equal (1, Count (Out, "Heyzap: start"));
		Assert.Equal (1, Count (Out, "Flurry: startSession"));
		foreach (string kept in new [] { "Chartboost", "EventSystem", "PopUp", "InfoCross" })
			Assert.Equal (1, Engine.Active ().Count (g => g.name == kept));
	}

	[Fact]
	public void J04_GarageOpensAndClosesWhileTheCameraTurns ()
	{
		Menu ("press Play play");
		// The play press starts the garage-in and logo-out animations at once. The camera then
		// needs up to three seconds to turn to 50 degrees, and as long to turn back to 0.
		Assert.Equal ("garage_in", The<Animator> ("Garage").state);
		Assert.Equal ("logo_out", The<Animator> ("Logo").state);
		Do ("wait 3");
		Assert.Equal (50f, Camera.main.transform.eulerAngles.y, 1);
		Do ("press Back back", "wait 3");
		Assert.Equal ("garage_out", The<Animator> ("Garage").state);
		Assert.Equal (0f, Camera.main.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void J05_UpgradesAndRepairsUpdateTheGarage ()
	{
		PlayerPrefs.SetInt ("bank", 1000);
		PlayerPrefs.SetInt ("damage4", 100);
		// Engine level 1 costs 100, so the bank goes from 1000 to 900, the next price is 200 and
		// the exhaust appears. Strength with damage4 at 100 shows Repair at a price of 42.
		Garage ("press Garage buyUpgrade 1");
		Assert.Equal (900, Pref ("bank"));
		Assert.Equal (1, Pref ("engine"));
		Assert.Equal ("1/5 Engine", Label ("EngineLevel"));
		Assert.Equal ("200", Label ("Price1"));
		Assert.Equal ("900", Label ("Coins"));
		Assert.NotNull (Find ("Exhaust"));
		Assert.Equal ("Repair", Label ("StrengthLevel"));
		Assert.Equal ("42", Label ("Price4"));
		Do ("press Garage buyUpgrade 4");
		Assert.Equal (858, Pref ("bank"));
		Assert.Equal (0, Pref ("damage4"));
		Assert.Equal ("0/5 Strength", Label ("StrengthLevel"));
		// Fuel, economy, strength and durability at level 1 cost 80, 90, 120 and 100. Having all
		// five parts at level 1 unlocks the achievement.
		Do ("press Garage buyUpgrade 2", "press Garage buyUpgrade 3", "press Garage buyUpgrade 4", "press Garage buyUpgrade 5");
		Assert.Equal (858 - 80 - 90 - 120 - 100, Pref ("bank"));
		Assert.Equal ("1/5 Fuel", Label ("FuelLevel"));
		Assert.Equal ("1/5 Economy", Label ("EconomyLevel"));
		Assert.Equal ("1/5 Durability", Label ("DurabilityLevel"));
		Assert.NotNull (Find ("Blade1"));
		Assert.Contains ("unlockAchievement ACHIEVEMENT_ID_ALL_UPGRADES_LEVEL_1", Out);
	}

	[Fact]
	public void J06_ShopOpensAndCloses ()
	{
		Garage ("press ShopButton goShop");
		Assert.Equal ("shop_in", The<Animator> ("Shop").state);
		Assert.Equal ("garage_out", The<Animator> ("Garage").state);
		Do ("press ShopBack backShop");
		Assert.Equal ("shop_out", The<Animator> ("Shop").state);
		Assert.Equal ("garage_in", The<Animator> ("Garage").state);
	}

	[Fact]
	public void J07_BoughtCoinsAreBankedAndNoAdsIsKept ()
	{
		GoogleIABManager.pays = true;
		// The coin pack is banked and consumed, so nothing stays owned. The no-ads item sets ads
		// to 1 and stays owned.
		Garage ("press ShopButton goShop", "press Shop buyInApp seltenix.monstercake.coins500");
		Assert.Equal (500, Pref ("bank"));
		Assert.Equal ("500", Label ("Coins"));
		Assert.Empty (GoogleIABManager.owned);
		Do ("press Shop buyInApp seltenix.monstercake.noads");
		Assert.Equal (1, Pref ("ads"));
		Assert.Equal (new [] { "seltenix.monstercake.noads" }, GoogleIABManager.owned);
	}

	[Fact]
	public void J08_RewardedAdPaysTwentyCoins ()
	{
		// With both ad slots off, as the base class leaves them, the reward still prints as shown,
		// pays 20 and leaves time running.
		Garage ("press Chartboost showReward");
		Assert.Contains ("Heyzap: rewarded ad shown", Out);
		Assert.Equal (20, Pref ("bank"));
		Assert.Equal ("20", Label ("Coins"));
		Assert.Equal (1f, Time.timeScale);
		Heyzap.HZInterstitialAd.slot.available = true;
		// Two more presses with the interstitial slot on add 20 each: 20 + 40 = 60.
		Do ("press Chartboost showReward", "press Chartboost showReward");
		Assert.Equal (60, Pref ("bank"));
	}

	[Fact]
	public void J09_SettingsToggleMusicSoundsAndControls ()
	{
		Menu ("press Settings SettingsON", "screen");
		Assert.Contains ("MusicToggle: Music ON", Out);
		// Each toggle saves 1 for its off or joystick setting and relabels itself. Music off stops
		// the menu track on the first audio source, and a second toggle restarts it.
		Do ("press MusicToggle toggleText", "press SoundToggle toggleText", "press ControlToggle toggleText");
		Assert.Equal ((1, 1, 1), (Pref ("music"), Pref ("sounds"), Pref ("controls")));
		Assert.Equal ("Music OFF", Label ("MusicToggle"));
		Assert.Equal ("Sounds OFF", Label ("SoundToggle"));
		Assert.Equal ("Joystick", Label ("ControlToggle"));
		Assert.False (Find ("Chartboost").GetComponents<AudioSource> () [0].isPlaying);
		Do ("press MusicToggle toggleText", "press ControlToggle toggleText");
		Assert.Equal ("Music ON", Label ("MusicToggle"));
		Assert.Equal ("Finger", Label ("ControlToggle"));
		Assert.True (Find ("Chartboost").GetComponents<AudioSource> () [0].isPlaying);
	}

	[Fact]
	public void J10_LinksOpenTheAppThenTheWebPage ()
	{
		Menu ("press Facebook fb");
		Assert.Contains ("OpenURL: fb://profile/", Out);
		Assert.DoesNotContain ("OpenURL: https://www.facebook.com/", Out);
		Do ("wait 1.1", "press Twitter tw");
		Assert.Contains ("OpenURL: https://www.facebook.com/", Out);
		Assert.Contains ("OpenURL: twitter://user?screen_name=", Out);
		Do ("wait 1.1");
		Assert.Contains ("OpenURL: https://twitter.com/", Out);
		// These https and market links pause the app as it is left.
		Do ("press Youtube you", "press MoreGames more", "press Rate rate");
		Assert.Contains ("OpenURL: https://www.youtube.com/", Out);
		Assert.Contains ("OpenURL: market://search?q=pub:", Out);
		Assert.Contains ("OpenURL: market://details?id=", Out);
	}

	[Fact]
	public void J11_LeaderboardAndAchievementsSignInFirst ()
	{
		Menu ("wait 0.1");
		PlayGameServices.signedIn = false;
		// With sign-in cleared, the first press only signs in and the second shows the board.
		// Achievements behave the same way.
		Do ("press Leaderboard loadLeaderbaord");
		Assert.DoesNotContain ("showLeaderboards", Out);
		Do ("press Leaderboard loadLeaderbaord");
		Assert.Contains ("PlayGameServices: showLeaderboards", Out);
		PlayGameServices.signedIn = false;
		Do ("press Achievements loadAchievements");
		Assert.DoesNotContain ("showAchievements", Out);
		Do ("press Achievements loadAchievements");
		Assert.Contains ("PlayGameServices: showAchievements", Out);
	}

	[Fact]
	public void J12_ClosingAPopupRefreshesTheGarage ()
	{
		Garage ();
		PlayerPrefs.SetInt ("bank", 300);
		// Closing the pop-up removes it and redraws the coin label from the bank set after the
		// garage opened, with no exception printed.
		Do ("press PopUpClose closePopUp");
		Assert.Null (Find ("PopUp"));
		Assert.Equal ("300", Label ("Coins"));
		Assert.DoesNotContain ("Exception", Out);
	}

	[Fact]
	public void J13_StartAndReplayLoadTheGame ()
	{
		Run ();
		Assert.Equal ("main_scene", Engine.Scene);
		// Starting a run moves Waterfall.skaitliukas from the 1 that the base class sets to 2, and
		// it ends the menu timed event.
		Assert.Equal (2, Waterfall.skaitliukas);
		Assert.Contains ("Flurry: endTimedEvent In menu", Out);
		GameObject first = Car;
		The<PlayerHealth> ("car").TakeDamage (500);
		// Replay after game over loads the scene anew, with a different car object at full health.
		Do ("wait 1.5", "press Replay play");
		Assert.Equal ("main_scene", Engine.Scene);
		Assert.NotEqual (first, Car);
		Assert.Equal (100f, The<PlayerHealth> ("car").currentHealth);
	}

	[Fact]
	public void J14_MenuMonsterRunsItsLoopAndBushesSway ()
	{
		Menu ("wait 0.02");
		Vector3 start = Find ("MenuMonster").transform.position;
		Do ("wait 1");
		// The menu monster covers about 3 units in its first second, and 30 seconds later it is
		// still within about 6 units of the origin.
		Assert.Equal (3f, Vector3.Distance (start, Find ("MenuMonster").transform.position), 1);
		Do ("wait 30");
		Assert.True (Find ("MenuMonster").transform.position.magnitude <= 6.01f);
		Animation bush = The<Animation> ("Bush1");
		// The bush loops its idle clip, and the clip's normalized time stays within 0 to 1.
		Assert.Equal ("idle", bush.playing);
		Assert.InRange (bush ["idle"].normalizedTime, 0f, 1f);
	}
}
