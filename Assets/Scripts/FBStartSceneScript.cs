using UnityEngine;

public static class FBStartSceneScript {

	// hides the system navigation bar: the game runs full screen
	public static void DisableNavUI() {
		Screen.fullScreen = true;
	}
}
