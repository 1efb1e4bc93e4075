using UnityEngine;
using Xunit;

public class PlaySceneTest : GameTest {
	[Fact]
	public void hubbleIsLaunchedOnceAtStart() {
		GameObject hubble = add("hubble");
		Rigidbody2D body = hubble.AddComponent<Rigidbody2D>();
		hubble.AddComponent<HubbleScript>();
		frames(1);
		Assert.Equal(130 * Time.fixedDeltaTime, body.velocity.x, 4);
		Assert.Equal(110 * Time.fixedDeltaTime - 9.81f * Host.frameTime, body.velocity.y, 4);
		frames(30);
		Assert.Equal(130 * Time.fixedDeltaTime, body.velocity.x, 4);
	}
}
