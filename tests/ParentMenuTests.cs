/*
 * Drives the parent menu with taps at fixed screen points and reads what the screen command lists,
 * along with PlayerPrefs, the GUI skin, the menu's AudioSource and the level that gets loaded.
 * Each test starts with Run.Level, so its taps follow the screen size in place unless a size
 * command changes it.
 */
using UnityEngine;
using Xunit;

public class ParentMenuTests
{
	[Fact]
	public void ScreensAreReachedAndLeftAndTheTextScrollsByDragging()
	{
		Assert.Contains("button txtPlay", Run.Level("ParentMenu", "wait 0.1\nscreen"));
		Assert.Contains("button txtHelpOff", Run.Screen("tap 400 45"));
		// Pressing at y 100 and moving to 140 drags by 40, which the listing shows as scroll 40 of
		// 240.
		Assert.Contains("scroll 40 of 240", Run.Screen("tap 140 230\ndown 240 100\nmove 240 140"));
		Assert.Contains("label Game design", Run.Screen("up\ntap 50 35\ntap 340 230"));
		Assert.Contains("button txtPlay", Run.Screen("tap 50 35\ntap 50 35"));
		Assert.Contains("button txtGameBtn", Run.Screen("tap 240 160"));
		Assert.Contains("button txtPlay", Run.Screen("tap 50 35\norient LandscapeRight"));
		Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
	}

	[Fact]
	public void LayoutAndSkinFollowTheScreenWidth()
	{
		// At 1024 by 768 the menuSkiniPad skin and the 1024 background are used, and the
		// background is listed at 512 384, half the screen size.
		Assert.Contains("texture txtParentMenuBG_1024 tap 512 384", Run.Level("ParentMenu", "size 1024 768\nwait 0.1\nscreen"));
		Assert.Equal("menuSkiniPad", GUI.skin.name);
		Run.Level("ParentMenu", "size 960 640\nwait 0.1\ntap 800 90");
		Assert.Contains("texture txtExtrasBG_960", Run.Screen(""));
		Assert.Equal("menuSkiniPhone", GUI.skin.name);
	}

	[Fact]
	public void SettingsAreStoredAndHeard()
	{
		var o = Run.Level("ParentMenu", "wait 0.1\ntap 50 45\ntap 120 45\ntap 195 45\ntap 120 45");
		Assert.Equal(0, PlayerPrefs.GetInt("MusicOn"));
		Assert.False(Run.Find<AudioSource>("ParentMenu").isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOn"));
		Assert.Contains("clipExampleSound", o);
		Assert.Equal(600, PlayerPrefs.GetFloat("GameDuration"));
	}

	[Fact]
	public void EachWebLinkOpensTheBrowserAndClosingReturnsToExtras()
	{
		Run.Level("ParentMenu", "wait 0.1\ntap 400 45");
		foreach (var x in new[] { 100, 240, 380 })
		{
			Assert.DoesNotContain("button", Run.Screen($"tap {x} 130\nwait 0.1"));
			Assert.Contains("button txtHelpOff", Run.Screen("closebrowser\nwait 0.1"));
		}
	}

	[Fact]
	public void ChooseGameShowsTheLoadingScreenFadesTheMusicAndLoadsCustard()
	{
		Assert.Contains("texture txtLoadingScreenBG", Run.Level("ParentMenu", "wait 0.1\ntap 240 160\ntap 240 160\nwait 0.5\nscreen"));
		Assert.True(GameObject.Find("LoadingScreen").activeSelf);
		// Half a second after the second tap the music volume lies between 0.3 and 0.6, and the
		// Custard level is loaded 0.6 later.
		Assert.InRange(Run.Find<AudioSource>("ParentMenu").volume, 0.3f, 0.6f);
		Run.Cmd("wait 0.6", false);
		Assert.Equal("Custard", Engine.level);
	}

	[Fact]
	public void GenericActivityGameButtonLoadsCustard()
	{
		Run.Level("Generic", "tap 60 260");
		Assert.Equal("Custard", Engine.level);
	}
}
