/*
 * Checks the game's rules at their edges: garage prices and repairs, how upgrades and damage marks
 * scale the car, wave sizes, deaths counted once, blast radius, pausing, game-over banking, ads,
 * billing restore, link fallbacks and music off. Tests set prefs or the payment flags before the
 * base class's helpers start the game. They then call the components' own methods, such as
 * TakeDamage, TakeFuel, AddFuel and checkFinish, to reach states that would take long to play.
 * Expected values are the rules' numbers worked out inside the assertions, such as 6 × 1.2 × 0.7
 * for speed.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	[Fact]
	public void Garage_TooFewCoinsMaxLevelAndRepairAtMaxLevel ()
	{
		// 99 coins is one short of the 100 engine price, and durability 5 is the top level, so
		// both presses change nothing. The top level shows no price, and its coin icon is scaled
		// to zero.
		PlayerPrefs.SetInt ("bank", 99);
		PlayerPrefs.SetInt ("durability", 5);
		Garage ("press Garage buyUpgrade 1", "press Garage buyUpgrade 5");
		Assert.Equal ((99, 0, 5), (Pref ("bank"), Pref ("engine"), Pref ("durability")));
		Assert.Equal ("", Label ("Price5"));
		Assert.Equal (Vector3.zero, Find ("Coin5").transform.localScale);
		// Damage marked after the garage opened needs updateAfter to redraw the garage. A repair
		// at durability 5 costs 385.
		PlayerPrefs.SetInt ("damage5", 100);
		Do ("press Garage updateAfter");
		Assert.Equal ("385", Label ("Price5"));
		Assert.Equal ("Repair", Label ("DurabilityLevel"));
		Do ("press Garage buyUpgrade 5");
		Assert.Equal ((99, 100), (Pref ("bank"), Pref ("damage5")));
		// 99 cannot pay for it, but 400 can, which leaves 400 - 385 = 15, clears damage5 and keeps
		// level 5.
		PlayerPrefs.SetInt ("bank", 400);
		Do ("press Garage buyUpgrade 5");
		Assert.Equal ((15, 0, 5), (Pref ("bank"), Pref ("damage5"), Pref ("durability")));
		Assert.Equal ("5/5 Durability", Label ("DurabilityLevel"));
	}

	[Fact]
	public void Garage_PricesAreColouredByWhatTheBankAffords ()
	{
		// A bank of 100 just affords the 100 engine price, shown in white, but not the strength
		// price. Buying fuel for 80 leaves 20, and the engine price turns to the short colour.
		PlayerPrefs.SetInt ("bank", 100);
		Garage ();
		Color short_ = The<PricesLists> ("Prices").notEnoughColor;
		Assert.Equal (Color.white, The<UnityEngine.UI.Text> ("Price1").color);
		Assert.Equal (short_, The<UnityEngine.UI.Text> ("Price4").color);
		Do ("press Garage buyUpgrade 2");
		Assert.Equal (short_, The<UnityEngine.UI.Text> ("Price1").color);
	}

	[Fact]
	public void Car_UpgradesAndDamageMarksScaleTheCar ()
	{
		// Every part is at level 2 and every damage mark at 100. Traced: speed is 6 × 1.2 × 0.7 =
		// 5.04, shot damage 20 × 1.4 × 0.7 = 19.6, starting fuel 80 × 0.7 = 56 and burn 0.8 × 1.3
		// = 1.04.
		foreach (string part in new [] { "engine", "fuel", "economy", "strength", "durability" })
			PlayerPrefs.SetInt (part, 2);
		for (int i = 1; i <= 5; i++)
			PlayerPrefs.SetInt ("damage" + i, 100);
		Menu ("press Play play", "press Start start", "wait 0.02");
		Assert.Equal (6f * 1.2f * 0.7f, The<PlayerMovement> ("car").speed, 3);
		Assert.Equal (20f * 1.4f * 0.7f, The<PlayerAttack> ("attackArea").damagePerShot, 3);
		PlayerFuel fuel = The<PlayerFuel> ("car");
		Assert.Equal (80f * 0.7f, fuel.startingFuel, 3);
		Assert.Equal (0.8f * 1.3f, fuel.fuelSpeed, 3);
		// A hit of 10 costs 10 × 0.8 × 1.5 = 12, which leaves 88, the value on the pause screen's
		// health slider. Adding 90 fuel stops at 100.
		The<PlayerHealth> ("car").TakeDamage (10f);
		Assert.Equal (100f - 10f * 0.8f * 1.5f, The<PlayerHealth> ("car").currentHealth, 3);
		Assert.Equal (88f, The<PauseGame> ("Pause").healthSlider.value, 3);
		fuel.AddFuel (90f);
		Assert.Equal (100f, fuel.currentFuel);
	}

	[Fact]
	public void Car_LowFuelWarningBlinksBelowTwentyFive ()
	{
		Run ();
		// Taking 40 fuel drops the tank below 25, so the label reads LOW FUEL and is blank half a
		// second later as it blinks. After 30 fuel is added, the label object is gone.
		The<PlayerFuel> ("car").TakeFuel (40f);
		Do ("wait 0.1");
		Assert.Equal ("LOW FUEL", Label ("LowFuel"));
		Do ("wait 0.5");
		Assert.Equal ("", Label ("LowFuel"));
		The<PlayerFuel> ("car").AddFuel (30f);
		Do ("wait 0.1");
		Assert.Null (Find ("LowFuel"));
	}

	[Fact]
	public void Car_JoystickSteersWhenControlsAreSetToIt ()
	{
		// Controls set to 1 replace finger driving with the joystick. A touch at the centre places
		// the knob, and dragging 100 pixels right moves the car more than 4 units along x while z
		// stays 0.
		PlayerPrefs.SetInt ("controls", 1);
		Run ();
		Assert.False (The<PlayerMovement> ("car").enabled);
		Do ("touch 640 360", "wait 0.1", "touch 740 360", "wait 1");
		Assert.NotNull (Find ("JoystickKnob"));
		Assert.True (Car.transform.position.x > 4f);
		Assert.Equal (0f, Car.transform.position.z, 1);
		Do ("release", "wait 0.1");
		Assert.Null (Find ("JoystickKnob"));
	}

	[Fact]
	public void Waves_NumbersSumToTheCountWithinTheUnlockedTypes ()
	{
		Run ();
		WaveManager waves = The<WaveManager> ("WaveManager");
		int before = waves.numOfMonsters;
		// For waves 1 to 9, one kill short of numOfMonsters keeps the wave, and the full count
		// advances it and clears kills. The per-type numbers sum to the count, and monstersRange =
		// min(1 + wave / 2, 5) with integer division: wave 3 gives 2, and waves 8 and 9 give 5.
		// Types past the range get 0, and every wave is larger than the one before.
		for (int wave = 1; wave <= 9; wave++) {
			WaveManager.kills = waves.numOfMonsters - 1;
			waves.checkFinish ();
			Assert.Equal (wave - 1, WaveManager.wave);
			WaveManager.kills = waves.numOfMonsters;
			waves.checkFinish ();
			Assert.Equal (wave, WaveManager.wave);
			Assert.Equal (0, WaveManager.kills);
			Assert.Equal (waves.numOfMonsters, waves.numbers.Sum ());
			Assert.Equal (System.Math.Min (1 + wave / 2, 5), waves.monstersRange);
			Assert.All (waves.numbers.Skip (waves.monstersRange), n => Assert.Equal (0, n));
			Assert.True (waves.numOfMonsters > before);
			before = waves.numOfMonsters;
		}
		Assert.Contains ("unlockAchievement YOUR_ACHIEVEMENT_ID_2", Out);
	}

	[Fact]
	public void Waves_SpawnersKeepToTheWaveAndPauseBetweenWaves ()
	{
		Run ("wait 12");
		// Twelve seconds in, four type-1 monsters are out and no other type. After they are
		// killed, none come back within 1.9 seconds, and three seconds more bring the next wave.
		Assert.Equal (4, Monsters ().Length);
		Assert.All (Enumerable.Range (2, 4), type => Assert.Empty (Monsters (type)));
		foreach (GameObject m in Monsters ())
			m.GetComponent<EnemyHealth> ().TakeDamage (1000f);
		Do ("wait 1.9");
		Assert.Empty (Monsters ());
		Do ("wait 3");
		Assert.NotEmpty (Monsters ());
	}

	[Fact]
	public void Monsters_DieOnceAndCountByColour ()
	{
		Run ();
		// The second MonsterManager on WaveManager is the blue one. Two lethal hits count a single
		// death: 20 points, one blue kill, one wave kill and one coin.
		MonsterManager blue = Find ("WaveManager").GetComponents<MonsterManager> () [1];
		GameObject monster = Spawn (blue.enemy, new Vector3 (10f, 0f, 0f));
		EnemyHealth health = monster.GetComponent<EnemyHealth> ();
		health.TakeDamage (1000f);
		health.TakeDamage (1000f);
		Do ("wait 0.02");
		Assert.True (monster == null);
		Assert.Equal ((20, 1, 0, 1), (ScoreManager.score, ScoreManager.monster2, ScoreManager.monster1, WaveManager.kills));
		Assert.Single (Engine.Active (), g => g.name == "Coin(Clone)");
	}

	[Fact]
	public void Hazards_ExplosionsReachOnlyTheirRadiusAndStrayBulletsGo ()
	{
		Run ();
		MonsterManager green = Find ("WaveManager").GetComponents<MonsterManager> () [0];
		// Monsters 5 and 7 units from the barrel: its blast kills the near one and leaves the far
		// one at starting health.
		GameObject near = Spawn (green.enemy, new Vector3 (5f, 0f, 10f));
		GameObject far = Spawn (green.enemy, new Vector3 (-7f, 0f, 10f));
		GameObject barrel = Spawn (The<BarrelManager> ("BarrelManager").barrel, new Vector3 (0f, 0f, 10f));
		barrel.GetComponent<Explosion> ().DestroyImmediately ();
		Do ("wait 0.02");
		Assert.True (near == null);
		Assert.Equal (far.GetComponent<EnemyHealth> ().startingHealth, far.GetComponent<EnemyHealth> ().currentHealth);
		// A stray bullet from the bullet spawner's prefab, placed at z 19, is gone within half a
		// second, and the car keeps full health.
		GameObject bullet = (GameObject)Object.Instantiate (The<BarrelManager> ("BulletSpawner").barrel, new Vector3 (0f, 0f, 19f), Quaternion.identity);
		Do ("wait 0.5");
		Assert.True (bullet == null);
		Assert.Equal (100f, The<PlayerHealth> ("car").currentHealth);
	}

	[Fact]
	public void Pause_QuitMarksDamageOnlyWhenHurtAndResumesTheSameTrack ()
	{
		Run ("press Pause Pause");
		AudioSource[] music = Find ("Chartboost").GetComponents<AudioSource> ();
		// Paused right after the run starts, neither run track plays. On resume exactly one of
		// them does, and an unhurt quit saves 0 in the damage prefs.
		bool first = !music [2].isPlaying && !music [1].isPlaying;
		Assert.True (first);
		Do ("press Pause Resume");
		Assert.True (music [1].isPlaying ^ music [2].isPlaying);
		Do ("press Pause ToMenu");
		Assert.Equal ("Main_menu", Engine.Scene);
		Assert.Equal (0, Pref ("damage1"));
		Assert.Equal (0, Pref ("damage5"));
	}

	[Fact]
	public void GameOver_EmptyTankEndsTheRunAndSkipBanksTheBonusOnce ()
	{
		Run ();
		ScoreManager.cash = 10;
		ScoreManager.monster1 = 3;
		// Emptying the tank ends the run: fuelPitch is enabled, movement stops, the 10 cash is
		// banked and damage2 is marked. Skip adds 3 × 10 = 30 for the type-1 kills, making 40, and
		// five more seconds bank nothing more.
		The<PlayerFuel> ("car").TakeFuel (100f);
		Assert.True (The<fuelPitch> ("car").enabled);
		Assert.False (The<PlayerMovement> ("car").enabled);
		Assert.Equal ((10, 100), (Pref ("bank"), Pref ("damage2")));
		Do ("wait 1.3", "press EndWindow skip");
		Assert.Equal (40, Pref ("bank"));
		Assert.Equal ("40", Label ("EndCash"));
		Do ("wait 5");
		Assert.Equal (40, Pref ("bank"));
	}

	[Fact]
	public void Ads_InterstitialFromTheSecondRunWithAdsOnAndTheTimerIdle ()
	{
		Garage ();
		// Over four runs that end in game over, no interstitial shows after the first run and one
		// shows after the second. The third and fourth add none while AdsTimer is enabled.
		for (int run = 1; run <= 4; run++) {
			Do ("press Start start", "wait 0.1");
			The<PlayerHealth> ("car").TakeDamage (500f);
			Do ("wait 2", "press BackToGarage LoadCustomScene Main_menu", "wait 0.1");
			Assert.Equal (run >= 2 ? 1 : 0, Count (Out, "interstitial ad shown"));
			Assert.Equal (run >= 2, The<AdsTimer> ("Chartboost").enabled);
		}
		// With the timer at 59.9 and ads set to 1, the fifth game over leaves the timer disabled
		// and still only one ad in the output.
		The<AdsTimer> ("Chartboost").timer = 59.9f;
		PlayerPrefs.SetInt ("ads", 1);
		Do ("wait 0.2", "press Start start", "wait 0.1");
		The<PlayerHealth> ("car").TakeDamage (500f);
		Do ("wait 2");
		Assert.False (The<AdsTimer> ("Chartboost").enabled);
		Assert.Equal (1, Count (Out, "interstitial ad shown"));
	}

	[Fact]
	public void Billing_UnpaidByDefaultAndOwnedItemsRestoredAtStart ()
	{
		// Items owned at start are restored: no-ads sets ads to 1, and the 200-coin pack is banked
		// and consumed. An unpaid purchase is printed and changes neither the bank nor what is
		// owned.
		GoogleIABManager.owned.AddRange (new [] { "seltenix.monstercake.noads", "seltenix.monstercake.coins200" });
		Garage ();
		Assert.Equal ((1, 200), (Pref ("ads"), Pref ("bank")));
		Assert.Equal (new [] { "seltenix.monstercake.noads" }, GoogleIABManager.owned);
		foreach (string started in new [] { "Heyzap: start", "Flurry: startSession", "PlayGameServices: signed in" })
			Assert.Contains (started, Out);
		Do ("press ShopButton goShop", "press Shop buyInApp seltenix.monstercake.coins1300");
		Assert.Contains ("purchaseProduct seltenix.monstercake.coins1300 (unpaid)", Out);
		Assert.Equal (200, Pref ("bank"));
		Assert.Equal (new [] { "seltenix.monstercake.noads" }, GoogleIABManager.owned);
	}

	[Fact]
	public void Ads_AListenerThatThrowsIsPrintedAndTheNextAnswerStillComes ()
	{
		// Asking for a reward on the menu prints one NullReferenceException, yet the 20 coins are
		// paid and the garage and a run still work afterwards.
		Menu ("wait 0.2", "press Chartboost showReward", "press Play play", "wait 3");
		Assert.Equal (1, Count (Out, "NullReferenceException"));
		Assert.Equal (20, Pref ("bank"));
		Assert.Equal (50f, Camera.main.transform.eulerAngles.y, 1);
		Do ("press Start start", "wait 3");
		Assert.True (The<PlayerFuel> ("car").currentFuel < 60f);
	}

	[Fact]
	public void Links_LeavingTheAppWithinASecondKeepsTheWebPageShut ()
	{
		// Rate opens a market link, which pauses the app within a second of the Facebook and
		// Twitter presses, so neither web fallback opens. A later Facebook press with no pause
		// does open it.
		Menu ("press Facebook fb", "press Twitter tw", "wait 0.5", "press Rate rate", "wait 0.6");
		Assert.DoesNotContain ("OpenURL: https://www.facebook.com/", Out);
		Assert.DoesNotContain ("OpenURL: https://twitter.com/", Out);
		Do ("press Facebook fb", "wait 1.1");
		Assert.Contains ("OpenURL: https://www.facebook.com/", Out);
	}

	[Fact]
	public void Music_OffKeepsEveryTrackQuiet ()
	{
		// With music set to 1 before start, no track plays in the garage, after a reward or during
		// a run, and no Music object exists.
		PlayerPrefs.SetInt ("music", 1);
		Garage ();
		AudioSource[] music = Find ("Chartboost").GetComponents<AudioSource> ();
		Assert.False (music [0].isPlaying);
		Do ("press Chartboost showReward", "press Start start", "wait 1");
		Assert.DoesNotContain (music, m => m.isPlaying);
		Assert.Null (Find ("Music"));
	}
}
