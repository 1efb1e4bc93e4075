using UnityEngine;

/// <summary>
/// The main menu's button to the premium version.
/// </summary>
public class GetPremiumButtonScript : MonoBehaviour {
}
