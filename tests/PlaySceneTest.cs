/*
 * Tests for the play scene's scripts, run frame by frame on objects built in code: the hubble's
 * launch, the camera's follow and zoom, the yuppi sound and the ball's push and paddle hits. Each
 * test builds its objects with add, calls frames to step them, and reads velocities, camera values
 * or audio state.
 */
using UnityEngine;
using Xunit;

public class PlaySceneTest : GameTest {
	[Fact]
	public void hubbleIsLaunchedOnceAtStart() {
		GameObject hubble = add("hubble");
		Rigidbody2D body = hubble.AddComponent<Rigidbody2D>();
		hubble.AddComponent<HubbleScript>();
		frames(1);
		// One launch force of 130 over one fixed step gives a velocity of 130 * fixedDeltaTime; y
		// also loses one frame of gravity.
		Assert.Equal(130 * Time.fixedDeltaTime, body.velocity.x, 4);
		Assert.Equal(110 * Time.fixedDeltaTime - 9.81f * Host.frameTime, body.velocity.y, 4);
		frames(30);
		// Thirty more frames leave x unchanged, so the push is given only once.
		Assert.Equal(130 * Time.fixedDeltaTime, body.velocity.x, 4);
	}

	[Fact]
	public void cameraFollowsHubbleOneStepAheadAndNeverBelowZero() {
		Rigidbody2D hubble = playScene();
		hubble.velocity = new Vector2(3, 0);
		frames(1);
		// The camera sits where hubble will be after one more fixed step: position plus 3 *
		// fixedDeltaTime.
		Assert.Equal(hubble.transform.position.x + 3 * Time.fixedDeltaTime, Camera.main.transform.position.x, 4);
		hubble.velocity = new Vector2(-300, 0);
		frames(2);
		// At -300 the camera would move far left, but it stops at 0.
		Assert.Equal(0, Camera.main.transform.position.x);
	}

	[Fact]
	public void cameraZoomsOutWhileHubbleClimbsNearTheTopAndBackInAsItFalls() {
		Rigidbody2D hubble = playScene();
		frames(1);
		hubble.transform.position = new Vector3(0, 6, 0);
		hubble.velocity = new Vector2(0, 0.001f);
		// Hubble starts high at y = 6 and climbs slowly, so after 60 frames the view must be
		// larger and raised.
		frames(60);
		Assert.True(Camera.main.orthographicSize > 5.5f);
		Assert.True(Camera.main.transform.position.y > 0.5f);
		hubble.transform.position = new Vector3(0, -3.5f, 0);
		hubble.velocity = new Vector2(0, -0.001f);
		frames(600);
		// After 600 frames of falling from the floor height, size and height are back to 5 and 0,
		// to one decimal place.
		Assert.Equal(5, Camera.main.orthographicSize, 1);
		Assert.Equal(0, Camera.main.transform.position.y, 1);
	}

	// camera, floor (podloga) and hubble as the play scene holds them; no gravity, so each test
	// moves hubble itself
	static Rigidbody2D playScene() {
		GameObject cam = add("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		GameObject podloga = add("podloga", 0, -4.5f);
		podloga.AddComponent<BoxCollider2D>().size = new Vector2(40, 1);
		GameObject hubble = add("hubble", 0, -3.5f);
		hubble.AddComponent<CircleCollider2D>();
		Rigidbody2D body = hubble.AddComponent<Rigidbody2D>();
		body.gravityScale = 0;
		CameraScript script = cam.AddComponent<CameraScript>();
		script.hubble = hubble.transform;
		script.podloga = podloga.transform;
		return body;
	}

	[Theory]
	[InlineData(true, 0.5f)]
	[InlineData(false, 1.2f)]
	public void yuppiPlaysAtTheModesPitch(bool matrix, float pitch) {
		HubbleYuppiScript yuppi = yuppiScript();
		yuppi.matrixButtonScript.isMatrix = matrix;
		frames(1);
		yuppi.playYuppi();
		Assert.Equal(pitch, yuppi.audio.pitch);
		Assert.Contains(yuppi.audio.clip.name, new[] { "yuppi1", "yuppi2" });
		Assert.True(yuppi.audio.isPlaying);
	}

	[Fact]
	public void yuppiIsSilentWhenTheSoundWasOffAtStart() {
		HubbleYuppiScript yuppi = yuppiScript();
		// The sound setting is turned back on before playYuppi, so silence shows it was read on
		// the first frame.
		PlayerPrefs.SetInt("sound_on", 0);
		frames(1);
		PlayerPrefs.SetInt("sound_on", 1);
		yuppi.playYuppi();
		Assert.False(yuppi.audio.isPlaying);
	}

	static HubbleYuppiScript yuppiScript() {
		GameObject hubble = add("hubble");
		hubble.AddComponent<AudioSource>();
		HubbleYuppiScript yuppi = hubble.AddComponent<HubbleYuppiScript>();
		yuppi.yuppi1 = new AudioClip { name = "yuppi1" };
		yuppi.yuppi2 = new AudioClip { name = "yuppi2" };
		yuppi.matrixButtonScript = hubble.AddComponent<MatrixButtonScript>();
		return yuppi;
	}

	[Fact]
	public void ballIsPushedAtStartAndOnlyThePlayersPaddleSteersIt() {
		GameObject ball = add("ball");
		Rigidbody2D body = ball.AddComponent<Rigidbody2D>();
		body.gravityScale = 0;
		BallControl control = ball.AddComponent<BallControl>();
		frames(1);
		// An 80 push over one step, with x of either sign, hence Abs.
		float push = 80 * Time.fixedDeltaTime;
		Assert.Equal(push, Mathf.Abs(body.velocity.x), 4);
		// The push's y is one eighth of its x.
		Assert.Equal(body.velocity.x / 8, body.velocity.y, 4);

		GameObject paddle = add("Paddle");
		paddle.tag = "Player";
		paddle.AddComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
		body.velocity = new Vector2(push, 4);
		// The collision is called directly with a built Collision2D whose collider is the
		// paddle's.
		control.OnCollisionEnter2D(new Collision2D { collider = paddle.AddComponent<BoxCollider2D>() });
		Assert.Equal(push, body.velocity.x, 4);
		Assert.Equal(4, body.velocity.y, 4);
		paddle.tag = "Wall";
		paddle.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 30);
		control.OnCollisionEnter2D(new Collision2D { collider = paddle.GetComponent<BoxCollider2D>() });
		Assert.Equal(4, body.velocity.y, 4);
	}
}
