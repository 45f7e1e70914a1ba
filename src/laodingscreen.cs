using UnityEngine;
using GoogleMobileAds;

public class laodingscreen : MonoBehaviour {
	public float timer;
	
	
	
	private GoogleMobileAds.Api.InterstitialAd interstitial;
	void Start () {
		// Resets the time scale in case the previous scene left the game paused.
		Time.timeScale = 1;
		//Admob STart
		interstitial = new GoogleMobileAds.Api.InterstitialAd("YOUR_ADMOB_INTERSTITIAL_ID");
		
		// Load an interstitial ad
		interstitial.LoadAd(new GoogleMobileAds.Api.AdRequest.Builder().Build());
		
		
		//Admob end
		
		timer = 10;
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		// The ad can appear only in the last 3 of the 10 seconds.
		if (timer < 3 && interstitial.IsLoaded ()) {
			interstitial.Show ();

		}
		if (timer <= 0) {
			// Opens the next scene in build order whether or not the ad showed, releasing the ad.
			interstitial.Destroy ();
			Application.LoadLevel (Application.loadedLevel + 1);
		}

	}
}
