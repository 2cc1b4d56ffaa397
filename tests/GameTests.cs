/*
 * Plays through runs of the game, from driving and waves to game over, by typing commands into the
 * running game and then checking object state, saved prefs and the printed output in Out. Each
 * test starts through the base class's Run helper, which opens the garage, presses start and waits
 * 3.1 seconds in all. DriveAt is the shared steering loop: every tenth of a second it turns a
 * world target into a touch point, until a condition holds. Times in the commands are game
 * seconds, so the order and length of waits decide which spawns, timers and animations have
 * happened.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : GameTest
{
	/// <summary>Holds a finger on the screen point over the target until done, as a player steers.</summary>
	protected void DriveAt (Func<GameObject> target, Func<bool> done, float seconds = 5f)
	{
		// Takes at most seconds/0.1 steps, 50 for the default 5 seconds, and stops early once done
		// holds. The target is read again each step because it moves or is replaced.
		for (float t = 0f; t < seconds && !done (); t += 0.1f) {
			Vector3 at = target ().transform.position - Camera.main.transform.position;
			// Maps world x to screen x and world z to screen y around the centre of the 1280×720
			// screen. Invariant formatting keeps a dot as the decimal mark so the command parses.
			// For example, a target 2 units right of the camera gives x = 640 + 2 × PixelsPerUnit
			// and y = 360.
			Do (FormattableString.Invariant ($"touch {640f + at.x * Camera.PixelsPerUnit} {360f + at.z * Camera.PixelsPerUnit}"), "wait 0.1");
		}
		// Input.Release marks the finger Ended, and the short wait lets the following frames see
		// that phase and then clear it, so later steps start with no touch held.
		Do ("release", "wait 0.02");
		Assert.True (done ());
	}

	[Fact]
	public void J15_TappingTheFloorDrivesTheCarAndBurnsFuel ()
	{
		Run ();
		float fuel = The<PlayerFuel> ("car").currentFuel;
		// A point 200 pixels above centre keeps the car driving forward for one second, which is
		// expected to burn one unit of fuel and cover about six units.
		Do ("touch 640 560", "wait 1");
		Assert.Equal (fuel - 1f, The<PlayerFuel> ("car").currentFuel, 2);
		Assert.InRange (Car.transform.position.z, 5.5f, 6.5f);
		Assert.Equal ("run", The<Animation> ("car").playing);
		Assert.True (Camera.main.transform.position.z > 2f);
		AudioSource[] music = Find ("Chartboost").GetComponents<AudioSource> ();
		// Run music plays on the second or third audio source, while the menu track on the first
		// is stopped.
		Assert.True (music [1].isPlaying || music [2].isPlaying);
		Assert.False (music [0].isPlaying);
		Do ("release", "wait 1");
		// With the finger lifted, another second burns half a unit, for 1.5 in total.
		Assert.Equal (fuel - 1.5f, The<PlayerFuel> ("car").currentFuel, 1);
	}

	[Fact]
	public void J16_WavesSpawnChaseAttackAndEnd ()
	{
		Run ("wait 6");
		Assert.NotEmpty (Monsters ());
		Assert.Empty (Monsters (2));
		GameObject monster = Monsters () [0];
		float far = Vector3.Distance (monster.transform.position, Car.transform.position);
		Do ("wait 1");
		Assert.True (Vector3.Distance (monster.transform.position, Car.transform.position) < far);
		Do ("wait 4");
		Assert.True (monster.GetComponentInChildren<Animator> ().GetBool ("IsAttacking"));
		Assert.True (The<PlayerHealth> ("car").currentHealth < 90f);
		// Kills every type-1 monster each half second, up to 40 times (20 seconds), until the wave
		// counter moves from 0 to 1.
		for (int i = 0; i < 40 && WaveManager.wave == 0; i++) {
			foreach (GameObject m in Monsters ())
				m.GetComponent<EnemyHealth> ().TakeDamage (1000f);
			Do ("wait 0.5");
		}
		Assert.Equal (1, WaveManager.wave);
		Assert.Contains ("unlockAchievement YOUR_ACHIEVEMENT_ID_1", Out);
		Do ("wait 2.1");
		// The banner shows one more than WaveManager.wave, so the first finished wave reads Wave
		// 2.
		Assert.Equal ("Wave 2", Label ("WaveText"));
		Assert.Equal ("top_bottom", The<Animator> ("WaveText").state);
	}

	[Fact]
	public void J17_RunningMonstersOverScoresAndDropsCoins ()
	{
		Run ("wait 3");
		DriveAt (() => Monsters () [0], () => ScoreManager.monster1 == 1);
		Assert.Equal (10, ScoreManager.score);
		// The type-1 kill is worth 10 points and drops a coin, and driving over the coin adds 10
		// cash; the screen command then prints the labels into Out.
		DriveAt (() => Find ("Coin(Clone)"), () => ScoreManager.cash == 10);
		Do ("wait 0.1", "screen");
		Assert.Contains ("Score: 10", Out);
		Assert.Contains ("Cash: 10", Out);
	}

	[Fact]
	public void J18_PickUpsAndHazards ()
	{
		// By 7.4 seconds the car has taken exactly one 5-point hit, and the left damage overlay is
		// tinted red.
		Run ("wait 7.4");
		PlayerHealth health = The<PlayerHealth> ("car");
		Assert.Equal (95f, health.currentHealth);
		Assert.True (health.damageImageLeft.color.r > 0f);
		Do ("wait 2.7");
		PlayerFuel fuel = The<PlayerFuel> ("car");
		float before = fuel.currentFuel;
		DriveAt (() => Find ("FuelCan(Clone)"), () => Find ("FuelCan(Clone)") == null);
		Assert.True (fuel.currentFuel > before + 25f);
		// A barrel four units ahead of the car, with a monster moved three units to its side;
		// hitting the barrel kills the monster and leaves an explosion effect.
		GameObject barrel = Spawn (The<BarrelManager> ("BarrelManager").barrel, Car.transform.position + new Vector3 (0f, 0f, 4f));
		GameObject monster = Monsters () [0];
		monster.transform.position = barrel.transform.position + new Vector3 (3f, 0f, 0f);
		DriveAt (() => barrel, () => barrel == null);
		Assert.True (monster == null);
		Assert.NotNull (Find ("ExplosionEffect(Clone)"));
	}

	[Fact]
	public void J19_PauseResumeAndQuitMarkingDamage ()
	{
		// Pausing sets the time scale to 0 and mutes the engine, so a second of waiting burns no
		// fuel.
		Run ("press Pause Pause");
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (0f, The<PauseGame> ("Pause").engine.volume);
		float fuel = The<PlayerFuel> ("car").currentFuel;
		Do ("wait 1");
		Assert.Equal (fuel, The<PlayerFuel> ("car").currentFuel);
		Do ("press Pause Resume");
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (1f, The<PauseGame> ("Pause").engine.volume);
		// Damage taken before quitting is saved as 100 in damage1 and damage5.
		The<PlayerHealth> ("car").TakeDamage (10f);
		Do ("press Pause ToMenu");
		Assert.Equal ("Main_menu", Engine.Scene);
		Assert.Equal (100, Pref ("damage1"));
		Assert.Equal (100, Pref ("damage5"));
	}

	[Fact]
	public void J20_GameOverBanksCashAndShowsTheTally ()
	{
		Run ();
		ScoreManager.cash = 30;
		ScoreManager.monster2 = 2;
		// 500 damage ends the run at once: the 30 cash is banked, damage3 is marked and a score of
		// 0 is submitted.
		The<PlayerHealth> ("car").TakeDamage (500f);
		Assert.Equal (30, Pref ("bank"));
		Assert.Equal (100, Pref ("damage3"));
		Assert.Contains ("PlayGameServices: submitScore LEADERBOARD_ID 0", Out);
		Do ("wait 1.2");
		// The end window is still absent 1.2 seconds after game over; a tenth of a second later
		// its bonus line reads 15 coins for each of the two blue monsters.
		Assert.Null (Find ("EndWindow"));
		Do ("wait 0.1");
		Assert.Equal ("+30 coins for killing 2 blue monsters.", Label ("Bonus2"));
		Do ("wait 4");
		// Four seconds later the tally shows 30 cash plus the 30 bonus and banks 60. Pressing skip
		// afterwards adds nothing.
		Assert.Equal ("60", Label ("EndCash"));
		Assert.Equal (60, Pref ("bank"));
		Do ("press EndWindow skip");
		Assert.Equal (60, Pref ("bank"));
	}

	[Fact]
	public void J21_ShareSendsTheScoreWithAScreenshot ()
	{
		Run ();
		The<PlayerHealth> ("car").TakeDamage (500f);
		// Each share press is followed by a wait, so each capture is written at its frame end
		// before the next press.
		Do ("wait 1.3", "press Share shareScore", "wait 0.1", "press Share shareScore", "wait 0.1");
		string[] sent = Out.Split ('\n').Where (l => l.StartsWith ("CaptureScreenshot: ") || l.Contains ("startActivity")).ToArray ();
		Assert.Equal (new [] { true, false, true, false }, sent.Select (l => l.StartsWith ("CaptureScreenshot: ")));
		// 19 is the length of "CaptureScreenshot: ", and Trim drops a carriage return left after
		// splitting on newlines.
		string shot = sent [0].Substring (19).Trim ();
		Assert.True (File.Exists (shot));
		Assert.StartsWith (Application.persistentDataPath, shot);
		Assert.Contains ("putExtra(android.content.Intent.EXTRA_TEXT, YUMMY CAKE! Here's my score: 0.", Out);
		Assert.Contains ("startActivity(android.content.Intent.createChooser", Out);
	}

	[Fact]
	public void J22_BackToGarageOpensTheGarage ()
	{
		Run ();
		The<PlayerHealth> ("car").TakeDamage (500f);
		// Back to garage reloads the menu scene with the garage open, clears the Garage pref and
		// turns the camera to 50 degrees.
		Do ("wait 1.3", "press BackToGarage LoadCustomScene Main_menu", "wait 0.1");
		Assert.Equal ("Main_menu", Engine.Scene);
		Assert.NotNull (Find ("Garage"));
		Assert.Equal (0, Pref ("Garage"));
		Assert.Equal (50f, Camera.main.transform.eulerAngles.y, 1);
	}
}
