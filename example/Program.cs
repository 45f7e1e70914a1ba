// The start: a console host that does the engine's part. It builds each scene's objects in code,
// as a scene file would (plain placeholder objects for art, sounds and effects), runs frames with
// the stand-in's frame step and takes typed commands.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	// The build order.
	public static readonly string[] scenes = { "Menu", "Loading", "LevelSelection", "TimeTrail", "NightMode", "AdTest" };
	// The overlays' 1280x800 layout: the panel, coins, score and three buttons.
	static readonly Rect panel = new Rect (340, 150, 600, 500), coinsBox = new Rect (440, 250, 400, 60), scoreBox = new Rect (440, 330, 400, 60);
	static readonly Rect button1 = new Rect (390, 450, 150, 150), button2 = new Rect (565, 450, 150, 150), button3 = new Rect (740, 450, 150, 150);

	/// <summary>
	/// Opens the scene named or numbered by the first argument, or scene 0 when there is none, and
	/// prints the state. It then runs one command per input line until Application.Quit is called
	/// or input ends, printing the state after each command that succeeds.
	/// </summary>
	public static void Main (string[] args) {
		Open (args.Length > 0 ? args [0] : "0");
		Show ();
		string line;
		while (!Application.quit && (line = Console.ReadLine ()) != null) {
			try {
				Run (line);
				Show ();
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				// A bad number makes int.Parse or float.Parse throw FormatException, and a missing
				// word indexes past the split array. An empty line leaves the array empty, so w[0]
				// throws. Each case prints this usage line instead of ending the loop.
				Console.WriteLine ("commands: frames N, press NAME, release NAME, back, click X Y, call OBJECT METHOD, load NAME|N");
			}
		}
		if (Application.quit) {
			Console.WriteLine ("application quit");
		}
	}

	public static void Open (string scene) {
		// Both are set on every open, so Application.LoadLevel(string) can find names in
		// Frame.scenes, and every load, including one a script asks for, rebuilds its objects
		// through Build.
		Frame.scenes = scenes;
		Frame.build = Build;
		int index;
		// A number is used as the build index as it stands, and any other word is looked up in
		// scenes, so "TimeTrail" and "3" open the same scene.
		Frame.Load (int.TryParse (scene, out index) ? index : Array.IndexOf (scenes, scene));
	}

	public static void Run (string line) {
		// Repeated spaces are dropped, so "frames   5" is read as "frames 5".
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w [0]) {
		case "frames":
			// Each step is a full frame. The count stops early once a script quits, and this case
			// returns so no extra step follows.
			for (int i = int.Parse (w [1]); i > 0 && !Application.quit; i--) {
				Frame.Step ();
			}
			return;
		// Input commands fall through to the single Frame.Step below, which clears Input.down,
		// Input.up and GUI.tap at its end, so a "press right" is seen by exactly one frame's
		// scripts. "back" queues the Escape key the same way.
		case "press": Input.down.Add (w [1]); break;
		case "release": Input.up.Add (w [1]); break;
		case "back": Input.down.Add (KeyCode.Escape); break;
		// Click coordinates are screen pixels in the 1280x800 space, and GUI.Button maps them back
		// through GUI.matrix.
		case "click": GUI.tap = new Vector2 (float.Parse (w [1]), float.Parse (w [2])); break;
		// Sends the message at once, outside a frame, and steps nothing. A name that Find does not
		// return, because the object is absent or inactive, gives the usage line.
		case "call": (GameObject.Find (w [1]) ?? throw new FormatException ()).SendMessage (w [2]); return;
		case "load": Open (w [1]); return;
		default: throw new FormatException ();
		}
		Frame.Step ();
	}

	/// <summary>
	/// Prints the scene, frame count and time scale, and whether the exit prompt is active. When a
	/// Player exists it adds the game's statics and the nearby pickups and cars. Last come the
	/// boxes and buttons that the last frame's OnGUI drew.
	/// </summary>
	static void Show () {
		Console.WriteLine ("scene {0} {1}, frame {2}, time scale {3:0.##}", Application.loadedLevel, scenes [Application.loadedLevel], Frame.count, Time.timeScale);
		if (GameObject.Find ("ExitPrompt") != null) {
			Console.WriteLine ("exit prompt open");
		}
		GameObject player = GameObject.Find ("Player");
		if (player != null) {
			Vector3 p = player.transform.position;
			Console.WriteLine ("score {0}, coins {1}, car x {2:0.##}, health {3:0.##}, enemy health {4:0.##} at z {5:0.##}, boost bar {6:0.##}",
				PlayerControl.Scoring, PlayerControl.coins, p.x, PlayerControl.playerhealth, AICarScript.health,
				GameObject.Find ("Enemy").transform.position.z, player.GetComponent<PlayerControl> ().boostTimer);
			foreach (GameObject g in GameObject.scene) {
				bool pickup = g.name == "Powerup(Clone)" || g.name == "Coin(Clone)";
				// The car tags set in Game ("carcome", "cargo", "cargo2") all start with "car".
				// Only things within 40 units of the player along z are listed, and prefabs never
				// appear, since they are not in GameObject.scene.
				if ((pickup || g.tag.StartsWith ("car")) && Math.Abs (g.transform.position.z - p.z) < 40) {
					Console.WriteLine ("  {0} at {1}", pickup ? g.name : "car " + g.tag, g.transform.position);
				}
			}
		}
		foreach (var d in GUI.drawn) {
			Console.WriteLine ("  {0} {1} {2}", d.kind, d.rect, d.text);
		}
	}

	/// <summary>
	/// With prefab set, the object stays out of GameObject.scene, so it takes part in no frame
	/// until a copy is instantiated.
	/// </summary>
	static GameObject Obj (string name, float x = 0, float y = 0, float z = 0, bool prefab = false) {
		GameObject g = new GameObject (name, prefab);
		g.transform.position = new Vector3 (x, y, z);
		return g;
	}

	/// <summary>
	/// A fresh scene object that carries only a T besides its Transform, for parts a script reaches
	/// through a field.
	/// </summary>
	static T Add<T> (string name) where T : Component, new () {
		return Obj (name).AddComponent<T> ();
	}

	// As the engine's serializer does, every GUIStyle field holds a style.
	static T Styled<T> (T script) {
		// GetFields() with no flags sees only the public fields of the type passed in. The same
		// script is returned, so Styled can wrap Add in one expression.
		foreach (FieldInfo f in typeof (T).GetFields ()) {
			if (f.FieldType == typeof (GUIStyle)) {
				f.SetValue (script, new GUIStyle ());
			}
		}
		return script;
	}

	/// <summary>
	/// The height is fixed at 2, with width along x and depth along z. The player (2 by 6) and a
	/// car (2 by 4) overlap when their centres are less than 2 apart in x and 5 in z.
	/// </summary>
	static void Box (GameObject g, float width, float depth, bool trigger = false) {
		Collider c = g.AddComponent<Collider> ();
		c.size = new Vector3 (width, 2, depth);
		c.isTrigger = trigger;
	}

	/// <summary>
	/// One object per lane: i = 0..3 gives x = -2, 2, 6 and 10, named name0 to name3, all at height
	/// 1 and the given z.
	/// </summary>
	static GameObject[] Row (string name, float z, bool active) {
		GameObject[] row = new GameObject [4];
		for (int i = 0; i < 4; i++) {
			row [i] = Obj (name + i, -2 + 4 * i, 1, z);
			row [i].SetActive (active);
		}
		return row;
	}

	// Pieces on the right are turned 180 degrees about y.
	static GameObject Building (string name, bool left) {
		GameObject g = Obj (name, prefab: true);
		officeBuildingScript s = g.AddComponent<officeBuildingScript> ();
		// The two flags are always opposite, so each piece carries exactly one of them.
		s.leftCheck = left;
		s.building2Check = !left;
		g.transform.rotation = left ? Quaternion.identity : new Quaternion (0, 1, 0, 0);
		return g;
	}

	/// <summary>
	/// Going cars are turned 180 degrees about y, so a Translate along their local +z moves them
	/// toward -z and the camera. Coming cars get a Rigidbody, so a hit can give them a velocity
	/// that Contacts then applies.
	/// </summary>
	static GameObject Car (string name, string tag, bool going) {
		GameObject g = Obj (name, prefab: true);
		g.tag = tag;
		g.AddComponent<Animator> ();
		Box (g, 2, 4);
		if (going) {
			g.AddComponent<carGoingScript> ();
			g.transform.rotation = new Quaternion (0, 1, 0, 0);
		} else {
			g.AddComponent<CarComingScript> ();
			g.AddComponent<Rigidbody> ();
		}
		return g;
	}

	/// <summary>
	/// The trigger flag decides the message a touch sends: the trigger powerup sends
	/// OnTriggerEnter, and the solid coin sends OnCollisionEnter.
	/// </summary>
	static GameObject Pickup (string name, string tag, bool trigger) {
		GameObject g = Obj (name, prefab: true);
		g.tag = tag;
		g.AddComponent<PowerupScript> ().powerUpCheck = true;
		Box (g, 1, 1, trigger);
		return g;
	}

	/// <summary>
	/// Indices follow scenes: 0 Menu, 1 Loading, 2 LevelSelection, 5 AdTest. Index 3 TimeTrail, 4
	/// NightMode and any other index fall to the default and get the same game scene.
	/// </summary>
	static void Build (int index) {
		switch (index) {
		case 0:
			exit menu = Obj ("Exit").AddComponent<exit> ();
			menu.exit21 = Obj ("ExitPrompt");
			// Starting inactive keeps GameObject.Find from returning the prompt, so Show reports
			// it only once something activates it.
			menu.exit21.SetActive (false);
			break;
		case 1:
			Add<laodingscreen> ("Loading");
			break;
		case 2:
			// The selection screen uses the same 1280x800 rects as the in-game overlays.
			levelselctionreal selection = Styled (Add<levelselctionreal> ("LevelSelection"));
			selection.pauseMenu = panel;
			selection.coins = coinsBox;
			selection.scores = scoreBox;
			selection.NightMode = button1;
			selection.dayMode = button2;
			selection.back = button3;
			break;
		case 5:
			GameObject test = Obj ("AdTest");
			test.AddComponent<testheyzap> ();
			test.AddComponent<suite> ();
			break;
		default:
			Game ();
			break;
		}
	}

	// TimeTrail and NightMode.
	static void Game () {
		// Each Renderer goes on before its scroll script, whose Update fetches it with
		// GetComponent<Renderer>() every frame.
		Obj ("Footpath").AddComponent<Renderer> ().gameObject.AddComponent<footpath> ();
		Obj ("Road").AddComponent<Renderer> ().gameObject.AddComponent<GroundMovingScript> ();
		Obj ("Road2").AddComponent<Renderer> ().gameObject.AddComponent<GroundMoving2> ();
		Obj ("Obstacle", 14, 1, 100).AddComponent<ObstacleScript> ();

		GameObject player = Obj ("Player");
		player.AddComponent<Animator> ();
		Box (player, 2, 6);
		PlayerControl pc = Styled (player.AddComponent<PlayerControl> ());
		pc.siren = Add<AudioSource> ("Siren");
		pc.siren2 = Add<AudioSource> ("Siren2");
		pc.collisionSound = Add<AudioSource> ("CollisionSound");
		pc.coinsSound = Add<AudioSource> ("CoinsSound");
		pc.playerHealth = Add<Image> ("PlayerHealth");
		pc.enemyHealth = Add<Image> ("EnemyHealth");
		pc.boostGUIrenderer = Add<Image> ("BoostBar");
		pc.mainCamera = Obj ("Main Camera", 3, 5, -14);
		// Blur starts off; the tests expect boosting to switch it on and releasing to switch it
		// off.
		pc.mainCamera.AddComponent<MotionBlur> ().enabled = false;
		pc.Bus = Add<Animator> ("Bus").gameObject;
		pc.Rot = Obj ("Rot", 3, 1, -6);
		pc.PowerUpAnim1 = Add<Animator> ("PowerUpAnim1").gameObject;
		pc.PowerUpAnim2 = Add<Animator> ("PowerUpAnim2").gameObject;
		pc.gogogo = Add<Animator> ("GoGoGo").gameObject;
		pc.boom = Add<Animator> ("Boom").gameObject;
		pc.highscore = Add<Animator> ("HighScore").gameObject;
		pc.coins100 = Add<Animator> ("Coins100").gameObject;
		pc.OnceMore = Add<Animator> ("OnceMore").gameObject;
		// These three are prefabs, outside the scene, so only their copies run.
		pc.boostsystem = Obj ("BoostParticles", prefab: true);
		pc.explosionBoost = Obj ("Explosion", prefab: true);
		pc.collisionSmokeOnBoost = Obj ("Smoke", prefab: true);
		// Four inactive indicators at z -6, one per lane x.
		pc.arrayPowerup = Row ("PowerupIndicator", -6, false);
		// Only Level1 starts active.
		pc.levels = new [] { Obj ("Level1"), Obj ("Level2"), Obj ("Level3") };
		pc.levels [1].SetActive (false);
		pc.levels [2].SetActive (false);
		pc.transspeed = 15;
		// The HUD boxes sit in the top corners of the 1280x800 layout: coins at x 20, and score at
		// x 1060, ending 20 pixels from the right edge.
		pc.coinsRect = new Rect (20, 20, 200, 60);
		pc.scoringRect = new Rect (1060, 20, 200, 60);
		pc.pauseMenu = panel;
		pc.coinsRectYo = coinsBox;
		pc.scores = scoreBox;
		// button1 is the pause menu's resume here and the home button of both overlays below, so
		// one tap spot serves all three.
		pc.pauseResume = button1;
		pc.pauseRestart = button2;
		pc.pauseMainMenu = button3;

		// The enemy gets a box but no Rigidbody, so it moves only where scripts set its position.
		pc.enemy = Obj ("Enemy");
		pc.enemy.tag = "enemy";
		pc.enemy.AddComponent<Animator> ();
		pc.enemy.AddComponent<AICarScript> ();
		Box (pc.enemy, 2, 4);

		SpawnScript spawner = Obj ("Spawner").AddComponent<SpawnScript> ();
		// Each pair has one left piece and one turned right piece: Building1 and Building2,
		// Building1F and Building2F, bridge and sea.
		spawner.Building1 = Building ("Building1", true);
		spawner.Building2 = Building ("Building2", false);
		spawner.Building1F = Building ("Building1F", true);
		spawner.Building2F = Building ("Building2F", false);
		spawner.bridge = Building ("Bridge", true);
		spawner.sea = Building ("Sea", false);
		spawner.CarComing = new [] { Car ("CarComing", "carcome", false) };
		spawner.CarGoing = new [] { Car ("CarGoing", "cargo", true), Car ("CarGoing2", "cargo2", true) };
		spawner.powerup = Pickup ("Powerup", "Untagged", true);
		spawner.coins = Pickup ("Coin", "coins", false);
		// Coin spots at z 120 and powerup spots at z 140 share the four lane x values.
		spawner.coinsloc = Row ("CoinSpot", 120, true);
		spawner.boostLoc = Row ("PowerupSpot", 140, true);
		// Two spawn points, at x 2 and x 6, both 120 ahead.
		spawner.spawnPos = Obj ("SpawnPos", 2, 1, 120);
		spawner.spawnPosGo = Obj ("SpawnPosGo", 6, 1, 120);

		// Both overlays share the pause menu's panel, coin box and score box.
		levelComplete complete = Styled (Add<levelComplete> ("LevelComplete"));
		complete.pauseMenu = panel;
		complete.coins = coinsBox;
		complete.scores = scoreBox;
		complete.pauseHome = button1;
		complete.pauseRestart = button2;
		complete.pauseNext = button3;
		levelFailed failed = Styled (Add<levelFailed> ("LevelFailed"));
		failed.pauseMenu = panel;
		failed.coins = coinsBox;
		failed.scores = scoreBox;
		failed.pauseHome = button1;
		failed.pauseRestart = button2;
	}
}
