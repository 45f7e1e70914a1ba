/*
 * Escape opens an exit confirmation panel, shows an AdBuddiz ad and freezes time; yes quits the
 * app, while no hides the panel, recaches ads and resumes time.
 */
using UnityEngine;

public class exit : MonoBehaviour {

	public GameObject exit21;
	public bool a;
	void Start () {
		
		AdBuddizBinding.SetAndroidPublisherKey ("YOUR_ADBUDDIZ_PUBLISHER_KEY");
		AdBuddizBinding.CacheAds ();
		a = true;

	}
	
	// Update is called once per frame
	
	void Update () {
		
		if (Input.GetKeyDown (KeyCode.Escape) && a) {
			AdBuddizBinding.ShowAd();
			// Cleared so further Escape presses are ignored until no sets it again.
			a = false;
			Time.timeScale = 0;
			exit21.SetActive (true);
		}
		
		
		
	}
	public void yes () 
	{
		Application.Quit();
	}
	public void no () {
		a = true;
		AdBuddizBinding.CacheAds();
		exit21.SetActive (false);
		Time.timeScale = 1;
	}
}
