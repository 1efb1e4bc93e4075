using UnityEngine;

public class BrowserCommunicationJS : MonoBehaviour
{
	/* Start is called on the frame when a script is enabled just before 
    * any of the Update methods are called the first time.
    */
    public void Start ()
    {
	
	}
	
	/* Update is called once per frame.
     */
    public void Update ()
    {
	
	}

    /// <summary>
    /// The page calls this when its ad ends: the pending action resumes.
    /// </summary>
    public void callRestartGameAfterTheAd (){
		AdRotator.i.restartGameAfterTheAd();
	}
}
