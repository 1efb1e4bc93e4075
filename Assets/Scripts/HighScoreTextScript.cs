/*
 * Writes the saved high score into this object's TextMesh when asked.
 */
using UnityEngine;

public class HighScoreTextScript : MonoBehaviour {

	public void refreshTextScore() {
		GetComponent<TextMesh>().text = GameControllerScript.getHighScore().ToString();
	}
}
