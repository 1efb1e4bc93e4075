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
    /// The body is empty, so calling this hook has no effect.
    /// </summary>
    public void callRestartGameAfterTheAd (){
		
	}
}
