// Stand-in for the Chartboost ad network's plug-in (Chartboost.CBBinding, CBManager), which can't
// be had here. Caching fills at once and raises the cache event; showing a cached ad raises the
// show event and keeps it visible until the viewer closes it (closeImpression, which the example
// types as close-ad), which raises the close event; the back key closes a visible ad.
using System;
using UnityEngine;

namespace Chartboost {
	public static class CBManager {
		public enum CBImpressionError { Internal }

		public static Action<string, CBImpressionError> didFailToLoadInterstitialEvent;
		public static Action<string> didCloseInterstitialEvent;
		public static Action<string> didCacheInterstitialEvent;
		public static Action<string> didShowInterstitialEvent;
		public static Action<string> didClickInterstitialEvent;
		public static Action didCacheMoreAppsEvent;
		public static Action<CBImpressionError> didFailToLoadMoreAppsEvent;
	}

	public static class CBBinding {
		public const string moreApps = "MoreApps";
		public static bool initialized;
		static bool interstitialCached, moreAppsCached;
		static string visible;

		public static void init(string appId, string appSignature) {
			initialized = true;
			Debug.Log("[chartboost] initialized");
		}

		public static void cacheInterstitial(string location = "Default") {
			interstitialCached = true;
			if (CBManager.didCacheInterstitialEvent != null) CBManager.didCacheInterstitialEvent(location);
		}

		public static bool hasCachedInterstitial(string location = "Default") {
			return interstitialCached;
		}

		public static void showInterstitial(string location) {
			if (!interstitialCached) return;
			interstitialCached = false;
			visible = location;
			Debug.Log("[chartboost] interstitial shown");
			if (CBManager.didShowInterstitialEvent != null) CBManager.didShowInterstitialEvent(location);
		}

		public static void cacheMoreApps() {
			moreAppsCached = true;
			if (CBManager.didCacheMoreAppsEvent != null) CBManager.didCacheMoreAppsEvent();
		}

		public static bool hasCachedMoreApps() {
			return moreAppsCached;
		}

		public static void showMoreApps() {
			if (!moreAppsCached) return;
			moreAppsCached = false;
			visible = moreApps;
			Debug.Log("[chartboost] more apps shown");
		}

		public static bool isImpressionVisible() {
			return visible != null;
		}

		// The viewer closes what is on screen.
		public static void closeImpression() {
			string location = visible;
			visible = null;
			Debug.Log("[chartboost] " + (location ?? "nothing") + " closed");
			if (location != null && location != moreApps && CBManager.didCloseInterstitialEvent != null) CBManager.didCloseInterstitialEvent(location);
		}

		public static bool onBackPressed() {
			if (visible == null) return false;
			closeImpression();
			return true;
		}

		public static void pause(bool paused) {
			Debug.Log("[chartboost] paused " + paused);
		}

		public static void destroy() {
			initialized = interstitialCached = moreAppsCached = false;
			visible = null;
			Debug.Log("[chartboost] destroyed");
		}
	}
}
