using UnityEngine;
using Holoville.HOTween;

public class AnimationBubblesTextScript : MonoBehaviour {

	public float tweenDelay = 0.9f;
	public float tweenTime = 1.0f;
	
	// Use this for initialization
	void Start () {
	
		// The target is a fixed offset from the parent's world position, read once at Start. A
		// later parent move does not retarget the tween.
		TweenParms parms = new TweenParms()
			.Prop("position", new Vector3(-1.211248f + transform.parent.position.x, -0.5215865f + transform.parent.position.y, 0))
				.Ease(EaseType.EaseOutBack)
					.Delay(tweenDelay);
		
		// Tween a field, a property, a sequence, a path, anything!
		HOTween.To(gameObject.transform, tweenTime, parms);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
