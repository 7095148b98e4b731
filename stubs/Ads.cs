// Stand-ins for the two ad services the game calls, the Google Mobile Ads interstitial and Unity
// Ads. No ad is fetched or shown: each one is printed.
using System;

public class GoogleMobileAdsDemoScript {
	static bool loaded;

	// Loads one interstitial; a shown one must be requested again.
	public static void RequestInterstitial () {
		loaded = true;
	}

	public static void ShowInterstitial () {
		if (!loaded) return;
		loaded = false;
		Console.WriteLine("interstitial shown");
	}
}

namespace UnityEngine.Advertisements {

	public static class Advertisement {
		static bool initialized;

		public static void Initialize (string appId, bool testMode) { initialized = true; }
		public static bool isReady () { return initialized; }
		public static void Show () { Console.WriteLine("unity ad shown"); }
	}
}
