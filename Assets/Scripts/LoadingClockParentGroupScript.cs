/*
 * Shows and hides a loading clock and two messages for other scripts; hideLoadingClock hides all
 * three at once.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Group of the loading clock and its messages; it shows and hides its children.
/// </summary>
public class LoadingClockParentGroupScript : MonoBehaviour {

	public GameObject loadingClock;
	public GameObject noInternetMessage;
	public GameObject notAvailableMessage;

	public void showLoadingClock() {
		loadingClock.SetActive (true);
	}

	public void hideLoadingClock() {
		loadingClock.SetActive (false);
		noInternetMessage.SetActive (false);
		notAvailableMessage.SetActive (false);
	}

	public void showNoInternetMessage() {
		noInternetMessage.SetActive (true);
	}

	public void showNotAvailableMessageThenClose() {
		notAvailableMessage.SetActive (true);
		StartCoroutine ("closeAfterDelay");
	}

	/// <summary>
	/// Checks once a frame until 1.5 s of game time have passed, then hides the children and this
	/// whole group; a timeScale of 0 keeps it waiting.
	/// </summary>
	IEnumerator closeAfterDelay() {
		float closeTime = Time.time + 1.5f;
		while (Time.time < closeTime) {
			yield return null;
		}
		hideLoadingClock ();
		gameObject.SetActive (false);
	}
}
