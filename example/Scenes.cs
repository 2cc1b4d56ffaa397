/*
 * Builds the three scenes in code: Register hands one builder method per scene to Engine.AddScene,
 * and each builder makes objects with the small helpers below, adds scripts and sets their public
 * fields by reference. Scripts that look objects up at run time by tag get matching tags here,
 * such as Player, Sounds, WaveManager and Monster1 to Monster5. Game also makes the prefabs and
 * gives them to the spawners, and several spawners share one ring of points made by Ring.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the three scenes in code, as Unity's scene files would hold them: the scripts of src/ on their
/// objects, their fields wired as the inspector would, and the prefabs that the spawners copy.
/// </summary>
public static class Scenes
{
	static bool registered;

	/// <summary>Build order: 0 "Intro", 1 "main_scene", 2 "Main_menu".</summary>
	public static void Register ()
	{
		// A second call returns here, so no scene is added twice.
		if (registered)
			return;
		registered = true;
		Engine.AddScene ("Intro", Intro);
		Engine.AddScene ("main_scene", Game);
		Engine.AddScene ("Main_menu", Menu);
	}

	static GameObject Obj (string name, GameObject parent = null, string tag = "Untagged")
	{
		// Every object gets a tag, "Untagged" unless one is given; some scripts find their objects
		// by these tags.
		GameObject g = new GameObject (name) { tag = tag };
		if (parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	static Text Label (string name, GameObject parent, string text = "")
	{
		Text t = Obj (name, parent).AddComponent<Text> ();
		t.text = text;
		return t;
	}

	/// <summary>A text with the script that writes it.</summary>
	static T Labelled<T> (string name, GameObject parent) where T : Component, new()
	{
		// The script goes on the same object as the Text, so callers can set its tekstas field
		// with GetComponent<Text>.
		return Label (name, parent).gameObject.AddComponent<T> ();
	}

	static GameObject Hidden (string name, GameObject parent = null)
	{
		GameObject g = Obj (name, parent);
		// GameObject.Find skips inactive objects, so a press command cannot reach these until
		// something activates them.
		g.SetActive (false);
		return g;
	}

	static Collider Body (GameObject g, float radius, bool trigger)
	{
		Collider c = g.AddComponent<Collider> ();
		c.radius = radius;
		c.isTrigger = trigger;
		return c;
	}

	static SoundPlay Sounds ()
	{
		// The "Sounds" tag is how Disappear finds this SoundPlay with FindGameObjectWithTag.
		GameObject g = Obj ("Sounds", null, "Sounds");
		g.AddComponent<AudioSource> ();
		return g.AddComponent<SoundPlay> ();
	}

	/// <summary>Points on a circle round the centre, each facing it.</summary>
	static Transform Ring (string name, float radius, int count, float turn = 0f)
	{
		GameObject ring = Obj (name);
		for (int i = 0; i < count; i++) {
			// Children are named after the ring plus their index, e.g. MonsterPath0 to
			// MonsterPath3.
			GameObject p = Obj (name + i, ring);
			// Angles step evenly from turn: with 4 points and turn 0 they are 0, 90, 180 and 270
			// degrees, so point 1 of a radius 6 ring sits at x 6, z 0.
			float a = (turn + 360f * i / count) * Mathf.Deg2Rad;
			p.transform.position = new Vector3 (radius * (float)System.Math.Sin (a), 0f, radius * (float)System.Math.Cos (a));
			// The vector from the point to the origin is its forward direction, so every point
			// faces the centre.
			p.transform.rotation = Quaternion.LookRotation (Vector3.zero - p.transform.position);
		}
		return ring.transform;
	}

	static List<int> Ints (params int[] values) { return new List<int> (values); }
	static List<float> Floats (params float[] values) { return new List<float> (values); }

	static void Intro ()
	{
		GameObject canvas = Obj ("Canvas");
		GameObject video = Obj ("Video");
		video.AddComponent<AudioSource> ();
		video.AddComponent<Video> ().canvas = canvas;
		// The loading window under the canvas starts hidden and is handed to the Skip button's
		// LoadScene.
		GameObject load = Hidden ("LoadWindow", canvas);
		Label ("Loading", load, "Loading...");
		Obj ("Skip", canvas).AddComponent<LoadScene> ().LoadWind = load;
	}

	static void Menu ()
	{
		GameObject camera = Obj ("Main Camera", null, "MainCamera");
		camera.AddComponent<Camera> ();
		camera.transform.rotation = Quaternion.Euler (355f, 0f, 0f);
		// Added disabled, so Unity calls none of its Update until something enables it.
		camera.AddComponent<Rotate> ().enabled = false;

		// Services, kept across scenes: menu music, game music 1 and 2, ads, billing.
		GameObject chartboost = Obj ("Chartboost");
		for (int i = 0; i < 3; i++)
			chartboost.AddComponent<AudioSource> ();
		chartboost.AddComponent<Waterfall> ();
		// AdsTimer counts only while enabled, so starting it disabled leaves no timer running.
		chartboost.AddComponent<AdsTimer> ().enabled = false;
		chartboost.AddComponent<GoogleIABEventListener> ();
		chartboost.AddComponent<NoDestroyCB> ();
		Obj ("EventSystem").AddComponent<NoDestroyBatch> ();
		SoundPlay sounds = Sounds ();

		GameObject main = Obj ("Menu");
		main.AddComponent<Animator> ();
		Animator logo = Obj ("Logo").AddComponent<Animator> ();
		GameObject garage = Obj ("Garage");
		GameObject shop = Obj ("Shop");
		GameObject load = Hidden ("LoadWindow");
		Label ("Loading", load, "Loading...");

		PlayButton play = Obj ("Play", main).AddComponent<PlayButton> ();
		play.garage = garage;
		play.logo = logo;
		GameObject settings = Obj ("SettingsWindow");
		Obj ("Settings", main).AddComponent<Settings> ().Settings_window = settings;
		Obj ("Facebook", main).AddComponent<FacebookButton> ();
		Obj ("Twitter", main).AddComponent<Twitter> ();
		Obj ("Youtube", main).AddComponent<Youtube> ();
		Obj ("MoreGames", main).AddComponent<MoreGames> ();
		Obj ("Rate", main).AddComponent<RateGame> ();
		Obj ("Leaderboard", main).AddComponent<LoadLeaderboard> ();
		Obj ("Achievements", main).AddComponent<Achievements> ();

		MusicToggle music = Labelled<MusicToggle> ("MusicToggle", settings);
		music.tekstas = music.GetComponent<Text> ();
		SoundToggle sound = Labelled<SoundToggle> ("SoundToggle", settings);
		sound.tekstas = sound.GetComponent<Text> ();
		ControlToggle control = Labelled<ControlToggle> ("ControlToggle", settings);
		control.tekstas = control.GetComponent<Text> ();
		Obj ("SettingsClose", settings).AddComponent<ClosePopUp> ();

		PlayerPref pref = Obj ("PlayerPref").AddComponent<PlayerPref> ();
		pref.main = main;
		pref.logo = logo.gameObject;
		pref.garage = garage;

		// The garage: prices, level labels, coins, the car's upgrade parts, and its buttons.
		garage.AddComponent<Animator> ();
		UpdateAfterPurchase after = garage.AddComponent<UpdateAfterPurchase> ();
		GameObject prices = Obj ("Prices", garage);
		PricesLists lists = prices.AddComponent<PricesLists> ();
		// Five prices per part, one per level; the level labels show a level over the list's
		// Count, so each reads out of 5.
		lists.prices1 = Ints (100, 200, 400, 700, 1000);
		lists.prices2 = Ints (80, 160, 320, 560, 900);
		lists.prices3 = Ints (90, 180, 360, 630, 950);
		lists.prices4 = Ints (120, 240, 480, 840, 1200);
		lists.prices5 = Ints (100, 220, 440, 770, 1100);
		lists.repairFullPrice = Ints (35, 35, 35, 35, 35);
		lists.notEnoughColor = new Color (1f, 0.3f, 0.3f);
		// Price1 to Price5 are plain labels under Prices; UpdateAfterPurchase gets the Prices
		// object as buttonTexts below.
		for (int i = 1; i <= 5; i++)
			Label ("Price" + i, prices);
		lists.coin1 = Obj ("Coin1", prices);
		lists.coin2 = Obj ("Coin2", prices);
		lists.coin3 = Obj ("Coin3", prices);
		lists.coin4 = Obj ("Coin4", prices);
		lists.coin5 = Obj ("Coin5", prices);
		// Each level label shares the one PricesLists, so changing a list's length changes the
		// "/5" of its label.
		EngineTextUpdate engineText = Labelled<EngineTextUpdate> ("EngineLevel", garage);
		engineText.tekstas = engineText.GetComponent<Text> ();
		engineText.priceLists = lists;
		FuelTextUpdate fuelText = Labelled<FuelTextUpdate> ("FuelLevel", garage);
		fuelText.tekstas = fuelText.GetComponent<Text> ();
		fuelText.priceLists = lists;
		EconomyTextUpdate economyText = Labelled<EconomyTextUpdate> ("EconomyLevel", garage);
		economyText.tekstas = economyText.GetComponent<Text> ();
		economyText.priceLists = lists;
		StrengthTextUpdate strengthText = Labelled<StrengthTextUpdate> ("StrengthLevel", garage);
		strengthText.tekstas = strengthText.GetComponent<Text> ();
		strengthText.priceLists = lists;
		DurabilityTextUpdate durabilityText = Labelled<DurabilityTextUpdate> ("DurabilityLevel", garage);
		durabilityText.tekstas = durabilityText.GetComponent<Text> ();
		durabilityText.priceLists = lists;
		CoinsUpdate coinsUpdate = Labelled<CoinsUpdate> ("Coins", garage);
		coinsUpdate.tekstas = coinsUpdate.GetComponent<Text> ();
		GameObject car = Obj ("GarageCar", garage);
		UpdateAppearance appearance = car.AddComponent<UpdateAppearance> ();
		appearance.upgrade1 = Obj ("Exhaust", car);
		appearance.upgrade2 = Obj ("Turbo", car);
		appearance.upgrade3 = Obj ("Armour", car);
		appearance.upgrade4 = Obj ("Blade1", car);
		appearance.upgrade5 = Obj ("Blade2", car);
		appearance.upgrade6 = Obj ("Blade3", car);
		// UpdateAfterPurchase gets the Prices object, the lists, the coin label, the car's
		// appearance and the menu's SoundPlay; its two clips are empty AudioClips.
		after.buttonTexts = prices;
		after.priceLists = lists;
		after.coinsUpdate = coinsUpdate;
		after.appearance = appearance;
		after.soundPlay = sounds;
		after.repair = new AudioClip ();
		after.upgrade = new AudioClip ();
		BackButtonGarage back = Obj ("Back", garage).AddComponent<BackButtonGarage> ();
		back.garage = garage;
		back.logo = logo;
		GoShop goShop = Obj ("ShopButton", garage).AddComponent<GoShop> ();
		goShop.shop = shop;
		goShop.garage = garage;
		// Start is a script type here, not the Unity message; it gets the same hidden loading
		// window as the menu.
		Obj ("Start", garage).AddComponent<Start> ().LoadWind = load;

		shop.AddComponent<Animator> ();
		shop.AddComponent<BuyInApp> ();
		// The shop's back button and the garage's shop button both hold the same garage and shop
		// objects.
		BackShop backShop = Obj ("ShopBack", shop).AddComponent<BackShop> ();
		backShop.shop = shop;
		backShop.garage = garage;

		// Popups, kept across scenes: the news popup comes back on each visit to the menu.
		GameObject popUp = Obj ("PopUp");
		// InfoCross is a root object of its own, not a child of InfoPopUp.
		popUp.AddComponent<NoDestroy> ();
		Label ("PopUpText", popUp, "New monsters are coming!");
		Obj ("PopUpClose", popUp).AddComponent<ClosePopUp> ();
		GameObject info = Obj ("InfoPopUp");
		info.AddComponent<NoDestroyPopUp> ();
		Obj ("InfoClose", info).AddComponent<ClosePopUp> ();
		Obj ("InfoCross").AddComponent<NoDestroyPopUpCross> ();

		// Scenery: a monster runs a looped path, bushes sway.
		monster_run_menu monster = Obj ("MenuMonster").AddComponent<monster_run_menu> ();
		// The menu monster's path is a ring of 4 points at radius 6, passed as the ring's parent
		// object.
		monster.points = Ring ("MonsterPath", 6f, 4).gameObject;
		monster.speed = 3f;
		for (int i = 1; i <= 2; i++) {
			GameObject bush = Obj ("Bush" + i);
			bush.AddComponent<Animation> ().AddClip ("idle");
			bush.AddComponent<BushAnimation> ();
		}
		// Switched off last, after every garage field is set; while it is off, Find cannot reach
		// its buttons.
		garage.SetActive (false);
	}

	static void Game ()
	{
		// Tagged "GM"; each percentage list has five entries, one per upgrade level, while each
		// damaged value is a single number.
		GarageManager gm = Obj ("GM", null, "GM").AddComponent<GarageManager> ();
		gm.enginePercentage = Floats (0.1f, 0.2f, 0.3f, 0.4f, 0.5f);
		// fuelPercentage holds whole values from 70 to 110, where the other lists hold fractions.
		gm.fuelPercentage = Floats (70f, 80f, 90f, 100f, 110f);
		gm.economyPercentage = Floats (0.1f, 0.2f, 0.3f, 0.4f, 0.5f);
		gm.strengthPercentage = Floats (0.2f, 0.4f, 0.6f, 0.8f, 1f);
		gm.durabilityPercentage = Floats (0.1f, 0.2f, 0.3f, 0.4f, 0.5f);
		gm.damagedEnginePerc = 0.7f;
		gm.damagedFuelPerc = 0.7f;
		gm.damagedEconomyPerc = 0.3f;
		gm.damagedStrengthPerc = 0.7f;
		gm.damagedDurabilityPerc = 0.5f;
		SoundPlay sounds = Sounds ();
		Obj ("Floor").layer = LayerMask.NameToLayer ("Floor");
		Obj ("Music").AddComponent<MusicControl> ();

		// The interface: bars, warnings, damage flashes, pause, joystick, wave text, results window.
		GameObject canvas = Obj ("Canvas");
		// appear gets its endWindow only later, once the results window exists.
		appear appear = canvas.AddComponent<appear> ();
		GameObject scoreBar = Obj ("ScoreBar", canvas);
		GameObject cashBar = Obj ("CashBar", canvas);
		Text score = Label ("Score", scoreBar, "0");
		score.gameObject.AddComponent<ScoreManager> ().cashText = Label ("Cash", cashBar, "0");
		GameObject healthBar = Obj ("HealthBar", canvas);
		Slider health = Obj ("Health", healthBar).AddComponent<Slider> ();
		// Health starts at 100 and fuel at 60; PauseGame, PlayerHealth and PlayerFuel get these
		// same Slider objects.
		health.value = 100f;
		GameObject fuelBar = Obj ("FuelBar", canvas);
		Slider fuel = Obj ("Fuel", fuelBar).AddComponent<Slider> ();
		fuel.value = 60f;
		GameObject lowFuel = Hidden ("LowFuel", canvas);
		lowFuel.AddComponent<Text> ();
		// Both warnings start hidden, each with a Text for Low to blink, with blinkSpeed 0.5.
		Low lowFuelBlink = lowFuel.AddComponent<Low> ();
		lowFuelBlink.blinkSpeed = 0.5f;
		lowFuelBlink.textToBlink = "LOW FUEL";
		GameObject lowHealth = Hidden ("LowHealth", canvas);
		lowHealth.AddComponent<Text> ();
		Low lowHealthBlink = lowHealth.AddComponent<Low> ();
		lowHealthBlink.blinkSpeed = 0.5f;
		lowHealthBlink.textToBlink = "LOW HEALTH";
		Image damageLeft = Obj ("DamageLeft", canvas).AddComponent<Image> ();
		Image damageRight = Obj ("DamageRight", canvas).AddComponent<Image> ();
		damageLeft.color = damageRight.color = Color.clear;
		GameObject pauseButton = Obj ("Pause", canvas);
		PauseGame pause = pauseButton.AddComponent<PauseGame> ();
		pause.healthSlider = health;
		pause.fuelSlider = fuel;
		GameObject joystick = Obj ("JoystickPad", canvas);
		// The joystick's base and knob start hidden inside JoystickPad, which Joystick, PlayerFuel
		// and PlayerHealth all get.
		Hidden ("JoystickBase", joystick);
		Hidden ("JoystickKnob", joystick);
		Text waveText = Label ("WaveText", canvas, "Wave 1");
		// WaveTextFade starts with fade on and fadeSpeed 2; the label also gets the Animator that
		// WaveManager holds as anim1.
		waveText.gameObject.AddComponent<WaveTextFade> ().fadeSpeed = 2f;
		waveText.GetComponent<WaveTextFade> ().fade = true;
		Animator waveAnim = waveText.gameObject.AddComponent<Animator> ();
		GameObject load = Hidden ("LoadWindow", canvas);
		Label ("Loading", load, "Loading...");

		GameObject end = Hidden ("EndWindow", canvas);
		end.AddComponent<AudioSource> ();
		end.AddComponent<SoundPlay> ();
		Animator endAnim = end.AddComponent<Animator> ();
		endAnim.defaultState = "end_window";
		// Six animation events call calcScore with their step, at times 0.5 to 3.0: step 0 at 0.5,
		// step 5 at 3.0.
		for (int step = 0; step <= 5; step++)
			endAnim.AddEvent ("end_window", 0.5f + 0.5f * step, "calcScore", step);
		end_window results = end.AddComponent<end_window> ();
		results.text1 = Label ("Bonus1", end);
		results.text2 = Label ("Bonus2", end);
		results.text3 = Label ("Bonus3", end);
		results.text4 = Label ("Bonus4", end);
		results.text5 = Label ("Bonus5", end);
		results.score = Label ("EndScore", end);
		results.cash = Label ("EndCash", end);
		results.score2 = 15f;
		results.score3 = 20f;
		results.score4 = 25f;
		results.score5 = 30f;
		results.coins = new AudioClip ();
		results.loadImage = load;
		// Replay, BackToGarage and Share are children of the hidden end window; only BackToGarage
		// gets the loading window.
		Obj ("Replay", end).AddComponent<Play> ();
		Obj ("BackToGarage", end).AddComponent<BackToGarage> ().LoadWind = load;
		Obj ("Share", end).AddComponent<Share> ();
		appear.endWindow = end;

		// The car, with its two trigger children.
		GameObject car = Obj ("car", null, "Player");
		car.AddComponent<Rigidbody> ();
		Body (car, 1f, false);
		Animation anim = car.AddComponent<Animation> ();
		anim.AddClip ("idle");
		anim.AddClip ("run");
		// This first AudioSource is played at once and goes to fuelPitch and PauseGame as their
		// engine source; a second one follows.
		AudioSource engine = car.AddComponent<AudioSource> ();
		engine.Play ();
		car.AddComponent<AudioSource> ();
		car.AddComponent<SoundPlay> ();
		PlayerMovement movement = car.AddComponent<PlayerMovement> ();
		movement.soundplay = sounds;
		movement.startE = new AudioClip ();
		Joystick stick = car.AddComponent<Joystick> ();
		stick.player = car;
		stick.joystick = joystick;
		PlayerFuel playerFuel = car.AddComponent<PlayerFuel> ();
		// PlayerFuel's field is named healthSlider but gets the fuel slider.
		playerFuel.healthSlider = fuel;
		playerFuel.lowFuel = lowFuel;
		playerFuel.joystick = joystick;
		PlayerHealth playerHealth = car.AddComponent<PlayerHealth> ();
		playerHealth.healthSlider = health;
		playerHealth.fuelSlider = fuel;
		playerHealth.joystick = joystick;
		playerHealth.damageImageLeft = damageLeft;
		playerHealth.damageImageRight = damageRight;
		playerHealth.damageAudio = new AudioClip ();
		playerHealth.lowHealth = lowHealth;
		playerHealth.explosionStrength = 3f;
		playerHealth.explosionRadius = 8f;
		playerHealth.canvas = canvas;
		playerHealth.pauseBtn = pauseButton;
		playerHealth.cashBar = cashBar;
		playerHealth.healthBar = healthBar;
		playerHealth.fuelBar = fuelBar;
		playerHealth.scoreBar = scoreBar;
		playerHealth.lowFuel = lowFuel;
		playerHealth.boom = new AudioClip ();
		fuelPitch pitch = car.AddComponent<fuelPitch> ();
		pitch.fuel = engine;
		// fuelPitch is added disabled, so it gets no Update until enabled.
		pitch.enabled = false;
		pause.engine = engine;
		GameObject attackArea = Obj ("attackArea", car);
		// A trigger of radius 1.5 for PlayerAttack, a little wider than the car's solid radius of
		// 1.
		Body (attackArea, 1.5f, true);
		attackArea.AddComponent<PlayerAttack> ();
		Body (Obj ("HarmCollider", car), 1f, true);

		GameObject camera = Obj ("Main Camera", null, "MainCamera");
		camera.AddComponent<Camera> ();
		camera.transform.position = new Vector3 (0f, 20f, 0f);
		// Twenty units above the origin and pitched 90 degrees to look straight down; CameraFollow
		// gets the car.
		camera.transform.rotation = Quaternion.Euler (90f, 0f, 0f);
		camera.AddComponent<CameraFollow> ().target = car.transform;

		// Prefabs: the explosion effect, coin, fuel can, barrel, bullet and five monster types.
		GameObject effect = Engine.Prefab (Obj ("ExplosionEffect"));
		effect.AddComponent<ParticleSystem> ();
		effect.AddComponent<DestroyEffect> ().destroyAfter = 1f;
		playerHealth.effect = effect;
		// The coin prefab goes to every monster's EnemyHealth, whose Death copies it where the
		// monster died.
		GameObject coin = Engine.Prefab (Obj ("Coin"));
		Body (coin, 0.8f, true);
		coin.AddComponent<coinRotation> ().cn = new AudioClip ();
		Obj ("CoinSprite", coin).AddComponent<Renderer> ();
		GameObject can = Engine.Prefab (Obj ("FuelCan"));
		Body (can, 0.8f, true);
		// Disappear keeps its default fuelAmount of 30; only the refuel clip is set.
		can.AddComponent<Disappear> ().refuel = new AudioClip ();
		GameObject barrel = Engine.Prefab (Obj ("Barrel"));
		Body (barrel, 0.8f, true);
		Explosion explosion = barrel.AddComponent<Explosion> ();
		explosion.explosionStrength = 3f;
		explosion.explosionRadius = 6f;
		explosion.explosionDamage = 100;
		explosion.effect = effect;
		explosion.boom = new AudioClip ();
		GameObject bullet = Engine.Prefab (Obj ("Bullet"));
		Body (bullet, 0.3f, true);
		BulletHit hit = bullet.AddComponent<BulletHit> ();
		hit.bulletSpeed = 6f;
		hit.destroyTime = 10f;

		// Spawners: monsters by wave, fuel cans and barrels inside the arena, bullets from its edge.
		GameObject waves = Obj ("WaveManager", null, "WaveManager");
		WaveManager waveManager = waves.AddComponent<WaveManager> ();
		waveManager.percentage = Floats (1f, 1f, 1f, 1f, 1f);
		waveManager.numbers = Ints (0, 0, 0, 0, 0);
		waveManager.waveText = waveText;
		waveManager.numOfMonsters = 4;
		waveManager.monstersRange = 1;
		waveManager.wavesToAddAdditional = 1;
		waveManager.wavesToUnlockType = 2;
		waveManager.minRangeAdd = 1;
		waveManager.maxRangeAdd = 2;
		waveManager.daugiklis = 1;
		waveManager.maxMonstersOverall = 30;
		waveManager.anim1 = waveAnim;
		Transform monsterPoints = Ring ("MonsterPoints", 18f, 6);
		string[] colours = { "Green", "Blue", "Yellow", "Purple", "Red" };
		for (int type = 1; type <= 5; type++) {
			// Tags Monster1 to Monster5 match the tag checks in EnemyHealth.Death, which count
			// kills by type.
			GameObject monster = Engine.Prefab (Obj (colours [type - 1] + "Monster", null, "Monster" + type));
			monster.AddComponent<Rigidbody> ();
			Body (monster, 0.8f, false);
			NavMeshAgent agent = monster.AddComponent<NavMeshAgent> ();
			// Stats grow with type: speed 2.3 to 3.5, health 60 to 140, score 10 to 50, attack
			// damage 6 to 14, spawn time 2 to 4; type 3 gets speed 2.9, health 100 and damage 10.
			agent.speed = 2f + 0.3f * type;
			agent.stoppingDistance = 2.4f;
			EnemyHealth enemyHealth = monster.AddComponent<EnemyHealth> ();
			enemyHealth.startingHealth = 40 + 20 * type;
			enemyHealth.scoreValue = 10 * type;
			enemyHealth.coin = coin;
			monster.AddComponent<EnemyMovement> ();
			// The Animator sits on a Model child, which EnemyMovement finds with
			// GetComponentInChildren.
			Obj ("Model", monster).AddComponent<Animator> ();
			GameObject reach = Obj ("AttackRange", monster);
			Body (reach, 1.2f, true);
			reach.AddComponent<EnemyAttack> ().attackDamage = 4 + 2 * type;
			// Each type gets its own MonsterManager component on the WaveManager object, and all
			// of them share one ring of six points at radius 18.
			MonsterManager spawner = waves.AddComponent<MonsterManager> ();
			spawner.playerHealth = playerHealth;
			spawner.enemy = monster;
			spawner.spawnPoints = monsterPoints;
			spawner.spawnTime = 1.5f + 0.5f * type;
			spawner.monsterType = type;
			spawner.waveManager = waveManager;
		}
		// Five points at radius 8, turned 36 degrees and shared by the fuel can and barrel
		// spawners; the first is at about x 4.7, z 6.5.
		Transform itemPoints = Ring ("ItemPoints", 8f, 5, 36f);
		FuelManager fuelManager = Obj ("FuelManager").AddComponent<FuelManager> ();
		fuelManager.playerHealth = playerHealth;
		fuelManager.fuel = can;
		fuelManager.spawnPoints = itemPoints;
		fuelManager.spawnTime = 10f;
		BarrelManager barrels = Obj ("BarrelManager").AddComponent<BarrelManager> ();
		barrels.playerHealth = playerHealth;
		barrels.barrel = barrel;
		barrels.spawnPoints = itemPoints;
		barrels.spawnTime = 15f;
		// Bullets come from a second BarrelManager that has the bullet prefab as its barrel, using
		// 8 points at radius 19 offset by 22.5 degrees.
		BarrelManager guns = Obj ("BulletSpawner").AddComponent<BarrelManager> ();
		guns.playerHealth = playerHealth;
		guns.barrel = bullet;
		guns.spawnPoints = Ring ("BulletPoints", 19f, 8, 22.5f);
		guns.spawnTime = 4f;
		GameObject arena = Obj ("Arena");
		// The arena is a trigger of radius 21 with DestroyBullet, reaching past the bullet points
		// at radius 19.
		Body (arena, 21f, true);
		arena.AddComponent<DestroyBullet> ();
	}
}
