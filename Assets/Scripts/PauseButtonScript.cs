using UnityEngine;

/// <summary>
/// "BtnPause": stops and restarts game time.
/// </summary>
public class PauseButtonScript : MonoBehaviour {

	public void pauseGame(bool value) {
		Time.timeScale = 0;
	}

	public void unpauseGame(bool value) {
		Time.timeScale = 1;
	}
}
