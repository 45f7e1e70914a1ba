// Stand-ins for the ad SDKs (Unity Ads, Heyzap, AdBuddiz, Google Mobile Ads), which are not on
// these machines: no network and no real ads. Fetching, loading or caching makes one ad ready;
// showing a ready ad prints one line "[ad] ..." and uses it up.
using System;

public class AdSlot {
	public bool ready;
	public void Fetch () { ready = true; }
	public void Show (string what) {
		if (ready) {
			ready = false;
			Console.WriteLine ("[ad] " + what);
		}
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool initialized;
		public static void Initialize (string gameId) { initialized = true; }
		// The SDK caches the next video by itself, so every call after Initialize shows one.
		public static void Show () {
			if (initialized) {
				Console.WriteLine ("[ad] Unity Ads video");
			}
		}
	}
}

namespace Heyzap {
	public static class HeyzapAds {
		public const int FLAG_NO_OPTIONS = 0;
		// Starting the SDK fetches an interstitial.
		public static void Start (string publisherId, int options) { HZInterstitialAd.Fetch (); }
		public static void ShowMediationTestSuite () { Console.WriteLine ("[ad] Heyzap mediation test suite"); }
	}

	public static class HZInterstitialAd {
		public static readonly AdSlot ad = new AdSlot ();
		public static void Fetch () { ad.Fetch (); }
		public static bool IsAvailable () { return ad.ready; }
		public static void Show () { ad.Show ("Heyzap interstitial"); }
	}

	public static class HZIncentivizedAd {
		public static readonly AdSlot ad = new AdSlot ();
		public static void Fetch () { ad.Fetch (); }
	}
}

public static class AdBuddizBinding {
	static readonly AdSlot ad = new AdSlot ();
	public static void SetAndroidPublisherKey (string publisherKey) { }
	public static void CacheAds () { ad.Fetch (); }
	public static void ShowAd () { ad.Show ("AdBuddiz ad"); }
}

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class InterstitialAd {
		readonly AdSlot ad = new AdSlot ();
		public InterstitialAd (string adUnitId) { }
		public void LoadAd (AdRequest request) { ad.Fetch (); }
		public bool IsLoaded () { return ad.ready; }
		public void Show () { ad.Show ("AdMob interstitial"); }
		public void Destroy () { ad.ready = false; }
	}
}
