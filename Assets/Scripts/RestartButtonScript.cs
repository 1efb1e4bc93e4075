using UnityEngine;

/// <summary>
/// "BtnRestart": starts the level again.
/// </summary>
public class RestartButtonScript : MonoBehaviour {

	public void restartTheGame() {
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}
}
