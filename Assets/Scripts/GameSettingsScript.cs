/// <summary>
/// Input and demo settings: mouse input unless touchMode is set.
/// </summary>
public static class GameSettingsScript {
	public static bool touchMode = false;
	public static bool demoMode = false;
}
