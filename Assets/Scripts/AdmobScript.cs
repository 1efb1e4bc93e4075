using UnityEngine;

/// <summary>
/// Empty behaviour; attaching it has no effect.
/// </summary>
public class AdmobScript : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
	}
}
