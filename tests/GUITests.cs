/*
 * Tests the main menu reached by a fresh start: touching the coin quad, double-tapping the quad at
 * 340 160, and how the shared quad mesh follows changes made to a GUIQuadObj. Run.Cmd restarts by
 * default, so each test begins from the same start.
 */
using UnityEngine;
using Xunit;

public class GUITests
{
	[Fact]
	public void CoinTapSoundsShowsEffectsAndSleepsTheSpringUntilItWakes()
	{
		var o = Run.Cmd("wait 0.1\ntap 140 160\nscreen");
		Assert.Contains("sound: Custard sndTouched", o);
		Assert.Contains("quad Particle0 tap 140 160", o);
		Assert.Contains("quad Trail0 tap 140 160", o);
		var coin = Run.Find<Rigidbody>("Custard");
		Assert.True(coin.IsSleeping());
		// The spring stays asleep 4.8 after the tap and is awake by 5.1.
		Run.Cmd("wait 4.8", false);
		Assert.True(coin.IsSleeping());
		Run.Cmd("wait 0.3", false);
		Assert.False(coin.IsSleeping());
	}

	[Fact]
	public void DoubleTapWithinTheTimeLoadsTheCoinsLevelAndASlowOneDoesNot()
	{
		Run.Cmd("wait 0.1\ntap 340 160\nwait 1\ntap 340 160");
		Assert.Equal("MainMenu", Engine.level);
		Run.Cmd("tap 340 160", false);
		Assert.Equal("ParentMenu", Engine.level);
	}

	[Fact]
	public void QuadChangesReachTheMeshAndTouchesReachTheTopmostQuad()
	{
		Run.Cmd("wait 0.1");
		var mesh = Run.Find<MeshFilter>("QuadsButtons").mesh;
		var coin = Run.Find<GUIQuadObj>("Custard");
		int v = coin.Sprite.mv1;
		Assert.Equal(new Vector3(80, 220), mesh.vertices[v]);

		coin.transform.position = new Vector3(200, 100);
		coin.Sprite.color = new Color(1, 0, 0);
		var effect = Run.Find<GUIQuadObj>("Particle2");
		effect.transform.position = coin.transform.position;
		effect.Hide(false);
		Run.Cmd("wait 0.1", false);
		// The vertex sits at the coin's x − 60, y + 60, so moving the coin to (200, 100) puts it
		// at (140, 160) after one frame.
		Assert.Equal(new Vector3(140, 160), mesh.vertices[v]);
		Assert.Equal(0, mesh.colors[coin.Sprite.cv4].g);
		// the effect lies under the coin, on the lower layer
		Assert.Contains("sound: Custard", Run.Cmd("tap 200 100", false));

		coin.Hide(true);
		Run.Cmd("wait 0.1", false);
		Assert.Equal(Vector3.zero, mesh.vertices[v + 2]);
		Assert.DoesNotContain("sound: Custard", Run.Cmd("tap 200 100", false));
	}
}
