/*
 * Spawns the scenery and pickups of a driving scene from prefabs assigned in the inspector, driven
 * by per-frame countdowns in Update. While the static levelComplete flag is set, Update runs a
 * bonus phase that places only building pairs and powerups until levelTimer runs out. Otherwise it
 * places coins, powerups, oncoming and outgoing cars, and building pairs. Building pairs are
 * placed only while the static buildingNewLogicCheck is true, and this class clears that flag
 * after each placement. Start resets the fields and several statics before the first Update.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SpawnScript : MonoBehaviour
{
	public GameObject Building2F;
	public GameObject Building1F;
	public GameObject bridge;
	public GameObject sea;
	public GameObject sun1;
	public GameObject sun2;
	public GameObject b1;
	public GameObject b2;
	public GameObject e1;
	public GameObject e2;
	public GameObject p1;
	public GameObject p2;
	public GameObject obstacle;
	public GameObject powerup;

	//spawning
	private float spawnCycle = 5;
	private bool spawnPowerup = true;

	//carComings
	public GameObject[] CarComing;
	/// <summary>
	/// Seconds until the next oncoming car; after each spawn it is reloaded from the static
	/// carComingDelay.
	/// </summary>
	public float carComingtimer;
	public GameObject spawnPos;
	/// <summary>
	/// Accumulates frame time; each time it passes spawnCycle (5 s), a powerup is placed.
	/// </summary>
	private float timeElapsed;

	//carGoings
	public GameObject[] CarGoing;
	public float carGoingtimer;
	public GameObject spawnPosGo;
	/// <summary>
	/// Flips on every outgoing car so they alternate between x = 6 and x = 10.
	/// </summary>
	public bool spawningCheck;
	/// <summary>
	/// Flips on every oncoming car so they alternate between x = -2 and x = 2.
	/// </summary>
	public bool spawningCheck1;

	//sides
	public float sideTimer;
	public bool sideCheck;
	public bool sideTreeCheck;
	public GameObject sideLights;
	public GameObject tree;
	public float TreeTimer;
	public Vector3 spawnpointleft;

	//buildings
	public static int underPassCounter;
	public static float buildingTimer;
	/// <summary>
	/// Selects the pair to place: 0 gives Building1/Building2, 1 gives Building1F/Building2F, 2
	/// gives bridge/sea.
	/// </summary>
	public int buildingCheck;
	public GameObject Building2;
	public GameObject Building1;
	public GameObject UnderPass;

	//level
	public static float levelTimer;
	public static bool levelComplete;
	public GameObject[] coinsloc;
	/// <summary>
	/// Static, so it is shared by every instance and Start does not reset it, like the other
	/// delays.
	/// </summary>
	public static float carComingDelay;
	public static float carGoingDelay;
	public static float buildingTimerDelay;
	public static bool buildingNewLogicCheck;
	public int coinsloca;
	public GameObject[] boostLoc;
	public float envTimer;

	public GameObject coins;
	public float cointimer;

    void Start()
    {
		// The first change of buildingCheck comes 30 seconds after Start.
		envTimer = 30;
		coinsloca = UnityEngine.Random.Range(0, 4);
		cointimer = 1;
		spawnpointleft = new Vector3(-4.2f, 5f, 150);
		buildingNewLogicCheck = true;
		officeBuildingScript.once = true;
		levelComplete = false;
		// Reduced by one for each building pair placed, in either mode.
		underPassCounter = 2;
		buildingCheck = 0;
		buildingTimer = 0f;
		sideTreeCheck = true;
		TreeTimer = 0.2f;
		sideCheck = true;
		sideTimer = 100;
		spawningCheck = true;
		spawningCheck1 = true;
		carComingtimer = 5;
		carGoingtimer = 7;
	}

	void Update ()
	{
		envTimer -= Time.deltaTime;

		// On expiry the countdown is reloaded and buildingCheck advances 0→1→2→0. Each pair type
		// is therefore used for one period, for example 0 during the first 30 s and 1 during the
		// next.
		if (envTimer <= 0)
		{
			if (envTimer == 1)
            {
				envTimer = 15;
            }
            else
            {
				envTimer = 30;
			}

			if (buildingCheck < 2)
			{
				buildingCheck += 1;
			}
			else if (buildingCheck == 2)
			{
				buildingCheck = 0;
			}

		}

		// These countdowns run in both modes. A car timer that went negative during the bonus
		// phase fires on the first normal frame.
		buildingTimer -= Time.deltaTime;
		TreeTimer -= Time.deltaTime;
		sideTimer -= Time.deltaTime;
		carComingtimer -= Time.deltaTime;
		carGoingtimer -= Time.deltaTime;
		timeElapsed += Time.deltaTime;
		cointimer -= Time.deltaTime;

		// In the bonus phase no cars or coins spawn, and levelTimer counts down. When it reaches
		// 0, PlayerControl.bonusComplete is set and normal spawning resumes on the next frame.
		if (levelComplete)
		{
			if (buildingNewLogicCheck)
			{
				buildingNewLogicCheck = false;
				underPassCounter -= 1;

				if (buildingCheck == 0)
				{
					buildingCheck = 0;
					GameObject leftPiece = Instantiate(Building1);
					// The distance is measured before repositioning, so it uses the instance's
					// position straight from the prefab.
					Debug.Log(Vector3.Distance(leftPiece.transform.position, spawnPos.transform.position).ToString());
					GameObject rightPiece = Instantiate(Building2);
					// The right piece sits at z = 260, further ahead than the left piece at z =
					// 150.
					leftPiece.transform.position = new Vector3(-4.2f, 7.8f, 150f);
					rightPiece.transform.position = new Vector3(10.7f, 7.8f, 260f);
				}
				else if (buildingCheck == 1)
				{
					buildingCheck = 1;
					GameObject leftPiece = Instantiate(Building1F);
					Debug.Log(Vector3.Distance(leftPiece.transform.position, spawnPos.transform.position).ToString());
					GameObject rightPiece = Instantiate(Building2F);
					leftPiece.transform.position = new Vector3(-4.2f, 7.8f, 150f);
					rightPiece.transform.position = new Vector3(10.7f, 7.8f, 260f);
				}
				else if (buildingCheck == 2)
				{
					buildingCheck = 2;
					GameObject leftPiece = Instantiate(bridge);
					Debug.Log(Vector3.Distance(leftPiece.transform.position, spawnPos.transform.position).ToString());
					GameObject rightPiece = Instantiate(sea);
					leftPiece.transform.position = new Vector3(-4.2f, 8f, 150f);
					rightPiece.transform.position = new Vector3(10.7f, 7.8f, 260f);
				}

				sideTimer = 100;
			}

			levelTimer -= Time.deltaTime;

			if (levelTimer <= 0)
			{
				PlayerControl.bonusComplete = true;
				levelComplete = false;
			}

			// The levelTimer > 0 test stops a powerup from appearing in the frame the bonus ends.
			if (levelTimer > 0 && timeElapsed > spawnCycle)
			{
				if (spawnPowerup)
				{
					Debug.Log("asd");
					GameObject power1 = Instantiate(powerup);

					
					// Reseeds from the clock ticks truncated to int. Range(0, 4) yields 0 to 3, so
					// boostLoc needs at least four entries.
					UnityEngine.Random.seed = (int)DateTime.Now.Ticks;
					int selectLoc = UnityEngine.Random.Range(0, 4);
					power1.transform.position = boostLoc[selectLoc].transform.position;
				}

				// Subtracting rather than zeroing keeps the remainder. For example, 5.3 becomes
				// 0.3, so the next powerup comes about 4.7 s later.
				timeElapsed -= spawnCycle;
				spawnPowerup = true;
			}
		}
		else
        {
			// The first coins come 1 s after Start, then two coins every 10 s: one at index 0 or 1
			// and one at index 2 or 3, so coinsloc needs four entries.
			if (cointimer <= 0)
			{
				Debug.Log("asd");
				GameObject coin1 = Instantiate(coins);

				
				UnityEngine.Random.seed = (int)DateTime.Now.Ticks;
				coinsloca = UnityEngine.Random.Range(0, 2);
				coin1.transform.position = coinsloc[coinsloca].transform.position;
				cointimer = 10;

				Debug.Log("asd");
				GameObject coin2 = Instantiate(coins);

				
				UnityEngine.Random.seed = (int)DateTime.Now.Ticks;
				coinsloca = UnityEngine.Random.Range(2, 4);
				coin2.transform.position = coinsloc[coinsloca].transform.position;
				cointimer = 10;
			}
			if (TreeTimer <= 0)
			{
				TreeTimer = 0.2f;
			}
			if (timeElapsed > spawnCycle)
			{
				if (spawnPowerup)
				{
					Debug.Log("asd");
					GameObject power1 =  Instantiate(powerup);

					
					UnityEngine.Random.seed = (int)DateTime.Now.Ticks;
					int selectLoc = UnityEngine.Random.Range(0, 4);
					power1.transform.position = boostLoc[selectLoc].transform.position;
				}

				timeElapsed -= spawnCycle;
				spawnPowerup = true;
			}

			if (carComingtimer <= 0)
			{

				// The upper bound is exclusive, so any CarComing entry can be picked. An empty
				// array gives index 0 and throws IndexOutOfRangeException.
				int rand = UnityEngine.Random.Range(0, CarComing.Length);

				GameObject car = Instantiate(CarComing[rand]);
				Vector3 posi = spawnPos.transform.position;

				// Horizontal variance
				if (spawningCheck1)
				{

					spawningCheck1 = !spawningCheck1;
					car.transform.position = new Vector3(-2f, posi.y, posi.z);

				}
				else
				{
					spawningCheck1 = !spawningCheck1;
					car.transform.position = new Vector3(2f, posi.y, posi.z);
				}

				// If carComingDelay is 0 or less, a car spawns on every frame.
				carComingtimer = carComingDelay;
			}
			if (carGoingtimer <= 0)
			{
				// Same exclusive bound as for CarComing, and an empty CarGoing array throws in the
				// same way.
				int rand = UnityEngine.Random.Range(0, CarGoing.Length);

				GameObject car = Instantiate(CarGoing[rand]);
				Vector3 posi = spawnPosGo.transform.position;

				// Horizontal variance
				if (spawningCheck)
				{
					spawningCheck = !spawningCheck;
					car.transform.position = new Vector3(6f, posi.y, posi.z);
				}
				else
				{
					spawningCheck = !spawningCheck;
					car.transform.position = new Vector3(10f, posi.y, posi.z);
				}

				carGoingtimer = carGoingDelay;
			}

			// Same placement as in the bonus branch, used when buildingNewLogicCheck is set
			// outside the bonus phase.
			if (buildingNewLogicCheck)
			{
				Debug.Log("IamHereathere");
				buildingNewLogicCheck = false;
				underPassCounter -= 1;

				if (buildingCheck == 0)
				{
					buildingCheck = 0;
					GameObject leftPiece = Instantiate(Building1);
					Debug.Log(Vector3.Distance(leftPiece.transform.position, spawnPos.transform.position).ToString());
					GameObject rightPiece = Instantiate(Building2);
					leftPiece.transform.position = new Vector3(-4.2f, 7.8f, 150f);
					rightPiece.transform.position = new Vector3(10.7f, 7.8f, 260f);
				}
				else if (buildingCheck == 1)
				{
					buildingCheck = 1;
					GameObject leftPiece = Instantiate(Building1F);
					Debug.Log(Vector3.Distance(leftPiece.transform.position, spawnPos.transform.position).ToString());
					GameObject rightPiece = Instantiate(Building2F);
					leftPiece.transform.position = new Vector3(-4.2f, 7.8f, 150f);
					rightPiece.transform.position = new Vector3(10.7f, 7.8f, 260f);
				}
				else if (buildingCheck == 2)
				{
					buildingCheck = 2;
					GameObject leftPiece = Instantiate(bridge);
					Debug.Log(Vector3.Distance(leftPiece.transform.position, spawnPos.transform.position).ToString());
					GameObject rightPiece = Instantiate(sea);
					leftPiece.transform.position = new Vector3(-4.2f, 8f, 150f);
					rightPiece.transform.position = new Vector3(10.7f, 7.8f, 260f);
				}

				sideTimer = 100;
			}
		}
	}
}
