using UnityEngine;

public class suite : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Heyzap.HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		// Opens Heyzap's mediation test suite as soon as this object starts.
		Heyzap.HeyzapAds.ShowMediationTestSuite ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
