// Stand-in for the AppLovin ad network's plug-in, which can't be had here: an interstitial is
// preloaded at once and used up when shown.
using UnityEngine;

public static class AppLovin {
	static bool preloaded;

	public static void InitializeSdk() {
		Debug.Log("[applovin] initialized");
	}

	public static void PreloadInterstitial() {
		preloaded = true;
	}

	public static bool HasPreloadedInterstitial() {
		return preloaded;
	}

	public static void ShowInterstitial() {
		preloaded = false;
		Debug.Log("[applovin] interstitial shown");
	}
}
