/*
 * A singleton kept across scenes that decides when an interstitial may show and which network's
 * turn it is. It then resumes the action the ad interrupted. Gaps between ads follow Fibonacci
 * numbers in minutes. The rotation position is kept in PlayerPrefs so alternation survives
 * restarts. showTheAd and showMoreGames record where the request came from, and
 * restartGameAfterTheAd acts on that origin and clears it. The in-game button references must be
 * set with initButtonReferences before pausing or exiting through it.
 */
using UnityEngine;
using System;

public class AdRotator : MonoBehaviour {

	public static AdRotator i;

	/// <summary>
	/// Origin codes stored in whereFrom; restartGameAfterTheAd reads them to choose what to resume.
	/// </summary>
	public static int IN_GAME_EXIT_BUTTON = 0;
	public static int IN_GAME_RESTART_BUTTON = 1;
	public static int IN_GAME_MORE_GAMES = 2;
	public static int MAIN_MENU_EXIT = 3;

	/// <summary>
	/// -1 means no pending origin.
	/// </summary>
	int whereFrom = -1;
	float lastAdShownTime;
	/// <summary>
	/// The order of this array defines the rotation, and nextAd indexes into it.
	/// </summary>
	string[] ads = new string[] {"applovin", "chartboost"};
	/// <summary>
	/// Index into fib, not a count of ads shown; resetAdCountersOnPlay sets it to 1.
	/// </summary>
	private int adCounter = 3;
	int[] fib;

	int nextAd = 0; // this one needs to be saved
	
	PauseButtonScript pauseButton;
	RestartButtonScript restartButton;
	
	// Use this for initialization
	void Start () {
		// fibonacci(10) gives 0,1,1,2,3,5,8,13,21,34. With adCounter 3, the first gap is 2
		// minutes; after resetAdCountersOnPlay, gaps run 1,1,2,3,5 minutes, up to 34 and then stay there.
		fib = fibonacci(10);
		foreach(int n in fibonacci(10)){
			Debug.Log("fib: " + n);
		}
		
		// Awake runs before this, so the nextAd logged there is still the default 0.
		nextAd = getNextAd();
	
		Debug.Log("AdRotator Start nextAd: " + nextAd + " fib[adCounter]: " + fib[adCounter]);

	}
	
	public void resetAdCountersOnPlay()
	{
		Debug.Log("AdRotator resetAdCountersOnPlay nextAd: " + nextAd);
		// Measures the next gap from the start of play instead of from app launch.
		lastAdShownTime = Time.time;
		adCounter = 1;
	}
	
	
	public void initButtonReferences()
	{
		// Must run while BtnRestart and BtnPause exist; if either is missing, Find returns null
		// and the GetComponent call throws.
		restartButton = GameObject.Find("BtnRestart").GetComponent<RestartButtonScript>();
		pauseButton = GameObject.Find("BtnPause").GetComponent<PauseButtonScript>();
	}


	public void destroyButtonReferences()
	{
		restartButton = null;
		pauseButton = null;
	}
	
	public void pauseGameForTheAd()
	{
		if(whereFrom == IN_GAME_RESTART_BUTTON)
		{
			if(pauseButton != null)
			{
				pauseButton.pauseGame(true);
				AudioListener.pause = true;
				Debug.Log("AdRotator pauseGameForTheAd");
			}
		}
	}
	
	public void restartGameAfterTheAd()
	{
		Debug.Log("AdRotator restartGameAfterTheAd");
		
		if(whereFrom == IN_GAME_EXIT_BUTTON)
		{
			// pauseButton is null unless initButtonReferences has run, and then this call throws.
			pauseButton.unpauseGame(false);	
			Application.LoadLevelAsync("main_menu");
			Debug.Log("AdRotator restartGameAfterTheAd IN_GAME_EXIT_BUTTON");
		}
		
		if(whereFrom == IN_GAME_RESTART_BUTTON)
		{
			restartButton.restartTheGame();
			AudioListener.pause = false;
		}
		
		if(whereFrom == IN_GAME_MORE_GAMES)
		{
			
		}
		
		if(whereFrom == MAIN_MENU_EXIT)
		{
			Application.Quit();
		}
		
		whereFrom = -1;
	}


	void Awake() {
		Debug.Log("AdRotator Awake nextAd: " + nextAd);
		
		// A Unity object tests false once destroyed, so a later instance can take over the slot.
		if (!i) 
		{
			i = this;
			DontDestroyOnLoad(gameObject);
		} else {
			Destroy(gameObject);
		}

		if(GameControllerScript.isFullVersion() == false)
		{
			AppLovin.InitializeSdk();
			AppLovin.PreloadInterstitial();
		}

	}
	
