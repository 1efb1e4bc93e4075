/*
 * A menu button that opens the Google Play Games achievements screen. Each frame Update reads a
 * mouse or single-touch press and release and casts a 2D ray from the camera. Pressing on the
 * collider named BtnAchievements shows the clicked sprite. Releasing on it plays the click sound,
 * shows the loading clock and starts a coroutine. The coroutine checks for a connection,
 * authenticates if needed, opens the achievements UI and stores the user's login choice through
 * GameControllerScript. The static connection helpers make blocking HTTP requests.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Net;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.OurUtils;

public class AchievementsButtonScript : MonoBehaviour {

	public Camera camera;
	public Sprite spriteStateClicked;
	public Sprite spriteStateIdle;
	public Sprite spriteWait;
	/// <summary>
	/// Shown before the coroutine starts; each exit path of OpenAchievementsAndroid, including the
	/// authentication callback, hides it again.
	/// </summary>
	public LoadingClockParentGroupScript loadingClockGroup;
	public AAMainMenuActivityScript mainMenuActivityScript;
	public GameObject achievementManager;

	bool isLogin = false;

	// Use this for initialization
	void Start () {
	
	}

	
	// Update is called once per frame
	void Update () {
		// While the main menu reports loading, both press and release are ignored, so a press that
		// began before loading gets no release handling.
		if (!mainMenuActivityScript.isLoadingOn)
		{
			// Mouse button 0 or exactly one touch; with two or more touches nothing fires.
			if(GameSettingsScript.touchMode == false)
			{
				
				if(Input.GetMouseButtonDown(0))
				{
					handleEventStarted(Input.mousePosition);
				}
				
				if(Input.GetMouseButtonUp(0))
				{
					handleEventEnded(Input.mousePosition);
				}
				
			}
			else
			{
				if(Input.touchCount == 1)
				{
					if(Input.GetTouch(0).phase == TouchPhase.Began)
					{
						handleEventStarted(Input.GetTouch(0).position);
					}
				}
				if(Input.touchCount == 1)
				{
					// A cancelled touch counts as a release, so it still opens achievements if it
					// lies over the button.
					if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
					{
						handleEventEnded(Input.GetTouch(0).position);
					}
				}
			}
		}
	}
	
	void handleEventStarted( Vector3 eventPosition)
	{
		Ray ray = camera.ScreenPointToRay(eventPosition);
		// The button is matched by the name of the first 2D collider the camera ray meets, not by
		// this object's own collider.
		RaycastHit2D hit = Physics2D.GetRayIntersection(ray);
		
		if (hit.collider != null)
		{
			if(hit.collider.name.Equals("BtnAchievements"))
			{
				transform.GetComponent<SpriteRenderer>().sprite = spriteStateClicked;
			}
		}
	}
	
	void handleEventEnded( Vector3 eventPosition)
	{
		Ray ray = camera.ScreenPointToRay(eventPosition);
		RaycastHit2D hit = Physics2D.GetRayIntersection(ray);
		
		// A release over empty space leaves the sprite unchanged, while a release over any other
		// collider resets it to idle.
		if (hit.collider != null)
		{
			if(hit.collider.name.Equals("BtnAchievements"))
			{
				transform.GetComponent<SpriteRenderer>().sprite = spriteStateIdle;
				if(GameControllerScript.isSoundOn())
				{
					audio.Play();
				}
				
				
				// In demo mode with touch input, both this block and the next one run.
				if(!GameSettingsScript.demoMode || GameSettingsScript.touchMode)
				{
					loadingClockGroup.showLoadingClock();
					
					// The coroutine is looked up by this name string, so the string must match the
					// method name.
					StartCoroutine("OpenAchievementsAndroid");
										
				}
				
				
				if(GameSettingsScript.demoMode)
				{
					loadingClockGroup.gameObject.SetActive(true);
					loadingClockGroup.showNotAvailableMessageThenClose();
				}
				
			}
			else
			{
				transform.GetComponent<SpriteRenderer>().sprite = spriteStateIdle;
			}
		}
	}
	
	/// <summary>
	/// Yields frames for 300 ms, then sets a flag on the AchievementManager singleton.
	/// </summary>
	IEnumerator OpenAchievementsFacebook()
	{
		Stopwatch stopwatch = new Stopwatch();
		
		stopwatch.Start();
		
		while(stopwatch.ElapsedMilliseconds < 300)
		{
			yield return null;	
		}
		
		AchievementManager.i.showAchievementsGui = true;

		stopwatch.Stop();

	}
	
	/// <summary>
	/// Same steps as OpenAchievementsAndroid, but it tests Social.localUser.authenticated, so it
	/// does not depend on the Play Games platform being active.
	/// </summary>
	IEnumerator OpenAchievementsIos()
	{
		Stopwatch stopwatchBegin = new Stopwatch();
		
		stopwatchBegin.Start();
		while(stopwatchBegin.ElapsedMilliseconds < 300)
		{
			yield return null;	
		}
		stopwatchBegin.Stop();
		
		if(CheckForInternetConnection()== false)
		{
			Debug.Log("NO INTERNET");
			
			
			Stopwatch stopwatchEnd = new Stopwatch();
			
			loadingClockGroup.showNoInternetMessage();
			stopwatchEnd.Start();
			while(stopwatchEnd.ElapsedMilliseconds < 500)
			{
				yield return null;	
			}
			
			stopwatchEnd.Stop();
			
			loadingClockGroup.hideLoadingClock();
			
			yield break;
			
		}
		
		Debug.Log("INTERNET");
		
		bool wasAuthenticating = false;
		
		if(!Social.localUser.authenticated)
		{
			
			Social.localUser.Authenticate((bool success) => {
				
				if (success)
				{
					isLogin = true;
					
					wasAuthenticating = true;
					
					Social.Active.ShowAchievementsUI();
					
					GameControllerScript.saveSocialLoggedIn(1);
					GameControllerScript.saveDontWantSocialLoggedIn(0);
					
				} else {
					
					GameControllerScript.saveDontWantSocialLoggedIn(1);
				}
				
				loadingClockGroup.hideLoadingClock();
				
				UnityEngine.Debug.Log("SOCIAL Authenticate Callback success: " + success);
				
			});
			
		}
		else
		{
			Social.Active.ShowAchievementsUI();
			
			loadingClockGroup.hideLoadingClock();
			
			UnityEngine.Debug.Log ("SOCIAL START LEADERBOARD AUTHENTICATED");
		}
		
		
		Stopwatch stopwatch = new Stopwatch();
		
		stopwatch.Start();
		
		while(stopwatch.ElapsedMilliseconds < 300)
		{
			yield return null;	
		}
		
		stopwatch.Stop();

	}
	
	IEnumerator OpenAchievementsAndroid()
	{
		Stopwatch stopwatchBegin = new Stopwatch();
		
		stopwatchBegin.Start();
		// Frames keep running for 300 ms before the connection check, which blocks this thread for
		// up to its 5 s timeout.
		while(stopwatchBegin.ElapsedMilliseconds < 300)
		{
			yield return null;	
		}
		stopwatchBegin.Stop();
		
		if(CheckForInternetConnection()== false)
		{
			Debug.Log("NO INTERNET");
			
			
			Stopwatch stopwatchEnd = new Stopwatch();
			
			// With no connection the message stays up for 500 ms, then the clock is hidden and the
			// coroutine ends without touching Social.
			loadingClockGroup.showNoInternetMessage();
			stopwatchEnd.Start();
			while(stopwatchEnd.ElapsedMilliseconds < 500)
			{
				yield return null;	
			}
			
			stopwatchEnd.Stop();
			
			loadingClockGroup.hideLoadingClock();
			
			yield break;
			
		}
		
		Debug.Log("INTERNET");
		
		bool wasAuthenticating = false;
		
		// The cast throws InvalidCastException unless Social.Active is a PlayGamesPlatform.
		if(((PlayGamesPlatform)Social.Active).IsAuthenticated())
		{
			Social.Active.ShowAchievementsUI();
			
			loadingClockGroup.hideLoadingClock();
			
			UnityEngine.Debug.Log ("SOCIAL START LEADERBOARD AUTHENTICATED");
		}
		else
		{
			
			// The callback may run after this coroutine has moved on. It hides the clock in both
			// outcomes, and on failure it stores the opt-out flag.
			Social.localUser.Authenticate((bool success) => {
				
				if (success)
				{
					isLogin = true;
					
					wasAuthenticating = true;
					
					Social.Active.ShowAchievementsUI();
					
					GameControllerScript.saveSocialLoggedIn(1);
					GameControllerScript.saveDontWantSocialLoggedIn(0);
					
				} else {
					
					GameControllerScript.saveDontWantSocialLoggedIn(1);
				}
				
				loadingClockGroup.hideLoadingClock();
				
				UnityEngine.Debug.Log("SOCIAL Authenticate Callback success: " + success);
				
			});
			
		}
		
		
		// This wait starts as soon as Authenticate returns, not when its callback fires.
		Stopwatch stopwatch = new Stopwatch();
		
		stopwatch.Start();
		
		while(stopwatch.ElapsedMilliseconds < 300)
		{
			yield return null;	
		}
		
		stopwatch.Stop();
	}
	
	
	/// <summary>
	/// Any exception, including a timeout after 5000 ms or an error HTTP status, yields false. Any
	/// response is disposed without its body being read.
	/// </summary>
	public static bool CheckForInternetConnection()
	{
		try
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://google.com");
			request.Timeout = 5000;
			using (request.GetResponse())
				return true;
		}
		catch
		{
			return false;
		}
	}
	
	
	/// <summary>
	/// Determines whether there is a connection to a specific URI (default is google).
	/// </summary>
	/// <param name="hostedURL">The URI to attempt a request to</param>
	/// <returns>
	/// <c>true</c> if this instance is connected to the specified hostedURL, otherwise <c>false</c>.
	/// </returns>
	
	public static bool IsConnected(string hostedURL="http://www.google.com" ) 
	{			
		// An unreachable host or an error status (WebException) answers false too.
		try
		{ 
			// A malformed address throws UriFormatException from WebRequest.Create, which neither
			// catch block handles.
			string HtmlText = GetHtmlFromUri(hostedURL); 
			
			if(HtmlText == string.Empty )
				return false;
			else
				return true;
			
		} 
		catch(IOException ) 
		{ 
			return false; 
		}
		catch(WebException)
		{
			return false;
		}
	}
	
	
	/// <summary>
	/// Gets the html from URI, if any text can be retrieved the connection is valid.
	/// </summary>
	/// <param name="resource">The URI to attempt a request to</param>
	/// <returns>
	/// The html from URI. if string.empty it usually means a failed request.
	/// </returns>
	public static string GetHtmlFromUri(string resource)
	{
		string html = string.Empty;
		HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
		using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
		{
			// Only statuses 200 through 298 are read. A 204 reply, for example, is a success with
			// an empty body, so IsConnected returns false for it.
			bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
			if (isSuccess)
			{
				using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
				{
					html = reader.ReadToEnd();
				}
			}
		}
		return html;    
	}
	
}
