/*
 * Runs a lane-switching bus chase against an enemy car. Update reads touch buttons, steps the bus
 * between four lane states, writes per-frame speeds into static speed fields of the
 * scrolling-object scripts, and accumulates score. Collisions with tagged objects change coins,
 * player and enemy health, and start a slowdown that recovers over ten one-second steps. A boost
 * bar filled by power-up triggers doubles those speeds while held. OnGUI draws resolution-scaled
 * score boxes and a pause menu, and the static fields shared with other scripts are reset in
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;
using TouchControlsKit;
public class PlayerControl : MonoBehaviour {
	/// <summary>
	/// Reference resolution for the GUI Rects: OnGUI scales by screen size divided by these, so a
	/// 1920x1200 screen gives a factor of 1.5 on both axes.
	/// </summary>
	public float native_width = 1280;
	public float native_height = 800;
	public AudioSource siren;
	public AudioSource collisionSound;
	public AudioSource coinsSound;
	public AudioSource siren2;
	private Animator anim;
	private CharacterController controller;
	public float speed = 6.0F;
	public float jumpSpeed = 8.0F;
	public float gravity = 20.0F;
	private Vector3 moveDirection = Vector3.zero;
	private bool isGrounded;
	public Vector3 pos0 = new Vector3(-1,1,-6);
	public Vector3 pos1 = new Vector3(3, 1, -6);
	public Vector3 pos2 = new Vector3(7, 1, -6);
	public Vector3 pos3 = new Vector3(10, 1, -6);
	public Image playerHealth;
	public Image enemyHealth;
	public float timer=2;
	public float mainTimer=1;
	public Image boostGUIrenderer;
	/// <summary>
	/// Boost bar level, filled in steps of 0.3 by power-ups and drained at a quarter per scaled
	/// second while boosting, so a level of 1.0 lasts four seconds.
	/// </summary>
	public float boostTimer = 0;
	/// <summary>
	/// Static so other scripts can read whether boost is active; set by the boost button or
	/// hello(), cleared on release, by hellofalse() or when the bar empties.
	/// </summary>
	public static bool boostCheck=false;
	public Vector3 startposition = new Vector3 (2f, 1f, 28f);
	public GameObject mainCamera;
	public GameObject Bus;
	/// <summary>
	/// Lets the boost particle system be spawned only on the first boost after Start.
	/// </summary>
	public static bool oncesystem;
	public GameObject[] arrayPowerup;
	/// <summary>
	/// Index of the one visible boost indicator in arrayPowerup; it takes the values 0 to 3, so the
	/// array needs at least four entries.
	/// </summary>
	public int arraypowerupCounter;
	public static int Scoring;
	/// <summary>
	/// Unrounded score; Update adds 10 per scaled second and Scoring holds its floor.
	/// </summary>
	float tempscore;
	public static int coins;
	public Rect coinsRect;
	public Rect scoringRect;
	public Transform from;
	public Transform to;
	public float transspeed;
	public GUIStyle coinsRectS;
	public GUIStyle scoringRectS;
	public GameObject boostsystem;

	public GameObject SparksOnCollision;
	public Vector3 spawnCarPoint;
	public Rect pauseMainMenu;
	public Rect pauseResume;
	public Rect pauseRestart;
	public Rect pauseMenu;
	public Rect coinsRectYo;
	public Rect scores;
	public GUIStyle pauseResumeS;
	public GUIStyle pauseMenuS;
	public GUIStyle pauseMainMenuS;
	public GUIStyle pauseRestartS;
	public GUIStyle coinsS;
	public GUIStyle scoresS;
	public GameObject[]levels;
	public static int levelscounter;
	public static bool bonusComplete;
	public GameObject enemy;
	Animator busAnim;
	/// <summary>
	/// Unity keeps static fields across scene loads, so each static here is reset so that a restart
	/// from the pause menu begins a fresh run.
	/// </summary>
	void Start () {
		siren.Play ();
		siren2.Play ();
		oncepause = true;
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		Heyzap.HZInterstitialAd.Fetch();
		AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY"); 
		AdBuddizBinding.CacheAds();
		// timeScale is global and may still be 0 or slowed from a death, enemy kill or pause in
		// the previous run.
		Time.timeScale = 1;
		oncesystem = true;
		playerdeadtimer = 1;
		playerdead = false;
		playerhealth = 1;
		playerHealth.fillAmount = 1;
		enemydead = false;
		enemydeadtimer = 1;
		arraypowerupCounter = 0;
		onceHighscore = true;
		Scoring = 0;
		coins=0;
		once = true;
		somecheck = false;
		spawnCarPoint = new Vector3 (2, 1, 120);
		pauseCheck = false;
		bonusComplete = false;
		levelscounter = 0;
		enemy.transform.position = startposition;
		collisionStep = 0;
		collided = false;
		collisionTimer = 1f;
		anim = transform.GetComponent<Animator> ();
		busAnim = Bus.GetComponent<Animator> ();
		transform.position = pos1;
		turn = false;
		// The bus starts in the second of four lane states ("left") with no lane change pending.
		leftMost = fromLeft = fromRight = turning =rightMost= right = false;
		left = true;
		checkPointCounter = 1;
		underpassOCunterCheck = false;
		spawnScriptObj = new SpawnScript ();
		checkPointCounterCheck = true;
		boostTimer = 0;
		boostCheck = false;
		controller = GetComponent<CharacterController> ();
	}
	public bool underpassOCunterCheck;
	public bool checkPointCounterCheck;
	int checkPointCounter;
	SpawnScript spawnScriptObj;
	public bool collided = false;
	public bool once;
	public bool leftMost,rightMost,left, right, turn, fromLeft, fromRight,turning;
	public float collisionTimer;
	public bool collisionTimerCheck;
	/// <summary>
	/// Clears the animator flag and reports the level as failed through levelFailed.
	/// </summary>
	public void dead(){
		anim.SetBool ("dead1", false);
		levelFailed.isComplete = true;
	}
	public float CarGoingSpeed;
	public float officeBuildingSpeed;
	public float footpathspeed;
	public float groundMovingSpeed;
	public float groundMoving2Speed;
	public float powerUpSpeed;
	public float obstacleSpeed;
	public float carComingSpeed;
	public bool truckCheck;
	public int collisionStep = 0;
	public bool pauseCheck;
	public bool onceHighscore;
	public bool somecheck;
	public GameObject PowerUpAnim1;
	public GameObject boom;
	public GameObject gogogo;
	public GameObject highscore;
	public GameObject coins100;
	public GameObject PowerUpAnim2;
	public GameObject OnceMore;
	public GameObject explosionBoost;
	public static float playerhealth;
	void Update () {
		enemyHealth.fillAmount = AICarScript.health;
		playerHealth.fillAmount = playerhealth;
		// Death waits for playerdeadtimer in scaled time; the collision that kills the bus sets
		// timeScale to 0.7, so a timer of 1 runs about 1.43 real seconds before time freezes.
		if (playerdead) {
			playerdeadtimer -= Time.deltaTime;
			if (playerdeadtimer <= 0) {
				Time.timeScale = 0;
				levelFailed.isComplete = true;
			}
		}
		// The killing hit sets timeScale to 0.3, so a timer of 1 takes about 3.3 real seconds.
		// Then 100 coins go to both the session count and the saved total, the current level
		// object is hidden, the enemy is parked at spawnCarPoint, and levelscounter advances,
		// wrapping to 0 after the last level.
		if (enemydead) {
			enemydeadtimer -= Time.deltaTime;
			if (enemydeadtimer <= 0) {
				levelComplete.isComplete = true;
				coins+=100;
				coins100.GetComponent<Animator> ().SetBool ("highscore",true);
				PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 100);
				boom.GetComponent<Animator> ().SetBool ("powerup", true);
				levels [levelscounter].SetActive (false);
				enemy.transform.position = spawnCarPoint;
				levelscounter++;
				if (levelscounter >= levels.Length) {
					levelscounter = 0;
				}
				SpawnScript.levelTimer = 10f;
				SpawnScript.levelComplete = true;
				enemydeadtimer = 1;
				enemydead = false;
				Time.timeScale = 1;
			}
		}
		// Ten points per scaled second: after 3.25 s tempscore is 32.5 and Scoring is 32. A new
		// best is saved every frame it grows, but the highscore animation fires only once per run.
		tempscore += Time.deltaTime * 10;
		Scoring = Mathf.FloorToInt (tempscore);
		if (Scoring > PlayerPrefs.GetInt ("scoring")) {
			PlayerPrefs.SetInt ("scoring", Scoring);
			if (onceHighscore==true) {
				onceHighscore = false;
				highscore.GetComponent<Animator> ().SetBool ("highscore", true);
			}
		}
		// Returns the enemy toward startposition at up to 10 units per second until its z reaches
		// startposition.z.
		if (somecheck) {
			enemy.transform.position =Vector3.MoveTowards(enemy.transform.position, startposition, Time.deltaTime*10);
			if (enemy.transform.position.z <= startposition.z) {
				somecheck = false;
			}
		}
		// Resuming fetches a fresh interstitial and re-arms oncepause so OnGUI can show one ad on
		// the next pause.
		if (InputManager.GetButtonDown ("pause")) {
			if (pauseCheck == false) {
				pauseCheck = true;
				Time.timeScale = 0;
			} else {
				Heyzap.HZInterstitialAd.Fetch();
			 	oncepause=true;
				Time.timeScale = 1;
				pauseCheck = false;
			}
		}
		// bonusComplete is set elsewhere; this refills enemy health, re-enables the current level
		// and starts the enemy's return, then clears the flag so it runs once.
		if (bonusComplete) {
			enemyHealth.fillAmount = 1;
			AICarScript.health = 1;
			levels [levelscounter].SetActive (true);
			somecheck = true;
			//Enemy to path ki taraf jana hai
			bonusComplete = false;
		}
		// Normal speeds are rewritten every frame so the boost code, which doubles these fields,
		// always starts from unboosted values.
		if (collided == false) {
			CarGoingSpeed = 0.8f;
			officeBuildingSpeed = -2;
			footpathspeed = 5;
			groundMoving2Speed = -2;
			carComingSpeed =  -2;
			groundMovingSpeed = 2;
			powerUpSpeed = -0.9f;
			obstacleSpeed = -0.9f;
			SpawnScript.carComingDelay = 2;
			SpawnScript.carGoingDelay = 3;
			SpawnScript.buildingTimerDelay = 2;
		}
		// While slowed, the enemy drifts ahead by at most 0.1 per frame, about 2 units per second
		// at 60 fps.
		if (collided==true) {
			siren2.pitch = 0.8f;
			enemy.transform.position = Vector3.MoveTowards (enemy.transform.position, new Vector3 (enemy.transform.position.x, enemy.transform.position.y, enemy.transform.position.z + 0.1f), Time.deltaTime * 2);

			// At step 0 the slow values are rewritten every frame, so a new hit restarts the ramp
			// from them.
			if (collisionStep == 0) {
				CarGoingSpeed = 0.3f;
				officeBuildingSpeed = -1;
				footpathspeed = 2;
				groundMoving2Speed = -1;
				carComingSpeed = -2;
				groundMovingSpeed = 1;
				powerUpSpeed = -0.4f;
				obstacleSpeed = -0.4f;
				SpawnScript.carComingDelay = 2;
				SpawnScript.carGoingDelay = 4.5f;
				SpawnScript.buildingTimerDelay = 6;
			}
			// Ten steps bring CarGoingSpeed from 0.3 back to 0.8 (0.3 + 10 × 0.05); collided then
			// clears and the block above restores all normal values on the next frame.
			if (collisionStep == 10) {
				collisionStep = 0;
				collided = false;
			}
			// Each scaled second raises collisionStep by one and moves every speed a step back
			// toward normal.
			collisionTimer -= Time.deltaTime;
			if (collisionTimer <= 0) {
				collisionStep++;
				collisionTimer = 1f;
				CarGoingSpeed += 0.05f;
				officeBuildingSpeed -= 0.1f;
				footpathspeed += 0.25f;
				groundMoving2Speed -= 0.1f;
				groundMovingSpeed += 0.1f;
				carComingSpeed -= 0.1f;
				powerUpSpeed -= 0.05f;
				obstacleSpeed -= 0.05f;
				SpawnScript.carGoingDelay -= 0.15f;
				SpawnScript.buildingTimerDelay -= 0.5f;
			}
		}
			boostGUIrenderer.fillAmount = boostTimer;
		
			// Releasing the button turns off the camera blur at once; holding it keeps boost on
			// until the bar is empty.
			if (InputManager.GetButtonDown("boost")) {
				boostCheck = true;
			}
			if (InputManager.GetButtonUp("boost")) {
				mainCamera.GetComponent<MotionBlur> ().enabled = false;
				boostCheck = false;
			}
		// A right press moves the lane state one step right (leftMost→left→right→rightMost), plays
		// the bus animation and sets turn with the direction flags; in rightMost nothing moves.
		if (InputManager.GetButtonDown ("right")) {
				Debug.LogError ("ButtonIsPressing");
				if (leftMost) {	busAnim.SetBool ("rightAnim", true);	leftMost = false; left = turn = true; fromRight = false; fromLeft = true; } else if (left) {	busAnim.SetBool ("rightAnim", true);	left = false; right = turn = true; fromLeft = true; fromRight = false;

				} else if (right) {		busAnim.SetBool ("rightAnim", true);	right = false; rightMost = turn = true; fromLeft = fromRight = false;
				} else if (rightMost) {	fromLeft = fromRight = false; turn = false; }
			}
			// Mirror of the right press, stepping the lane state one place left; in leftMost
			// nothing moves.
			if (InputManager.GetButtonDown ("left")) {
				if (rightMost) {	busAnim.SetBool ("leftAnim", true);	fromLeft = false; fromRight = true; rightMost = false; right = turn = true; } else if (right) {	busAnim.SetBool ("leftAnim", true);	fromLeft = false; fromRight = true; right = false; left = turn = true; } else if (left) {	busAnim.SetBool ("leftAnim", true);	fromLeft = fromRight = false; left = false; leftMost = turn = true; } else if (leftMost) {	fromLeft = fromRight = false; turn = false; }
			}

		// Picks the indicator by bar level: 0 or less → 0, up to 0.35 → 1, up to 0.65 → 2, above →
		// 3. The current one is hidden first so only one stays active.
		if (boostTimer <= 0) {
			arrayPowerup [arraypowerupCounter].SetActive (false);
			arraypowerupCounter = 0;
			arrayPowerup [arraypowerupCounter].SetActive (true);
		} else if (boostTimer > 0 && boostTimer <= 0.35) {
			arrayPowerup [arraypowerupCounter].SetActive (false);
			arraypowerupCounter = 1;
			arrayPowerup [arraypowerupCounter].SetActive (true);
		} else if (boostTimer > 0.35 && boostTimer <= 0.65) {
			arrayPowerup [arraypowerupCounter].SetActive (false);
			arraypowerupCounter = 2;
			arrayPowerup [arraypowerupCounter].SetActive (true);
		} else if (boostTimer > 0.65) {
			arrayPowerup [arraypowerupCounter].SetActive (false);
			arraypowerupCounter = 3;
			arrayPowerup [arraypowerupCounter].SetActive (true);
		}
		// While the bar is above zero, the speeds are doubled and the enemy is pulled back toward
		// the player as long as its z is at least -6. When the bar runs out, boostCheck clears and
		// the block below restores normal speeds in the same frame.
		if (boostCheck) {
			boostTimer -= Time.deltaTime/4;
			if (boostTimer > 0 ) {
				siren2.pitch = 2;
				mainCamera.GetComponent<MotionBlur> ().enabled = true;
				if (oncesystem) {
					oncesystem = false;
					// Spawned at Rot's position and rotation, once per run because oncesystem is
					// only reset in Start.
					Instantiate (boostsystem, Rot.transform.position,Rot.transform.rotation);
				}
				if (enemy.transform.position.z >= -6) {
					enemy.transform.position = Vector3.MoveTowards (enemy.transform.position, new Vector3 (enemy.transform.position.x, enemy.transform.position.y, enemy.transform.position.z - 1.5f), Time.deltaTime * 10);
				}
				carGoingScript.objectSpeed = CarGoingSpeed * 2;
				officeBuildingScript.objectSpeed = officeBuildingSpeed * 2;
				footpath.speed = footpathspeed * 2;
				GroundMoving2.speed = groundMoving2Speed * 2;
				CarComingScript.objectSpeed = carComingSpeed * 2;
				GroundMovingScript.speed = groundMovingSpeed * 2;
				PowerupScript.objectSpeed = powerUpSpeed * 2;
				ObstacleScript.objectSpeed = obstacleSpeed * 2;
			} else if (boostTimer <= 0) {
				if (collided==false) {
					siren2.pitch = 1.5f;
				}
				boostCheck = false;
				boostTimer = 0;
				mainCamera.GetComponent<MotionBlur> ().enabled = false;
			}
		}
		if (!boostCheck) {
			mainCamera.GetComponent<MotionBlur> ().enabled = false;
			if (collided==false) {
				siren2.pitch = 1.5f;
			}
			underpassOCunterCheck = true;
			carGoingScript.objectSpeed = CarGoingSpeed;
			officeBuildingScript.objectSpeed = officeBuildingSpeed;
			footpath.speed = footpathspeed;
			GroundMoving2.speed = groundMoving2Speed;
			CarComingScript.objectSpeed = carComingSpeed;
			GroundMovingScript.speed = groundMovingSpeed;
			PowerupScript.objectSpeed = powerUpSpeed;
			ObstacleScript.objectSpeed = obstacleSpeed;
		}
		// These checks re-arm movement while the bus is still short of its target lane x (-2, 2, 6
		// or 10). They run before the move block, so the bus steps every frame until it crosses
		// the target. It can overshoot by up to one frame's step.
		if (leftMost && turning) {
			if (transform.position.x >= -2) {
				turning=false;turn=true;		
			}
		}
		if (left && turning && fromLeft) { if (transform.position.x <= 2) {
				turning=false;turn=true;
			}
		}
		if (left && turning && fromRight) { if (transform.position.x >= 2) {
				turning=false;turn=true;}
		}
		if (right && turning && fromLeft) { if (transform.position.x <= 6) {
				turning=false;turn=true;	}
		}
		if (right && turning && fromRight) { if (transform.position.x >= 6) {
				turning=false;turn=true;		}
		}
		if (rightMost && turning ) { if (transform.position.x <=10) {
				turning=false;turn=true;		}
		}
		// One frame's step along the bus's local x axis, leftward or rightward by target lane and
		// direction flag. Setting turning here hands control to the checks above on the next
		// frame.
		if (leftMost && turn && turning ==false) {
			Debug.Log ("moving Left Most");
			transform.Translate (-Vector2.right * transspeed * Time.deltaTime);
			turning = true;
			turn = false;
		} else if (left && turn && turning ==false) {
			Debug.Log ("moving Left ");
			if (fromLeft) { 
				transform.Translate (Vector2.right * transspeed * Time.deltaTime); 
				turning = true;
			} else if (fromRight) { 
				transform.Translate (-Vector2.right * transspeed * Time.deltaTime);
				turning = true;
			} turn = false;
		} else if (right && turn && turning ==false ) {
			Debug.Log ("moving right");
			Debug.Log ("moving Left ");
			if (fromLeft) {
				transform.Translate (Vector2.right * transspeed * Time.deltaTime); 			
				turning = true;
			} else if (fromRight) {
				transform.Translate (-Vector2.right * transspeed * Time.deltaTime);	
				turning = true;
			}
			turn = false;
		} else if (rightMost && turn && turning ==false) {
			Debug.Log ("moving right Most");
			transform.Translate (Vector2.right * transspeed * Time.deltaTime);
				turning = true;
				turn = false;
		}
	}
	public bool oncepause;
	/// <summary>
	/// Every Rect is authored for 1280x800 and drawn through the scaling matrix.
	/// </summary>
	void OnGUI(){
		float width = Screen.width / native_width;
		float height = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(width, height, 1));
		GUI.Box (coinsRect,coins.ToString(),coinsRectS);
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(width, height, 1));
		GUI.Box (scoringRect,Scoring.ToString(),scoringRectS);
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(width, height, 1));
		// oncepause stays true while unpaused. When paused, an interstitial is shown only if one
		// is ready, then oncepause blocks further ads until resume.
		if (pauseCheck == false) {
			oncepause = true;
		} else {
			if (oncepause == true) {
				if (Heyzap.HZInterstitialAd.IsAvailable ()) {
					Heyzap.HZInterstitialAd.Show ();
					oncepause=false;
				}
			}
			GUI.Box (pauseMenu, "",pauseMenuS);
			GUI.Box (coinsRectYo,coins.ToString(),coinsS);
			GUI.Box (scores,Scoring.ToString(),scoresS);
			GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(width, height, 1));
			if (GUI.Button (pauseResume, "",pauseResumeS)) {
				oncepause = true;
				Heyzap.HZInterstitialAd.Fetch();
				Time.timeScale = 1;
				pauseCheck = false;
			}
			GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(width, height, 1));
			// Restart reloads the current scene, so Start resets all shared state; Main Menu loads
			// scene 0.
			if (GUI.Button (pauseRestart, "",pauseRestartS)) {
				Time.timeScale = 1;
				pauseCheck = false;
				LevelManager.Load(Application.loadedLevel);
			}
			GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(width, height, 1));
			if (GUI.Button (pauseMainMenu, "",pauseMainMenuS)) {
				Time.timeScale = 1;
				pauseCheck = false;
				Application.LoadLevel (0);
			}
		}
	}
	void OnCollisionEnter(Collision other) {
		// A coin adds one to both the session count and the saved total in PlayerPrefs.
		if(other.gameObject.tag == "coins"){
			coinsSound.Play ();
			Destroy(other.gameObject);
	 		coins++;
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 1);
		}
		// Each hit takes 0.5, so two hits empty full enemy health. Random.Range with int bounds
		// picks death animation 1, 2 or 3. Slowing time to 0.3 gives the delay Update uses before
		// completing the level.
		if (other.gameObject.tag == "enemy") {
			AICarScript.health-= 0.5f;
			Debug.Log ("Enemy Collision");
			if (AICarScript.health <= 0) {
				enemy.GetComponent<Animator> ().SetBool ("dead", true);
				collisionSound.Play ();
				Random.seed = (int)System.DateTime.Now.Ticks;
				enemy.GetComponent<Animator>().SetInteger("number",Random.Range (1, 4));
					enemydead = true;
				Time.timeScale = 0.3f;
			} else {
				OnceMore.GetComponent<Animator> ().SetBool ("powerup", true);
			}
		}
		// With boost on, an oncoming car is destroyed with explosion and smoke. Without boost, the
		// bus takes 0.6 damage, so a second hit from full health takes it to -0.2 and kills it.
		if (other.gameObject.tag == "carcome") {
			if (boostCheck) {
				Destroy (other.gameObject);
				Instantiate (explosionBoost,other.transform.position,other.transform.rotation);
				Instantiate (collisionSmokeOnBoost,other.transform.position,other.transform.rotation);
			} else if (!boostCheck) {
				playerhealth -= 0.6f;
				if (playerhealth <= 0) {
					Instantiate (explosionBoost,Bus.transform.position,Bus.transform.rotation);
					Bus.gameObject.SetActive (false);
					playerdead=true;
					Time.timeScale = 0.7f;
				}
				if (collided == true) {
					other.rigidbody.AddForce (new Vector3 (0, 0, 100), ForceMode.Impulse);
				} else {
					other.rigidbody.AddForce (new Vector3 (0, 0, 100), ForceMode.Impulse);
				}
				// Starts or restarts the slowdown ramp. The lane shift below moves a bus in
				// leftMost to left and one in left to leftMost; other lanes stay.
				collided = true;
				collisionStep = 0;
				if (leftMost) {	busAnim.SetBool ("rightAnim", true);	leftMost = false; left = turn = true; fromRight = false; fromLeft = true; } 
				else if (left) {	busAnim.SetBool ("leftAnim", true);	left = false; leftMost = turn = true;} 
			}
		}
		// Without boost, this empties the boost bar and plays the object's death animation.
		// collided is left as is, so the step reset only restarts a slowdown already running.
		if (other.gameObject.tag == "cargo2") {
			if (boostCheck) {
				Destroy (other.gameObject);
				Instantiate (explosionBoost,other.transform.position,other.transform.rotation);
				Instantiate (collisionSmokeOnBoost,other.transform.position,other.transform.rotation);
			} else if (!boostCheck) {
				boostTimer = 0;
				if (collided == true) {
					other.gameObject.GetComponent<Animator> ().SetBool ("dead", true);
				} else {
					other.gameObject.GetComponent<Animator> ().SetBool ("dead", true);
				}
				collisionStep = 0;
			}
		}
		if (other.gameObject.tag == "cargo") {
			if (boostCheck) {
				Destroy (other.gameObject);
				Instantiate (explosionBoost,other.transform.position,other.transform.rotation);
				Instantiate (collisionSmokeOnBoost,other.transform.position,other.transform.rotation);
			} else if (!boostCheck) {
				boostTimer = 0;
				if (collided == true) {
					other.gameObject.GetComponent<Animator> ().SetBool ("dead", true);
				} else {
					other.gameObject.GetComponent<Animator> ().SetBool ("dead", true);
				}
				collisionStep = 0;
			}
		}
	}
	public GameObject collisionSmokeOnBoost;
	public float enemydeadtimer;
	public static bool enemydead;
	public GameObject Rot;
	public float playerdeadtimer;
	public bool playerdead;
	void OnTriggerEnter(Collider other) {
		// Unity names instantiated copies after their prefab with "(Clone)" appended, so only
		// spawned copies of a prefab named Powerup match.
		if (other.gameObject.name == "Powerup(Clone)") {
			arrayPowerup [arraypowerupCounter].SetActive (false);
			// Cycles the indicator through 0 to 3 and back to 0. Update remaps it from the bar
			// level on the next frame anyway.
			arraypowerupCounter++;
			if (arraypowerupCounter == 4) {
				arraypowerupCounter=0;
			}
			arrayPowerup [arraypowerupCounter].SetActive (true);
			Destroy (other.gameObject);
			// Each pickup adds 0.3 only while the bar is at or below 0.9, so the steps run 0, 0.3,
			// 0.6, 0.9, 1.2 (three float steps of 0.3 end just above 0.9, hence 0.91). The top value
			// can pass 1, and the fill image then shows a full bar.
			if (boostTimer <= 0.91f) {
				boostTimer += 0.3f;
			}
			// The strongest animation the new level reaches plays: 0.9 or more, then 0.6, then
			// 0.3.
			if (boostTimer >= 0.9) {
				gogogo.GetComponent<Animator> ().SetBool ("powerup", true);
			} else if (boostTimer>=0.6) {
				PowerUpAnim1.GetComponent<Animator> ().SetBool ("powerup", true);
			} else if (boostTimer>=0.3) {
				PowerUpAnim2.GetComponent<Animator> ().SetBool ("powerup", true);
			}
			}
	}
	/// <summary>
	/// Public setter for the static boost flag. Blur and speeds are then handled by Update's boost
	/// branches either way.
	/// </summary>
	public void hello(){
		boostCheck = true;
	}
	public void hellofalse(){
		boostCheck = false;
	}
}
