/*
 * Checks that in 1 s the background offset reaches 0.5 and the tile moves 1 unit left and wraps by
 * its 20-unit width, and that the title eases from y 6 down to 3.
 */
using UnityEngine;
using Xunit;

// The backgrounds and the title
public class SceneryTests {

	[Fact]
	public void BackgroundsMoveAndTheTileWraps() {
		Play.Menu();
		Frame.Wait(1);
		Assert.Equal(0.5f, Program.background.GetComponent<Renderer>().material.mainTextureOffset.x, 3);
		Play.At(-1, -4, Program.tile);
		Frame.Wait(18.5f);
		Play.At(-19.5f, -4, Program.tile);
		Frame.Wait(1);
		// At 20.5 s the tile has moved -20.5, which wraps to -0.5.
		Play.At(-0.5f, -4, Program.tile);
	}

	[Fact]
	public void TitleEasesInWithoutOvershoot() {
		Play.Menu();
		Frame.Wait(0.5f);
		Assert.InRange(Program.title.transform.position.y, 3.5f, 5.5f);
		Frame.Wait(10);
		Assert.InRange(Program.title.transform.position.y, 3, 3.001f);
	}
}
