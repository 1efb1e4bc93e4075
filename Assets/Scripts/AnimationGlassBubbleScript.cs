/*
 * Animates a bubble's scale with HOTween and plays a random pop sound as each tween starts. After
 * the opening tween it can sign in to Google Play Games and report the four stored high scores to
 * their leaderboards. It records the login outcome in GameControllerScript so later launches know
 * whether to try again. A Facebook path reads the player's remote score, keeps the larger of
 * remote and local, and posts the local one when it is not beaten. Two pop sequences shrink and
 * regrow the bubble; one ends by loading scene 1.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.OurUtils;

public class AnimationGlassBubbleScript : MonoBehaviour {

	public AudioClip audioPop1;
	public AudioClip audioPop2;
	public AudioClip audioPop3;
	public AudioClip audioPop4;
	
	public float tweenDelay = 2f;
	public float tweenTime = 1.0f;
	public float tweenScale = 0.7f;
	
	/// <summary>
	/// Gates the intro tween in Start; startSocialAuthenticate chains social sign-in onto that
	/// tween's completion.
	/// </summary>
	public bool startOnAwake = true;
	
	public bool startSocialAuthenticate = false;
	
	public HighScoreTextScript highScoreTextScript;
	
	// Use this for initialization
	void Start () {
	
		if(startOnAwake)
		{
			// Grows to a uniform tweenScale with a bounce after tweenDelay; the pop sound fires
			// when the tween begins, not when it lands.
			TweenParms parms = new TweenParms()
				.Prop("localScale", new Vector3(tweenScale, tweenScale, tweenScale))
					.Ease(EaseType.EaseOutBounce)
					.Delay(tweenDelay)
					.OnPlay(playBubbleSound);
			
			if(startSocialAuthenticate)
			{
				parms.OnComplete(StartSocialAuthenticate);
			}
			
			
			// Tween a field, a property, a sequence, a path, anything!
			HOTween.To(gameObject.transform, tweenTime, parms);
		}
	}
	
	void StartSocialAuthenticate()
	{
		// && binds tighter than ||, so this runs when the user is logged in and has not opted out,
		// or when the first-start flag is not yet set. On a first launch it runs regardless, and
		// after the flag is saved below only the login test decides.
		if(GameControllerScript.isSocialLoggedIn() && 
		   GameControllerScript.isDontWantSocialLoggedIn() == false || GameControllerScript.wasFirstStart() == false) // IF SOCIAL IN AND WAS LOGGED IN
		{
			GameControllerScript.saveWasFirstStart(1);

			// The cast throws InvalidCastException unless the active social platform is Play
			// Games.
			if(((PlayGamesPlatform)Social.Active).IsAuthenticated())
			{
				updateHighScoresAndroid();
			}
			else
			{
				// A failure sets the opt-out flag, and with the first-start flag already saved,
				// later automatic attempts are skipped.
				Social.localUser.Authenticate((bool success) => {
					
					if (success) {
						
						updateHighScoresAndroid();
						
						GameControllerScript.saveSocialLoggedIn(1);
						GameControllerScript.saveDontWantSocialLoggedIn(0);
						
					} else {
						
						GameControllerScript.saveDontWantSocialLoggedIn(1);
					}
					
					UnityEngine.Debug.Log("SOCIAL Authenticate Callback success: " + success);
					
				});
			}

		}
	}

	public void updateHighScoresFB()
	{
		CallFbGetScore(GameControllerScript.getHighScore());
	}

	private void CallFbGetScore(int score)
	{
		PrintFbStatusToCanvas("CallFbGetScore");
		
		FB.API("/me/scores/", Facebook.HttpMethod.GET, CallbackGetScores);

	}
	
	void CallbackGetScores(FBResult result)
	{
		PrintFbStatusToCanvas("CallFbGetScore responsePRE");

		string lastResponse = "ntn";

		// On error the local high score is posted, but only when it is above 0.
		if (!string.IsNullOrEmpty(result.Error))
		{
			lastResponse = "Error Response:\n" + result.Error;

			if(GameControllerScript.getHighScore() > 0)
			{
				CallFbPostScore(GameControllerScript.getHighScore());
				PrintFbStatusToCanvas("CallbackGet WAS ERROR, POST SCORES");
			}
		}
		else
		{
			lastResponse = "Success Response:\n" + result.Text;

			PrintFbStatusToCanvas("CallbackGet lastResponse: " + lastResponse);

			getScoreFromJsonString(result.Text);
		}

		PrintFbStatusToCanvas("CallFbGetScore response: " + lastResponse);
	}

	private void getScoreFromJsonString(string json)
	{

		JSONObject r = new JSONObject (json);
		JSONObject data = r.GetField ("data");

		int score = 0;

		Debug.Log(">>>>>>>>>>>>>>>>>> GET SCORE FROM JSON STRING DATA SIZE: " + data.list.Count);
		
		// Each entry overwrites score, so the last entry that parses wins; an entry without a
		// usable score throws and is skipped, keeping the previous value.
		foreach (JSONObject d in data.list)
		{

				try
				{
					 score = (int)d.GetField("score").n;
					Debug.Log(">>>>>>>>>>>>>>>>>> GET SCORE FROM JSON SCORE: " + score);
				} catch (System.Exception) {
				
				}
		}


		// Example: remote 120 and local 80 saves 120 and refreshes the text. Remote 80 and local
		// 80 takes the else branch and posts 80; this branch posts even a local score of 0.
		if (score > GameControllerScript.getHighScore()) {
			GameControllerScript.saveHighScore(score);
			highScoreTextScript.refreshTextScore();
			
			PrintFbStatusToCanvas("getScoreFromJsonString score: " + score + " > game.HS: " + GameControllerScript.getHighScore());
			
		} else {
			PrintFbStatusToCanvas("getScoreFromJsonString CallFbPostScore");
			CallFbPostScore(GameControllerScript.getHighScore());
		}
	}

	private void CallFbPostScore(int score)
	{
        // Sent as the form field score, with the value as a string.
        var scoreObject = new Dictionary<string, string>();
        scoreObject.Add("score", score.ToString());

		
		Debug.Log("POST FB SCORE " + score.ToString());
		PrintFbStatusToCanvas("POST FB SCORE " + score.ToString());
        FB.API("/me/scores/", Facebook.HttpMethod.POST, Callback, scoreObject);
	}
	
	public static void PrintFbStatusToCanvas(string status)
	{
	}

	void Callback(FBResult result)
	{
		string lastResponse = string.Empty;
		if (!string.IsNullOrEmpty(result.Error))
		{
			lastResponse = "Error Response:\n" + result.Error;
		}
		else
		{
			lastResponse = "Success Response:\n" + result.Text;
		}
		
		Debug.Log("POST FB SCORE RESPONSE: " + lastResponse);

		PrintFbStatusToCanvas("POST FB SCORE RESPONSE: " + lastResponse);
	}
	
	private void updateHighScoresAndroid()
	{
		// Each of the four modes is reported only when its stored score is above 0. The result
		// callbacks are empty, so a failed report is not retried.
		int scoreNormal = GameControllerScript.getHighScore();
		
		if(scoreNormal > 0)
		{
			Social.ReportScore(scoreNormal, Achievements.HS_NORMAL_MODE_ID, (bool success) => {});
		}
		
		int scoreNoPodloga = GameControllerScript.getNoPodlogaHS();
		
		if(scoreNoPodloga > 0)
		{
			Social.ReportScore(scoreNoPodloga, Achievements.HS_NO_PODLOGA_ID, (bool success) => {});
		}

		int scoreYellowRider = GameControllerScript.getYellowRiderHS();

		if(scoreYellowRider > 0)
		{
			Social.ReportScore(scoreYellowRider, Achievements.HS_YELLOW_RIDER_ID, (bool success) => {});
		}

		int scoreInfiniteTW = GameControllerScript.getInfiniteTimeWarpHS();

		if(scoreInfiniteTW > 0)
		{
			Social.ReportScore(scoreInfiniteTW, Achievements.HS_INFINITE_TW_MODE_ID, (bool success) => {});
		}
	}

	private void updateHighScoresIos()
	{
		int scoreNormal = GameControllerScript.getHighScore();
		
		if(scoreNormal > 0)
		{
			Social.ReportScore(scoreNormal, Achievements.HS_NORMAL_MODE_ID, (bool success) => {});
		}
		
		int scoreNoPodloga = GameControllerScript.getNoPodlogaHS();
		
		if(scoreNoPodloga > 0)
		{
			Social.ReportScore(scoreNoPodloga, Achievements.HS_NO_PODLOGA_ID, (bool success) => {});
		}
		
		int scoreYellowRider = GameControllerScript.getYellowRiderHS();

		if(scoreYellowRider > 0)
		{
			Social.ReportScore(scoreYellowRider, Achievements.HS_YELLOW_RIDER_ID, (bool success) => {});
		}

		int scoreInfiniteTW = GameControllerScript.getInfiniteTimeWarpHS();

		if(scoreInfiniteTW > 0)
		{
			Social.ReportScore(scoreInfiniteTW, Achievements.HS_INFINITE_TW_MODE_ID, (bool success) => {});
		}
	}

	public void animatePopNoDelay(float customSpeed)
	{
		// Shrinks x and y by 0.05 over customSpeed seconds while z stays at tweenScale, then
		// chains to animatePopOutComplete.
		TweenParms parms = new TweenParms()
			.Prop("localScale", new Vector3(tweenScale - 0.05f, tweenScale - 0.05f, tweenScale))
				.OnPlay(playBubbleSound)
					.OnComplete(animatePopOutComplete);
		
		// Tween a field, a property, a sequence, a path, anything!
		HOTween.To(gameObject.transform, customSpeed, parms);
	}
	
	public void animatePopOutComplete()
	{
		// After a 3 s delay, collapses x and y to 0 over 0.7 s, then loads the scene with build
		// index 1.
		TweenParms parms = new TweenParms()
			.Prop("localScale", new Vector3(0, 0, tweenScale))
				.Delay(3.0f)
					.OnComplete(loadS1);
		
		// Tween a field, a property, a sequence, a path, anything!
		HOTween.To(gameObject.transform, 0.7f, parms);
	}
	
	void loadMainMenu()
	{

		Application.LoadLevel("main_menu");

	}
	
	void loadS1()
	{
		Application.LoadLevel(1);
	}
	
	public void animatePopNoDelay()
	{
		// With tweenScale 0.7, x and y go to 0.65 over 0.3 s, then animatePopOut takes them to
		// 0.75, ending larger than the starting size.
		TweenParms parms = new TweenParms()
			.Prop("localScale", new Vector3(tweenScale - 0.05f, tweenScale - 0.05f, tweenScale))
				.OnPlay(playBubbleSound)
					.OnComplete(animatePopOut);
		
		// Tween a field, a property, a sequence, a path, anything!
		HOTween.To(gameObject.transform, 0.3f, parms);
	}
	
	public void animatePopOut()
	{
		TweenParms parms = new TweenParms()
			.Prop("localScale", new Vector3(tweenScale + 0.05f, tweenScale + 0.05f, tweenScale));
		
		// Tween a field, a property, a sequence, a path, anything!
		HOTween.To(gameObject.transform, 0.3f, parms);
	}

	// sound
	void playBubbleSound()
	{
		if(GameControllerScript.isSoundOn())
		{
			// Range with int arguments excludes the upper bound, so rnd is 0 to 3 and selects
			// audioPop1 to audioPop4.
			int rnd = UnityEngine.Random.Range(0, 4);
			AudioClip currentAudio = audioPop1;
			
			if(rnd == 0)
			{
			}	
			else if(rnd == 1)
			{
				currentAudio = audioPop2;
			}
			else if(rnd == 2)
			{
				currentAudio = audioPop3;
			}
			else if(rnd == 3)
			{
				currentAudio = audioPop4;
			}
			
			// Component.audio is null when no AudioSource is attached, and then no sound plays.
			if(audio != null)
			{
				audio.clip = currentAudio;
				audio.Play();
			}
		}	
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
