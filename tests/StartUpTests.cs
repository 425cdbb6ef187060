/*
 * Checks start-up: shortly after a fresh start the hello sequence shows its background while
 * MainMenu is already the level, and touches set with Input.Set reach InputCommonInfo one
 * Engine.Frame later, from Began to Ended.
 */
using UnityEngine;
using Xunit;

public class StartUpTests
{
	[Fact]
	public void StartShowsHelloSequenceThenMainMenuAndKeepsInput()
	{
		Run.Cmd("wait 0.04");
		var hello = Run.Find<MeshRenderer>("HelloSequence");
		Engine.Frame();
		Assert.Equal("txtHelloSequenceBG", hello.material.mainTexture.name);
		Assert.Equal("MainMenu", Engine.level);
		Assert.Contains("sound: GUI sndTheme", Run.Cmd("wait 0.1", false));

		var info = Run.Find<InputCommonInfo>("StartApp");
		Input.Set(TouchPhase.Began, new Vector2(10, 20));
		Engine.Frame();
		Assert.True(info.TouchBegan && info.IsTouched);
		Assert.Equal(20, info.Position.y);
		Input.Set(TouchPhase.Ended, new Vector2(10, 20));
		Engine.Frame();
		Assert.True(info.TouchEnded && !info.IsTouched);
	}
}
