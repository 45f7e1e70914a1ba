using UnityEngine;

public class officeBuildingScript : MonoBehaviour {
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
						transform.Translate (0, 0, objectSpeed);
				} 
		else if(building2Check)
		{
			// The negated speed moves this building the other way, 2.5 units per frame.
			transform.Translate (0, 0, -objectSpeed);
		}
else if(UnderPassCheck ==false || building2Check == false)
		{
			transform.Translate (0, 0, objectSpeed);
		}
	}
}
