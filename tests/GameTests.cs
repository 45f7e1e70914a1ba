/*
 * Tests the game scenes end to end. Each test first opens TimeTrail or NightMode, which rebuilds
 * every object. It then steps frames, presses touch buttons or places prefab copies on the player.
 * Finally it checks statics, positions, animator flags, drawn GUI text and printed ad lines. The
 * properties and helpers below find objects by name, so they keep working across the scene reloads
 * some tests cause.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// The game scene: run, lanes, boost, traffic, the enemy, the overlays and the road.
public class GameTests {
	/// <summary>
	/// Each property looks its object up by name on every call, so after a restart it returns the
	/// rebuilt object, not the old one.
	/// </summary>
	static PlayerControl Player { get { return Find ("Player").GetComponent<PlayerControl> (); } }
	static SpawnScript Spawner { get { return Find ("Spawner").GetComponent<SpawnScript> (); } }
	static float X { get { return Find ("Player").transform.position.x; } }
	static Vector3 EnemyAt { get { return Find ("Enemy").transform.position; } }

	// Something reaches the player on the next frame.
	static GameObject Hit (GameObject prefab) {
		// The copy sits on the player with the prefab's rotation. On the next step the contact
		// pass, which runs before Update while time is not frozen, sees the pair begin to overlap.
		GameObject g = Object.Instantiate (prefab, Find ("Player").transform.position, prefab.transform.rotation);
		Run ("frames 1");
		return g;
	}

	/// <summary>
	/// The enemy is put on the player for one frame so their boxes begin to touch. It is then moved
	/// back to its rest point (2, 1, 28) so the pair stops touching and a later call counts as a
	/// new contact.
	/// </summary>
	static void EnemyTouch () {
		Find ("Enemy").transform.position = Find ("Player").transform.position;
		Run ("frames 1");
		Find ("Enemy").transform.position = new Vector3 (2, 1, 28);
		Run ("frames 1");
	}

	[Fact]
	public void ScoreRisesTenASecondAndABeatenBestIsSavedWithOneAnimation () {
		Open ("TimeTrail");
		// A saved best of 15, which the run passes during its second second.
		PlayerPrefs.SetInt ("scoring", 15);
		Run ("frames 60");
		// 60 frames at 1/60 s is one second, worth 10 points.
		Assert.Equal (10, PlayerControl.Scoring);
		Assert.True (Drawn ("10") && Drawn ("0"));
		Assert.Equal (15, PlayerPrefs.GetInt ("scoring"));
		Assert.False (Anim ("HighScore", "highscore"));
		// At 120 frames the score of 20 beats the saved 15, so it is saved and the animation
		// starts. After the flag is cleared by hand, the new best of 30 is saved without raising
		// it again.
		Run ("frames 60");
		Assert.Equal (20, PlayerPrefs.GetInt ("scoring"));
		Assert.True (Anim ("HighScore", "highscore"));
		Find ("HighScore").GetComponent<Animator> ().SetBool ("highscore", false);
		Run ("frames 60");
		Assert.Equal (30, PlayerPrefs.GetInt ("scoring"));
		Assert.False (Anim ("HighScore", "highscore"));
	}

	[Fact]
	public void TouchButtonsMoveTheCarLaneByLaneAndNotPastTheEdges () {
		Open ("TimeTrail");
		// The car starts at x 3, and one press moves it about 4, to the next lane, within 20
		// frames.
		Assert.Equal (3, X);
		Run ("press right", "frames 20");
		Assert.InRange (X, 6, 7);
		// Of these two presses only one moves the car, so the right edge holds it near x 11.
		Run ("press right", "frames 20", "press right", "frames 20");
		Assert.InRange (X, 10, 11);
		Run ("press left", "frames 20", "press left", "frames 20");
		Assert.InRange (X, 1, 2);
		// Likewise the left edge holds it between -3 and -2.
		Run ("press left", "frames 20", "press left", "frames 20");
		Assert.InRange (X, -3, -2);
	}

	[Fact]
	public void BoostDrainsTheBarDoublesSpeedsBlursAndBringsTheEnemyCloser () {
		Open ("TimeTrail");
		PlayerControl pc = Player;
		Hit (Spawner.powerup);
		// One powerup puts 0.3 on the bar.
		Assert.Equal (0.3f, pc.boostTimer, 4);
		Assert.True (Anim ("PowerUpAnim2", "powerup"));
		Assert.True (Find ("PowerupIndicator1").activeSelf);
		Assert.Empty (All ("Powerup(Clone)"));
		Run ("press boost");
		// "press boost" runs one frame, draining 1/240: that is 0.25 a second at 60 frames a
		// second, so a bar of 0.3 lasts 72 frames.
		Assert.Equal (0.3f - 1 / 240f, pc.boostTimer, 4);
		Assert.True (Find ("Main Camera").GetComponent<MotionBlur> ().enabled);
		// While boosting, coming traffic runs at -4 instead of -2, and going traffic at 1.6, twice
		// its usual 0.8.
		Assert.Equal (-4, CarComingScript.objectSpeed);
		Assert.Equal (1.6f, carGoingScript.objectSpeed);
		Assert.Equal (10, footpath.speed);
		Assert.True (EnemyAt.z < 28);
		Run ("frames 10");
		Assert.Single (All ("BoostParticles(Clone)"));
		Run ("release boost");
		Assert.False (Find ("Main Camera").GetComponent<MotionBlur> ().enabled);
		Assert.Equal (-2, CarComingScript.objectSpeed);
		float z = EnemyAt.z;
		Run ("call Player hello", "frames 70");
		Assert.False (PlayerControl.boostCheck);
		Assert.True (pc.boostTimer <= 0);
		Assert.Equal (-2, CarComingScript.objectSpeed);
		Assert.True (EnemyAt.z < z);
	}

	[Fact]
	public void BoostBarStepsByThreeTenthsUpTo1Point2WithItsIndicatorAndAnimations () {
		Open ("TimeTrail");
		PlayerControl pc = Player;
		// Each powerup adds 0.3 until the bar reaches 1.2, so the fifth one adds nothing.
		float[] bar = { 0.3f, 0.6f, 0.9f, 1.2f, 1.2f };
		for (int i = 0; i < bar.Length; i++) {
			Hit (Spawner.powerup);
			Assert.Equal (bar [i], pc.boostTimer, 4);
		}
		Assert.True (Anim ("PowerUpAnim1", "powerup") && Anim ("GoGoGo", "powerup"));
		Assert.True (Find ("PowerupIndicator3").activeSelf);
		// Find returns only active objects, so the first indicator, now switched off, is read
		// through All.
		Assert.False (All ("PowerupIndicator1") [0].activeSelf);
	}

	[Fact]
	public void CoinsCountAndTwoTrafficHitsEndTheRunInTheLevelFailedOverlay () {
		Open ("TimeTrail");
		int saved = PlayerPrefs.GetInt ("coins");
		Hit (Spawner.coins);
		// A coin adds one to the run's count and one to the saved total at once.
		Assert.Equal (1, PlayerControl.coins);
		Assert.Equal (saved + 1, PlayerPrefs.GetInt ("coins"));
		Assert.Empty (All ("Coin(Clone)"));
		GameObject car = Hit (Spawner.CarComing [0]);
		// A coming car takes 0.6 of the player's health, from 1 to 0.4, slows going traffic to 0.3
		// and is itself pushed along +z.
		Assert.Equal (0.4f, PlayerControl.playerhealth, 4);
		Assert.Equal (0.3f, carGoingScript.objectSpeed, 4);
		Assert.True (car.GetComponent<Rigidbody> ().velocity.z > 0);
		Run ("frames 20");
		Assert.InRange (X, -3, -2);
		Hit (Spawner.CarComing [0]);
		Assert.True (PlayerControl.playerhealth <= 0);
		Assert.False (Find ("Bus") != null);
		Assert.Single (All ("Explosion(Clone)"));
		// The second hit leaves health at or below 0 and slows time to 0.7. 90 frames later time
		// is frozen and the failure overlay shows the one coin.
		Assert.Equal (0.7f, Time.timeScale, 4);
		Run ("frames 90");
		Assert.Equal (0, Time.timeScale);
		Assert.True (levelFailed.isComplete && Drawn ("1"));
	}

	[Fact]
	public void GoingCarsEmptyTheBarWithoutBoostAndAreDestroyedWithIt () {
		Open ("TimeTrail");
		PlayerControl pc = Player;
		pc.boostTimer = 0.5f;
		GameObject car = Hit (Spawner.CarGoing [1]);
		// Without boost, a going car empties the bar and takes no health.
		Assert.Equal (0, pc.boostTimer);
		Assert.True (car.GetComponent<Animator> ().GetBool ("dead"));
		Assert.Equal (1, PlayerControl.playerhealth);
		pc.boostTimer = 0.5f;
		// With boost held, both kinds of car are destroyed on contact, and each leaves one
		// explosion and one smoke copy.
		Run ("press boost");
		Hit (Spawner.CarComing [0]);
		Hit (Spawner.CarGoing [0]);
		Assert.Empty (All ("CarComing(Clone)"));
		Assert.Empty (All ("CarGoing(Clone)"));
		Assert.Equal (2, All ("Explosion(Clone)").Length);
		Assert.Equal (2, All ("Smoke(Clone)").Length);
		Assert.Equal (1, PlayerControl.playerhealth);
	}

	[Fact]
	public void AfterATrafficHitSpeedsComeBackInTenOneSecondSteps () {
		Open ("TimeTrail");
		GameObject car = Spawner.CarComing [0];
		// With the spawner off no new traffic arrives, so only the hit changes the speeds.
		Find ("Spawner").SetActive (false);
		Hit (car);
		Run ("frames 30");
		Assert.Equal (0.3f, carGoingScript.objectSpeed, 4);
		Assert.Equal (4.5f, SpawnScript.carGoingDelay, 4);
		Run ("frames 60");
		// Each second of recovery adds 0.05: from 0.3 to 0.35 after one step, and ten steps bring
		// it back to 0.8 about 10.5 seconds after the hit.
		Assert.Equal (0.35f, carGoingScript.objectSpeed, 4);
		Assert.Equal (-1.1f, officeBuildingScript.objectSpeed, 4);
		Run ("frames 480");
		Assert.True (Player.collided);
		Run ("frames 62");
		Assert.False (Player.collided);
		Assert.Equal (0.8f, carGoingScript.objectSpeed, 4);
		// The going-car delay returns from 4.5 to 3 at the same point.
		Assert.Equal (3, SpawnScript.carGoingDelay, 4);
	}

	[Fact]
	public void CatchingTheEnemyTwiceWinsTheLevelAndAfterTheBonusTheNextLevelComes () {
		Open ("TimeTrail");
		int saved = PlayerPrefs.GetInt ("coins");
		// Four powerups fill the bar to 1.2.
		for (int i = 0; i < 4; i++) {
			Hit (Spawner.powerup);
		}
		Run ("press boost");
		// Each catch halves the enemy's health. After the first, the enemy falls behind z -6, and
		// a lane change and back meets it again.
		Until (() => AICarScript.health == 0.5f, 300);
		Assert.True (Anim ("OnceMore", "powerup"));
		Until (() => EnemyAt.z < -6, 60);
		Run ("press right", "frames 20", "press left");
		Until (() => AICarScript.health == 0, 40);
		Assert.True (Find ("Enemy").GetComponent<Animator> ().GetBool ("dead"));
		Assert.InRange (Find ("Enemy").GetComponent<Animator> ().GetInteger ("number"), 1, 3);
		// On the win, time slows to 0.3, and a coming car placed then is gone within two frames.
		Assert.Equal (0.3f, Time.timeScale, 4);
		Object.Instantiate (Spawner.CarComing [0]);
		Run ("frames 2");
		Assert.Empty (All ("CarComing(Clone)"));
		Until (() => levelComplete.isComplete, 220);
		Run ("frames 1");
		Assert.Equal (0, Time.timeScale);
		// The bonus leaves 100 to 103 coins, and the saved total grows by exactly the run's count.
		Assert.InRange (PlayerControl.coins, 100, 103);
		Assert.Equal (saved + PlayerControl.coins, PlayerPrefs.GetInt ("coins"));
		Assert.Null (Find ("Level1"));
		Click (Player.pauseResume);
		Assert.Equal (1, Time.timeScale);
		// Objects present now are excluded below, so only what spawns after resuming is checked.
		GameObject[] before = GameObject.scene.ToArray ();
		Until (() => All ("Powerup(Clone)").Except (before).Any (), 360);
		Run ("frames 200");
		// For 200 frames after the first new powerup, no new car or coin appears.
		Assert.Empty (GameObject.scene.Except (before).Where (g => g.tag.StartsWith ("car") || g.tag == "coins"));
		Until (() => Find ("Level2") != null, 300);
		Assert.Equal (1, AICarScript.health);
		Find ("Spawner").SetActive (false);
		Until (() => !Player.somecheck, 900);
		// Once somecheck clears, the enemy is back at its rest z of 28, the same point EnemyTouch
		// uses.
		Assert.Equal (28, EnemyAt.z);
	}

	[Fact]
	public void PauseMenuFreezesShowsOneInterstitialAndResumesRestartsOrLeaves () {
		Open ("TimeTrail");
		PlayerControl pc = Player;
		// 30 frames is half a second, so the pause menu shows a score of 5 and no coins.
		Run ("frames 30", "press pause", "frames 5");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, Ads ("Heyzap interstitial"));
		Assert.True (Drawn ("5") && Drawn ("0"));
		// An interstitial fetched while paused is not shown then; pausing again after unpausing
		// shows it, making two.
		Heyzap.HZInterstitialAd.Fetch ();
		Run ("frames 5", "press pause", "frames 1");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, Ads ("Heyzap interstitial"));
		Run ("press pause");
		Assert.Equal (2, Ads ("Heyzap interstitial"));
		Click (pc.pauseResume);
		Assert.Equal (1, Time.timeScale);
		// Resuming leaves a new interstitial ready for the next pause.
		Assert.True (Heyzap.HZInterstitialAd.IsAvailable ());
		Run ("press pause");
		Click (pc.pauseRestart);
		Run ("frames 1");
		// Restart rebuilt the scene, so Player finds a new PlayerControl and the score is back to
		// 0.
		Assert.NotSame (pc, Player);
		Assert.Equal (0, PlayerControl.Scoring);
		Run ("press pause");
		Click (Player.pauseMainMenu);
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
	}

	/// <summary>
	/// Two touches take the enemy's health from 1 to 0.5 to 0, and then the complete overlay is
	/// awaited.
	/// </summary>
	static levelComplete Win () {
		EnemyTouch ();
		EnemyTouch ();
		Until (() => levelComplete.isComplete, 220);
		Run ("frames 1");
		return Find ("LevelComplete").GetComponent<levelComplete> ();
	}

	[Fact]
	public void LevelCompleteOverlayShowsOneVideoAndHomeNextAndRestartWork () {
		Open ("NightMode");
		levelComplete overlay = Win ();
		Run ("frames 10");
		Assert.Equal (0, Time.timeScale);
		// Each win shows one Unity Ads video and 100 coins on the overlay.
		Assert.Equal (1, Ads ("Unity Ads video"));
		Assert.True (Drawn ("100"));
		Click (overlay.pauseNext);
		Assert.Equal (1, Time.timeScale);
		Assert.False (levelComplete.isComplete);
		// Next resumes at time scale 1 with the spawner's levelComplete flag set; 660 frames,
		// eleven seconds, pass before the second win.
		Assert.True (SpawnScript.levelComplete);
		Run ("frames 660");
		overlay = Win ();
		Assert.Equal (2, Ads ("Unity Ads video"));
		Click (overlay.pauseHome);
		Assert.Equal (1, Time.timeScale);
		Run ("frames 60");
		overlay = Win ();
		Click (overlay.pauseRestart);
		// Restart reloads build index 4, NightMode, and the new scene resets coins, time scale and
		// both flags.
		Assert.Equal (4, Application.loadedLevel);
		Run ("frames 1");
		Assert.Equal (0, PlayerControl.coins);
		Assert.Equal (1, Time.timeScale);
		Assert.False (SpawnScript.levelComplete || levelComplete.isComplete);
	}

	[Fact]
	public void LevelFailedOverlayRestartsOrGoesHome () {
		Open ("TimeTrail");
		// Before any failure, no buttons are drawn.
		Assert.DoesNotContain (GUI.drawn, d => d.kind == "button");
		// This component belongs to the first scene, but its rects still hit the right spot after
		// the restart, because every build lays the overlay out with the same rects.
		levelFailed overlay = Find ("LevelFailed").GetComponent<levelFailed> ();
		Hit (Spawner.CarComing [0]);
		Hit (Spawner.CarComing [0]);
		Until (() => levelFailed.isComplete, 100);
		Run ("frames 1");
		Assert.Equal (0, Time.timeScale);
		Click (overlay.pauseRestart);
		Assert.Equal (3, Application.loadedLevel);
		Run ("frames 1");
		Assert.Equal (1, PlayerControl.playerhealth);
		Assert.Equal (1, Time.timeScale);
		Assert.False (levelFailed.isComplete);
		// Sending "dead" directly, with no traffic, is enough for the home button to take the game
		// to scene 0.
		Find ("Player").SendMessage ("dead");
		Run ("frames 1");
		Click (overlay.pauseHome);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void TheRoadKeepsComingWithCoinsPowerupsTrafficAndBuildings () {
		Open ("TimeTrail");
		var first = new System.Collections.Generic.Dictionary<string, int> ();
		var buildings = new System.Collections.Generic.HashSet<GameObject> ();
		// 480 frames is eight seconds. Each name is recorded with the first frame it appears, and
		// cars are keyed by x as well, so the two lanes count apart.
		for (int frame = 1; frame <= 480; frame++) {
			foreach (GameObject g in GameObject.scene) {
				first.TryAdd (g.name + (g.tag.StartsWith ("car") ? " " + g.transform.position.x : ""), frame);
				if (g.name == "Building1(Clone)") {
					buildings.Add (g);
				}
			}
			// Just after the first second, two coins are on the road, one on each side of the
			// car's starting x of 3.
			if (frame == 62) {
				float[] coins = All ("Coin(Clone)").Select (c => c.transform.position.x).OrderBy (x => x).ToArray ();
				Assert.True (coins.Length == 2 && coins [0] < 3 && coins [1] > 3);
			}
			Run ("frames 1");
		}
		// The first powerup and the first coming car at x -2 appear about five seconds in, and the
		// coming car at x 2 and the first going car about seven.
		Assert.InRange (first ["Powerup(Clone)"], 299, 302);
		Assert.InRange (first ["CarComing(Clone) -2"], 299, 302);
		Assert.InRange (first ["CarComing(Clone) 2"], 419, 422);
		Assert.InRange (first.Where (k => k.Key.StartsWith ("CarGoing")).Min (k => k.Value), 419, 422);
		Assert.True (buildings.Count >= 4);
		// No car lingers behind z -12.
		Assert.Empty (GameObject.scene.Where (g => g.tag.StartsWith ("car") && g.transform.position.z < -12));
	}

	[Fact]
	public void RoadTexturesScrollAndObjectsMoveBySpeedTimesScaledTime () {
		Open ("TimeTrail");
		SpawnScript spawner = Spawner;
		Find ("Spawner").SetActive (false);
		GameObject powerup = Object.Instantiate (spawner.powerup, new Vector3 (2, 1, 100), Quaternion.identity);
		GameObject building = Object.Instantiate (spawner.sea, new Vector3 (20, 0, 100), spawner.sea.transform.rotation);
		string[] road = { "Footpath", "Road", "Road2" };
		float[] speed = { 5, 2, -2 }, offset = road.Select (r => Find (r).GetComponent<Renderer> ().material.mainTextureOffset.y).ToArray ();
		float z = Find ("Obstacle").transform.position.z;
		// Half time scale for 60 frames is 0.5 scaled seconds, so textures scrolling 5, 2 and -2 a
		// second move 2.5, 1 and -1.
		Time.timeScale = 0.5f;
		Run ("frames 60");
		for (int i = 0; i < 3; i++) {
			Assert.Equal (speed [i] * 0.5f, Find (road [i]).GetComponent<Renderer> ().material.mainTextureOffset.y - offset [i], 3);
		}
		// The obstacle and the powerup move 0.9 per sixtieth of a scaled second: 0.9 × 60 × 0.5 =
		// 27, written 0.9 × 30. The sea piece moves 2 per sixtieth, 60 in all.
		Assert.Equal (z - 0.9f * 30, Find ("Obstacle").transform.position.z, 2);
		Assert.Equal (100 - 0.9f * 30, powerup.transform.position.z, 2);
		Assert.Equal (100 - 2 * 30, building.transform.position.z, 2);
	}

	[Fact]
	public void BuildingSetsCycleThroughTheirKindsAndEachSetBringsTheNext () {
		Open ("TimeTrail");
		// Zeroing envTimer brings the next building set at once. Sets go Building1F and
		// Building2F, then Bridge and Sea, then Building1 again.
		Find ("Spawner").GetComponent<SpawnScript> ().envTimer = 0;
		Until (() => All ("Building1F(Clone)").Length == 1 && All ("Building2F(Clone)").Length == 1, 200);
		Find ("Spawner").GetComponent<SpawnScript> ().envTimer = 0;
		Until (() => All ("Bridge(Clone)").Length == 1 && All ("Sea(Clone)").Length == 1, 200);
		GameObject sea = All ("Sea(Clone)") [0];
		float z = sea.transform.position.z;
		Run ("frames 1");
		// At full time scale the sea piece moves 2 per frame.
		Assert.Equal (z - 2, sea.transform.position.z, 3);
		Find ("Spawner").GetComponent<SpawnScript> ().envTimer = 0;
		Until (() => All ("Building1(Clone)").Length == 1, 200);
	}

	[Fact]
	public void GoingCarsMoveByTheirSpeedAndGoPastTheCameraOrWhenTheEnemyDies () {
		Open ("TimeTrail");
		GameObject car = Object.Instantiate (Spawner.CarGoing [0], new Vector3 (10, 1, -8), Spawner.CarGoing [0].transform.rotation);
		Run ("frames 1");
		// At 0.8 per frame the car goes from -8 to -8.8. Two more frames give -9.6 and -10.4, and
		// the third frame's check destroys it, since the check comes before the move.
		Assert.Equal (-8.8f, car.transform.position.z, 3);
		Run ("frames 3");
		Assert.Empty (All ("CarGoing(Clone)"));
		Object.Instantiate (Spawner.CarGoing [0], new Vector3 (10, 1, 50), Spawner.CarGoing [0].transform.rotation);
		// With enemydead set, any going car is removed on the next frame wherever it is.
		PlayerControl.enemydead = true;
		Run ("frames 1");
		Assert.Empty (All ("CarGoing(Clone)"));
	}
}
