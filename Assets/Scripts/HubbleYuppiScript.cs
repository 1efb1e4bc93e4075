/*
 * Plays one of two clips chosen at random on the attached audio source, pitched lower while matrix
 * mode is on, unless sound was off when Start ran.
 */
using UnityEngine;

public class HubbleYuppiScript : MonoBehaviour
{
	public AudioClip yuppi1;
	public AudioClip yuppi2;
	public MatrixButtonScript matrixButtonScript;
	private bool isSoundOn=true;
	// Use this for initialization
	void Start ()
	{
		isSoundOn = GameControllerScript.isSoundOn ();
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	public void playYuppi()
	{
		if(isSoundOn)
		{
			// The integer overload excludes the upper bound, so this yields only 0 or 1.
			int random = Random.Range(0,2);
			AudioClip yuppi = yuppi1;
			if(random==0)
			{
				yuppi=yuppi1;
			}
			else if(random==1)
			{
				yuppi=yuppi2;
			}
			else if(random==2)
			{
				yuppi=yuppi2;
			}
			
			if(matrixButtonScript.isMatrix==true)
			{
				audio.pitch=0.5f;
			}
			else
			{
				audio.pitch=1.2f;
			}
			audio.clip=yuppi;
			audio.Play();
		}
	}
}
