using UnityEngine;

/// <summary>
/// Reads the sound setting every frame, so toggling sound elsewhere starts or stops the menu music
/// without reloading the scene.
/// </summary>
public class AAMainMenuActivityScript : MonoBehaviour {
	//audio setting
	private bool isSoundOn;

	//loading flag
	public bool isLoadingOn = false;
	//get premium button
	private GetPremiumButtonScript getPremiumButtonScript;
	public GameObject getPremiumGroup;
	
	void Awake () {
		Resources.UnloadUnusedAssets();
		GameControllerScript.saveFullVersion (1);
	}
	void Start() {
		getPremiumButtonScript = GameObject.Find ("GetPremiumButton").GetComponent<GetPremiumButtonScript>();
		isSoundOn = GameControllerScript.isSoundOn ();

		GooglePlayGames.PlayGamesPlatform.Activate ();
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled=true;

	}
	
	public void stopPlayingAudio() {
		GetComponent<AudioSource>().Stop();
	}

	void OnApplicationFocus () {
		FBStartSceneScript.DisableNavUI ();
	}

	// Update is called once per frame
	void Update () {	
		isSoundOn = GameControllerScript.isSoundOn();
		
		if(!GetComponent<AudioSource>().isPlaying) {
			if (isSoundOn && !isLoadingOn) GetComponent<AudioSource>().Play ();
		} else {
			if (!isSoundOn) GetComponent<AudioSource>().Stop ();
		}

		//handle the keyboard and back button on android
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Chartboost sees the back key first. When it returns true, the key is left to it and
			// the menu does nothing else this frame.
			bool eatNextEscape = Chartboost.CBBinding.onBackPressed();
			if (eatNextEscape) {
				return;
			}

			// only when the modal to access premium version is not open
			if (!getPremiumGroup.activeSelf) {
				// Full version quits at once. Otherwise the exit ad is shown only when one is
				// cached, and the game quits when none is.
				AdRotator.i.destroyButtonReferences ();
				if(GameControllerScript.isFullVersion()) {
					Application.Quit ();
				} else if(AdRotator.i.hasCachedAds()) {
					AdRotator.i.showTheAd (AdRotator.MAIN_MENU_EXIT);
				} else {
					Application.Quit ();
				}
			}
		}
	}
}
