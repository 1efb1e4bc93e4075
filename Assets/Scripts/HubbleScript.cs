/*
 * Pushes the object's 2D rigidbody once at start, up and right.
 */
using UnityEngine;

public class HubbleScript :  MonoBehaviour
{
    public void Start () {
		rigidbody2D.AddForce(new Vector2(130f, 110f));

	}
   
    public void Update () {
	}
}
