/*
 * Start initializes Heyzap and AdBuddiz, caches AdBuddiz ads and begins loading one AdMob
 * interstitial. Three public methods then show ads from these networks or open Heyzap's mediation
 * test suite.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class testheyzap : MonoBehaviour {
	private GoogleMobileAds.Api.InterstitialAd interstitial;
	private string adUnitId = "Admob-Inter-ID";
	// Use this for initialization
	void Start () {

		Heyzap.HeyzapAds.Start("Heyzap-Pub-ID",Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		AdBuddizBinding.SetAndroidPublisherKey("AddBuddies-Pub-ID");
		AdBuddizBinding.CacheAds ();



		//Admob STart
		interstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);

		// Create an empty ad request.
		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
		
		
		//Admob end


	}

	public void ADBuddiesShow() {
		AdBuddizBinding.ShowAd();
		Heyzap.HZInterstitialAd.Show();
		Heyzap.HZIncentivizedAd.Fetch();
	}
	public void HeyzapShow() {
		Heyzap.HeyzapAds.ShowMediationTestSuite();
	}
	public void AdmobInterstitial() {
		// Show runs only after the load started in Start has finished; before that, a call does
		// nothing.
		if (interstitial.IsLoaded ()) {
			interstitial.Show();
		}
	}
	void Update () {

	}
}
