/*
 * Each test opens one scene through the Play helpers, drives it with typed commands and frame
 * counts, and then checks active objects, the time scale, the loaded level index and how many ad
 * lines were printed. Open clears the prefs and the captured output, so the ad counts only cover
 * what happened since that scene opened.
 */
using UnityEngine;
using Xunit;
using static Play;

// The other screens: the exit prompt, the loading screen, the level selection and the ad test screen.
public class ScreenTests {
	[Fact]
	public void BackKeyOpensTheExitPromptOnceAndNoOrYesAnswerIt () {
		Open ("Menu");
		Run ("back");
		Assert.True (GameObject.scene.Find (g => g.name == "ExitPrompt").activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, Ads ("AdBuddiz ad"));
		AdBuddizBinding.CacheAds ();
		// The second back press comes while the prompt is still open, and it prints no new ad
		// line.
		Run ("back");
		Assert.Equal (1, Ads ("AdBuddiz ad"));
		Run ("call Exit no");
		Assert.Null (Find ("ExitPrompt"));
		Assert.Equal (1, Time.timeScale);
		Run ("back");
		Assert.Equal (2, Ads ("AdBuddiz ad"));
		Run ("call Exit yes");
		Assert.True (Application.quit);
	}

	[Fact]
	public void LoadingScreenShowsItsInterstitialOnceInTheLastThreeSecondsThenLoadsTheNextScene () {
		Open ("Loading");
		// The ad count is checked again after both scene loads to show the interstitial appears
		// only once.
		Run ("frames 415");
		Assert.Equal (0, Ads ("AdMob interstitial"));
		Run ("frames 10");
		Assert.Equal (1, Ads ("AdMob interstitial"));
		Run ("frames 170");
		Assert.Equal (1, Application.loadedLevel);
		Run ("frames 10");
		Assert.Equal (1, Ads ("AdMob interstitial"));
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectionShowsCoinsAndScoreAndItsButtonsLoadTheirScenes () {
		Open ("LevelSelection");
		levelselctionreal selection = Find ("LevelSelection").GetComponent<levelselctionreal> ();
		Assert.True (Drawn (PlayerControl.coins.ToString ()) && Drawn (PlayerControl.Scoring.ToString ()));
		Run ("back", "frames 1");
		Assert.Equal (2, Application.loadedLevel);
		Assert.NotSame (selection, Find ("LevelSelection").GetComponent<levelselctionreal> ());
		// The button rects come from the first instance, and Click presses one pixel inside each
		// rect's top-left corner.
		Click (selection.back);
		Assert.Equal (1, Application.loadedLevel);
		Open ("LevelSelection");
		Click (selection.NightMode);
		Assert.Equal (3, Application.loadedLevel);
		Open ("LevelSelection");
		Click (selection.dayMode);
		Assert.Equal (4, Application.loadedLevel);
	}

	[Fact]
	public void AdTestScreenShowsEachNetworkAndAdMobOnlyWhenLoaded () {
		Open ("AdTest");
		Assert.Equal (1, Ads ("Heyzap mediation test suite"));
		Run ("call AdTest ADBuddiesShow");
		Assert.Equal (1, Ads ("AdBuddiz ad"));
		Assert.Equal (1, Ads ("Heyzap interstitial"));
		Assert.True (Heyzap.HZIncentivizedAd.ad.ready);
		Run ("call AdTest HeyzapShow");
		Assert.Equal (2, Ads ("Heyzap mediation test suite"));
		// Even after two calls, only one AdMob line appears.
		Run ("call AdTest AdmobInterstitial", "call AdTest AdmobInterstitial");
		Assert.Equal (1, Ads ("AdMob interstitial"));
	}
}
