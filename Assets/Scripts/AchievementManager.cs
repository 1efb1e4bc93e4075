using UnityEngine;

/// <summary>
/// Holds the flag that asks for the achievements GUI.
/// </summary>
public class AchievementManager : MonoBehaviour {

	public static AchievementManager i;

	public bool showAchievementsGui = false;

	void Awake () {
		i = this;
	}
}