	public bool hasCachedAds()
	{

		if(Chartboost.CBBinding.hasCachedInterstitial("Default"))
		{
			Debug.Log("AdRotator CB hasCachedAds HAS INTERSTITIAL CB");
		}
		else
		{
			Debug.Log("AdRotator CB hasCachedAds HAS NO INTERSTITIAL CB");
		}

		return Chartboost.CBBinding.hasCachedInterstitial("Default") || 
			AppLovin.HasPreloadedInterstitial();
	}

	public bool isTimeToShowTheAd()
	{
		Debug.Log("AdRotator isTimeToShowTheAd " + Time.time + " fib [adCounter] " + fib[adCounter] * 60 + " lastAdShownTime: " + lastAdShownTime);

		// Time.time is in seconds. After a reset, adCounter 1 gives a 60 s gap, and once true it
		// moves to 2 for another 60 s. The index stops at 9, so the gap settles at 34 * 60 = 2040
		// s.
		if(Time.time >= fib[adCounter] * 60 + lastAdShownTime)
		{
			lastAdShownTime = Time.time;
			if(adCounter < fib.Length - 1) adCounter++;
			Debug.Log("AdRotator IS TIME TRUE");
			return true;
		}
		
		Debug.Log("AdRotator IS TIME FALSE");
		return false;
	}
	
	public bool showMoreGames(int WHERE_FROM)
	{
		// The more-apps page takes priority; otherwise an interstitial from either network is
		// used.
		if(Chartboost.CBBinding.hasCachedMoreApps())
		{
			Chartboost.CBBinding.showMoreApps();
			this.whereFrom = WHERE_FROM;
			return true;
		}
		
		if(hasCachedAds())
		{
			showTheAd(WHERE_FROM);
			return true;
		}
		
		return false;
	}

	public bool isAdVisible()
	{
		bool isVisible = false;

		// Only Chartboost's visibility is checked.
		if(Chartboost.CBBinding.isImpressionVisible())
		{
			isVisible = true;
		}

		return isVisible;

	}
	
	public void showTheAd(int WHERE_FROM)
	{
		whereFrom = WHERE_FROM;
		
		Debug.Log("AdRotator showTheAd ad to show: " + ads[nextAd] + " nextAd: " + nextAd);
		
		bool isAdShown = false;
		
		if(ads[nextAd].Equals("chartboost"))
		{
			if(Chartboost.CBBinding.hasCachedInterstitial("Default"))
			{
				Debug.Log("AdRotator showTheAd cahced true: " + ads[nextAd]);

				Chartboost.CBBinding.showInterstitial("Default");

				isAdShown = true;
			}
		}

		if(ads[nextAd].Equals("applovin"))
		{
			if(AppLovin.HasPreloadedInterstitial())
			{
				Debug.Log("AdRotator showTheAd cahced true: " + ads[nextAd]);

				AppLovin.ShowInterstitial();

				isAdShown = true;
			}
		}
		
		// The rotation advances whether or not an ad was shown.
		nextAd++;
		if(nextAd >= ads.Length)
		{
			nextAd = 0;
		}

		saveNextAd(nextAd);

		Debug.Log("AdRotator showTheAd nextAd to show: " + nextAd);
		
		// Example: nextAd 0 points at applovin with nothing preloaded, but Chartboost is cached.
		// nextAd becomes 1 and the recursive call shows Chartboost. With nothing cached, the
		// interrupted action runs at once.
		if(isAdShown == false)
		{
			if(hasCachedAds())
			{
				showTheAd(whereFrom);
			}
			else
			{
				restartGameAfterTheAd();
			}
		}
	}


	// Update is called once per frame
	void Update () {

	}
	
	public bool randomBoolean()
	{
		if(UnityEngine.Random.value >= 0.5)
		{
			return true;
		}
		
		return false;
	}
	
	
	/// <summary>
	/// A limit below 2 makes the write to arr[1] throw IndexOutOfRangeException.
	/// </summary>
	public static int[] fibonacci(int limit) {
		int[] arr = new int[1];
		Array.Resize<int>( ref arr, limit);
		arr[0] = 0;
		arr[1] = 1;
		for (int i = 2; i < limit; i++) {
			arr[i] = arr[i-1] + arr[i-2];
		}
		return arr;
	}
	
	public static void saveNextAd(int nextAd)
	{
        PlayerPrefs.SetInt("next_ad", nextAd);
	}

	
	public static int getNextAd()
	{
		return PlayerPrefs.GetInt("next_ad", 0);
	}
}
