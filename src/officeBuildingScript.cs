using UnityEngine;

public class officeBuildingScript : MonoBehaviour {
	// A distance per 1/60 s, scaled by the frame time in Update.
	public static float objectSpeed = -2.5f;
	public bool leftCheck = false;
	public static bool once;
	public bool UnderPassCheck = false;
	public bool building2Check =false;
	// Use this for initialization
	void Start () {

		
	}
	
	// Update is called once per frame
	void Update () {
		if (leftCheck) {
			
			// The static once lets only one left building trigger a spawn until one passes -180.
			if(transform.position.z <=-50 && once)
			{
				SpawnScript.buildingNewLogicCheck = true;
				once = false;
			}
			
			
			if(transform.position.z <=-180)
			{
				once = true;
				Destroy(gameObject);
			}
			
		
		}
		else if(!leftCheck)
		{
			
			if(transform.position.z <=-60)
			{
				Destroy(gameObject);
			}
		}
		if (UnderPassCheck) {
						transform.Translate (0, 0, objectSpeed * Time.deltaTime * 60);
				} 
		else if(building2Check)
		{
			// The negated speed moves this building the other way, 2.5 units per 1/60 s.
			transform.Translate (0, 0, -objectSpeed * Time.deltaTime * 60);
		}
else if(UnderPassCheck ==false || building2Check == false)
		{
			transform.Translate (0, 0, objectSpeed * Time.deltaTime * 60);
		}
	}
}
