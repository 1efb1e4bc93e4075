using UnityEngine;

public class AnimationLenseScript : MonoBehaviour {

	// world x of the lens's left edge
	public float leftBorder;
}
