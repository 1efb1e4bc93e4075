/*
 * Holds an assignable Bubble Transform; Start and Update are empty, so nothing happens.
 */
using UnityEngine;

public class CamScript : MonoBehaviour
{
	public Transform Bubble;

    public void Start()
    {
    }
    
    public void Update()
    {
    }
}
