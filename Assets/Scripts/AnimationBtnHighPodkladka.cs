using UnityEngine;
using Holoville.HOTween;

public class AnimationBtnHighPodkladka : MonoBehaviour {

	public AnimationLenseScript animationLenseScript;
	
	public float toX = -10.27994f;
	public float toY = -0.8825358f;
	
	
	// Use this for initialization
	void Start () {

	}

	/// <summary>
	/// After a 1 s delay, slides left of the lens's left border: 3.2 units on iPad, 2.2 otherwise.
	/// Y comes from toY and z is 0.
	/// </summary>
	public void positionItself()
	{
		if(GameControllerScript.isIpad() == true)
		{
			TweenParms parms = new TweenParms()
				.Prop("position", new Vector3(animationLenseScript.leftBorder - 3.2f, toY, 0))
					.Delay(1f);
			
			// Tween a field, a property, a sequence, a path, anything!
			HOTween.To(gameObject.transform, 1.0f, parms);
		}
		else
		{
			TweenParms parms = new TweenParms()
				.Prop("position", new Vector3(animationLenseScript.leftBorder - 2.2f, toY, 0))
					.Delay(1f);
			
			// Tween a field, a property, a sequence, a path, anything!
			HOTween.To(gameObject.transform, 1.0f, parms);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
