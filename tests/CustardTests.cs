/*
 * Plays the Custard level through Run's command scripts and checks the printed sound and animation
 * lines, the screen listing, the name of Camera.main and component state. Game loads the level
 * past its intro and switches AICustard off, so only the test's taps move anyone. Tap projects a
 * collider's centre through the current camera, and Send chains a tap on a character with taps on
 * MachineButton. Each test starts with Run.Level and then passes fresh as false, so later scripts
 * continue the same game and their waits add up.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CustardTests
{
	/// <summary>The custard level after its intro, with automatic play off unless asked.</summary>
	internal static void Game()
	{
		// A wait of 8.1 falls between the fade seen at 7.3 and the play screen seen at 9.5 in the
		// intro test below.
		Run.Level("Custard", "wait 8.1");
		Run.Find<AICustard>("AI").enabled = false;
	}

	/// <summary>A tap on the named collider, where the camera in use shows it.</summary>
	internal static string Tap(string name)
	{
		// A tap string must be built just before it runs, because bounds.center is projected
		// through the current main camera, and a string made before a camera switch would land on
		// the old view.
		var p = Camera.main.WorldToScreenPoint(GameObject.Find(name).GetComponent<BoxCollider>().bounds.center);
		return $"tap {p.x} {p.y}\n";
	}

	static TeletubbyCustard Tubby(string name) { return Run.Find<TeletubbyCustard>(name); }

	/// <summary>Sends the character to the machine and taps the button.</summary>
	internal static string Send(string name, int taps)
	{
		var o = Run.Cmd(Tap(name) + "wait 4.1", false);
		// The button taps are built only after the walk and the 4.1 wait have run, so they follow
		// the camera in use at the machine; with zero taps this step is just the one-second wait.
		return o + Run.Cmd(string.Concat(Enumerable.Repeat(Tap("MachineButton"), taps)) + "wait 1", false);
	}

	[Fact]
	public void IntroWandersAnswersTapsFadesAndEndsAtTheTable()
	{
		var o = Run.Level("Custard", "wait 1\nscreen");
		Assert.Contains("sound: CameraMgr introClipMusic", o);
		Assert.Contains("anim DipsyIntro Walking", o);
		Assert.Contains("anim NoonooIntro Intro", o);
		var walker = GameObject.Find("PoIntro").transform.position;
		Assert.Contains("sound: PoIntro clipTubbyCustard", Run.Cmd(Tap("PoIntro") + "wait 1", false));
		Assert.NotEqual(walker, GameObject.Find("PoIntro").transform.position);
		// The waits add up: 1 plus 1 plus 5.3 puts the fade at 7.3, and 2.2 more gives the play
		// screen at 9.5, with the theme at volume 0.45.
		Assert.Contains("texture txtFade", Run.Screen("wait 5.3"));
		o = Run.Screen("wait 2.2");
		Assert.Contains("sound: CameraMgr themeClip vol 0.45", o);
		Assert.Contains("quad Dance", o);
		Assert.Contains("collider TinkyWinky", o);
		Assert.DoesNotContain("PoIntro", o);
		// Nothing is asserted here; the loop only needs Initialize to run without throwing under
		// each of 20 Random seeds.
		for (int seed = 0; seed < 20; seed++)
		{
			Random.InitState(seed);
			Run.Find<CameraMgrCustard>("CameraMgr").Initialize();
		}
	}

	[Fact]
	public void SentCharacterFillsItsBowlAndComesBackWithIt()
	{
		Game();
		var o = Run.Screen(Tap("Dipsy"));
		Assert.Contains("anim DipsyModel Walk", o);
		// Nine taps leave the bowl short of full; the single tap after them makes ten, which the
		// machine tests show fills a bowl.
		o = Send("Dipsy", 9);
		Assert.Equal("Cam2", Camera.main.name);
		Assert.Contains("sound: CustardMachine clipBtnPressStart", o);
		Assert.False(Run.Find<CustardMachine>("CustardMachine").IsBowlFull);
		o = Run.Cmd(Tap("MachineButton") + "wait 3.8", false);
		Assert.Equal("Cam2", Camera.main.name);
		o += Run.Cmd("wait 0.5", false);
		Assert.Contains("sound: Dipsy clipThankYou", o);
		Assert.True(Tubby("Dipsy").HasCustard);
		Assert.Equal("Cam1", Camera.main.name);
		Assert.Equal(Tubby("Dipsy").SeatPosition, Tubby("Dipsy").transform.position);
		Assert.DoesNotContain("anim LaaLaaModel Walk", Run.Screen(Tap("Dipsy")));
	}

	[Fact]
	public void ACharacterWithoutCustardLooksHungryAfterTheDelay()
	{
		Game();
		Assert.DoesNotContain("clipHere", Run.Cmd("wait 4.8", false));
		// The hungry call therefore comes between 4.8 and 5.2 after the wait in Game.
		Assert.Contains("sound: TinkyWinky clipHere", Run.Cmd("wait 0.4", false));
	}

	[Fact]
	public void AllFourEatThenATapReplaysAndNoTapGoesToTheMainScreen()
	{
		Game();
		foreach (var name in new[] { "Dipsy", "LaaLaa", "Po" }) Tubby(name).HasCustard = true;
		var o = Send("TinkyWinky", 10) + Run.Cmd("wait 4", false);
		Assert.Contains("sound: CameraMgr clipTubbiesEatCustard", o);
		Assert.Contains("sound: Po clipDrinkCustard", o);
		o = Run.Cmd("wait 8", false);
		Assert.Contains("clipTubbiesLove", o);
		Run.Cmd("tap 240 200\nwait 0.1", false);
		Assert.False(Tubby("Po").HasCustard);

		foreach (var name in new[] { "Dipsy", "LaaLaa", "Po" }) Tubby(name).HasCustard = true;
		Send("TinkyWinky", 10);
		// Counting from the end of Send, the level still runs at 12, shows the loading screen at
		// 24 and is MainMenu at 25.5.
		Run.Cmd("wait 12", false);
		Assert.Equal("Custard", Engine.level);
		Run.Cmd("wait 12", false);
		Assert.True(GameObject.Find("LoadingScreen").activeSelf);
		Run.Cmd("wait 1.5", false);
		Assert.Equal("MainMenu", Engine.level);
	}

	[Fact]
	public void SettingsAreObeyed()
	{
		Run.Level("Custard", "");
		// The prefs are set after the level has loaded and still take effect: there is no theme by
		// 9, and with a duration of 20 the game reaches MainMenu within 22 more.
		PlayerPrefs.SetInt("MusicOn", 0);
		PlayerPrefs.SetFloat("GameDuration", 20);
		Assert.DoesNotContain("themeClip", Run.Cmd("wait 9", false));
		Run.Find<AICustard>("AI").enabled = false;
		Run.Cmd("wait 22", false);
		Assert.Equal("MainMenu", Engine.level);
	}

	[Fact]
	public void TopLeftThenTopRightCornerLeavesAndASlowOneDoesNot()
	{
		Game();
		Assert.Contains("quad GUIGuideTopRight", Run.Screen(Tap("DoubleTapTopLeft")));
		// A gap of 1.2 is too slow to count as the corner pair; the same two taps sent back to
		// back leave the level.
		Run.Cmd("wait 1.2\n" + Tap("DoubleTapTopRight") + "wait 2", false);
		Assert.Equal("Custard", Engine.level);
		Run.Cmd(Tap("DoubleTapTopLeft") + Tap("DoubleTapTopRight") + "wait 2", false);
		Assert.Equal("MainMenu", Engine.level);
	}

	[Fact]
	public void InGameButtonsSoundAndAct()
	{
		Game();
		var view = Camera.main.transform.position;
		var o = Run.Cmd("tap 440 30\nscreen\ntap 370 30", false);
		Assert.Contains("sound: GUI sndCamera", o);
		Assert.Contains("quad Particle0 tap 440 30", o);
		Assert.Contains("quad Trail0 tap 440", o);
		Assert.NotEqual(view, Camera.main.transform.position);
		Assert.Contains("sound: GUI sndDance", o);
		Assert.Contains("sound: GUI sndToMenu", Run.Cmd("tap 40 30\nwait 1.5", false));
		Assert.Equal("MainMenu", Engine.level);
	}

	[Fact]
	public void PauseStopsSoundsAndPlayUntilResumed()
	{
		Game();
		// While the game is paused, the tap starts no walk, and the hungry call that otherwise
		// comes by 5.2 stays silent.
		var o = Run.Cmd("pause\n" + Tap("Dipsy") + "wait 5\nscreen", false);
		Assert.Contains("sound: CameraMgr themeClip vol 0.45 paused", o);
		Assert.DoesNotContain("anim DipsyModel", o);
		Assert.DoesNotContain("clipHere", o);
		Assert.Contains("themeClip vol 0.45 resumed", Run.Cmd("resume\nwait 0.1\n" + Tap("Dipsy"), false));
		Assert.Contains("anim DipsyModel Walk", Run.Screen(""));
	}
}
