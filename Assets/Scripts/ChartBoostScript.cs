/*
 * Connects the Chartboost ad SDK to the game's ad flow for players without the full version.
 * OnEnable initializes the SDK, subscribes this component's handlers to CBManager events and
 * pre-caches an interstitial and the More Apps page when none are cached. OnDisable removes the
 * same handlers and destroys the binding. Showing an interstitial pauses the game through
 * AdRotator.i, and clicking or closing it restarts the game, so these handlers tie the ad
 * lifecycle to gameplay.
 */
using UnityEngine;

//Add listener to manage CBManager events.
public class ChartBoostScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnEnable(){	
		Debug.Log("AdRotator CB OnEnable");

		// In the full version nothing is initialized or subscribed, so none of the handlers below
		// fire.
		if(!GameControllerScript.isFullVersion()){
			Chartboost.CBBinding.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
			Chartboost.CBManager.didFailToLoadInterstitialEvent += didFailToLoadInterstitialEvent;
			Chartboost.CBManager.didCloseInterstitialEvent += didCloseInterstitialEvent;
			Chartboost.CBManager.didCacheInterstitialEvent += didCacheInterstitialEvent;
			Chartboost.CBManager.didShowInterstitialEvent += didShowInterstitialEvent;
			Chartboost.CBManager.didClickInterstitialEvent += didClickInterstitialEvent;
			
			Chartboost.CBManager.didCacheMoreAppsEvent += didCacheMoreAppsEvent;
			Chartboost.CBManager.didFailToLoadMoreAppsEvent += didFailToLoadMoreAppsEvent;
		}

		if(!GameControllerScript.isFullVersion()){
			// Cache an interstitial so that it is ready to be displayed when shown.
			if(!Chartboost.CBBinding.hasCachedInterstitial()){
				Chartboost.CBBinding.cacheInterstitial();
				Debug.Log("AdRotator CB OnEnable cacheInterstitial");
			}

			// Cache More Apps so that it is ready to be displayed when shown.
			if(!Chartboost.CBBinding.hasCachedMoreApps()){
				Chartboost.CBBinding.cacheMoreApps();
				Debug.Log("AdRotator CB OnEnable cacheMoreApps");		
			}	
		}
	}

	public void didFailToLoadMoreAppsEvent(Chartboost.CBManager.CBImpressionError error) {
		// More Apps failed to load due to error.
		Debug.Log("AdRotator CB didFailToLoadMoreAppsEvent " + error);
	}
	
	public void didFailToLoadInterstitialEvent(string ev, Chartboost.CBManager.CBImpressionError error) {
		// Interstitial failed to load due to error.
		Debug.Log("AdRotator CB didFailToLoadInterstitialEvent " + ev + " error: " + error);
	}


	public void didCacheMoreAppsEvent() {
		Debug.Log("AdRotator CB didCacheMoreAppsEvent ");
	}
	
	/// <summary>
	/// Click and close both call restartGameAfterTheAd, so either way of leaving an interstitial
	/// resumes play after the pause from didShowInterstitialEvent.
	/// </summary>
	public void didClickInterstitialEvent(string ev) {
		Debug.Log("AdRotator CB didClickInterstitialEvent " + ev);	
		AdRotator.i.restartGameAfterTheAd();
	}
	
	public void didCloseInterstitialEvent(string ev) {
		Debug.Log("AdRotator CB  didCloseInterstitialEvent " + ev);		
		AdRotator.i.restartGameAfterTheAd();
	}
	
	public void didCacheInterstitialEvent(string ev) {
		Debug.Log("AdRotator CB didCacheInterstitialEvent " + ev);
		
		// Only the "Default" location is checked, and the result is only logged.
		if(Chartboost.CBBinding.hasCachedInterstitial("Default")){ 
			Debug.Log("AdRotator CB didCacheInterstitialEvent HAS INTERSTITIAL");			
		}
		else {
			Debug.Log("AdRotator CB didCacheInterstitialEvent HAS NO INTERSTITIAL");					
		}
	}
	
	public void didShowInterstitialEvent(string ev) {
		Debug.Log("AdRotator CB  didShowInterstitialEvent " + ev);	
		AdRotator.i.pauseGameForTheAd();
	}
			
	void OnApplicationPause (bool paused){
		// Passes the app's pause state on to the SDK.
		Chartboost.CBBinding.pause( paused );
	}
	
	
	void OnDisable(){
		Debug.Log("AdRotator CB OnDisable");

		// This also runs in the full version; removing a handler that was never added leaves a C#
		// delegate unchanged.
		Chartboost.CBManager.didFailToLoadInterstitialEvent -= didFailToLoadInterstitialEvent;
		Chartboost.CBManager.didCloseInterstitialEvent -= didCloseInterstitialEvent;
		Chartboost.CBManager.didCacheInterstitialEvent -= didCacheInterstitialEvent;
		Chartboost.CBManager.didShowInterstitialEvent -= didShowInterstitialEvent;
		Chartboost.CBManager.didClickInterstitialEvent -= didClickInterstitialEvent;
		
		Chartboost.CBManager.didCacheMoreAppsEvent -= didCacheMoreAppsEvent;
		Chartboost.CBManager.didFailToLoadMoreAppsEvent -= didFailToLoadMoreAppsEvent;
		
		Chartboost.CBBinding.destroy();
	}
}
