using UnityEngine;

// This script controls the ball's flight.
// The Start() function gives the ball a push at the beginning of the game in a randomly chosen direction.
// The OnCollisionEnter2D() function adjusts the ball's vertical velocity based on the paddle's vertical movement so that the player can control the ball.
public class BallControl : MonoBehaviour
{
    public void Start ()
    {
        // The int overload excludes the upper bound, so r is 0 or 1, and r < 0.5f holds only for
        // 0: an even left/right split.
        int r = Random.Range(0, 2);
        if (r < 0.5f)
        {
            Debug.Log ("Shoot right");
            rigidbody2D.AddForce (new Vector2 (80,10));
        }
        else {
            Debug.Log ("Shoot left");
            rigidbody2D.AddForce (new Vector2 (-80,-10));		
        }
    }

    public void OnCollisionEnter2D (Collision2D colInfo) {
        if (colInfo.collider.tag == "Player")
        {
            // Keeps half the ball's vertical speed and adds a third of the paddle's. For example,
            // ball 4 and paddle 6 give 2 + 2 = 4.
            float yVel = GetComponent<Rigidbody2D>().velocity.y/2 + colInfo.collider.rigidbody2D.velocity.y/3;
            rigidbody2D.velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, yVel);
        }
    }
}
