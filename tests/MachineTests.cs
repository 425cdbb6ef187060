/*
 * Checks the custard machine in the Custard level: filling the bowl, spilling past full, the robot
 * cleaning the mess in stages, the tower lamps, automatic play and the sounds of the machine's
 * clip events. Shown treats any object that GameObject.Find returns as visible, so the bowl and
 * mess stages are checked by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MachineTests
{
	static CustardMachine Machine() { return Run.Find<CustardMachine>("CustardMachine"); }
	static bool Shown(string name) { return GameObject.Find(name) != null; }
	static string Taps(int n) { return string.Concat(Enumerable.Repeat(CustardTests.Tap("MachineButton"), n)); }

	[Fact]
	public void TapsPastAFullBowlSpillAndTheRobotCleansItAwayStageByStage()
	{
		CustardTests.Game();
		CustardTests.Send("Po", 10);
		Assert.True(Machine().IsBowlFull && !Machine().IsMessy);
		Assert.True(Shown("BowlCustard2"));
		// Ten taps fill the bowl; six more spill it, showing only the first mess stage.
		Run.Cmd(Taps(6) + "wait 1", false);
		Assert.True(Machine().IsMessy);
		Assert.True(Shown("MessCustard0") && !Shown("MessCustard1"));
		var o = Run.Cmd("wait 3.6", false);
		Assert.DoesNotContain("clipWhatAMess", o);
		// The complaint and the robot's trundle come between 3.6 and 4.1 after the wait that
		// follows the spill.
		o = Run.Cmd("wait 0.5", false);
		Assert.Contains("sound: Po clipWhatAMess", o);
		Assert.Contains("sound: Noonoo clipTrundle", o);
		o = Run.Cmd("wait 5", false);
		Assert.False(Machine().IsMessy);
		Assert.Contains("sound: Noonoo clipSlurp01", o);
		Assert.Contains("sound: Noonoo clipNoonooCleanedUp", o);
	}

	[Fact]
	public void AFullSpillIsCappedAndGoesInThreeSteps()
	{
		CustardTests.Game();
		// Forty-five taps reach MessCustard2; calling CleanCustard directly leaves only stage 0 at
		// 0.7 and nothing at 1.05.
		CustardTests.Send("Po", 45);
		Assert.True(Shown("MessCustard2"));
		Machine().CleanCustard();
		Run.Cmd("wait 0.7", false);
		Assert.True(Shown("MessCustard0") && !Shown("MessCustard1"));
		Run.Cmd("wait 0.35", false);
		Assert.False(Machine().IsMessy || Shown("MessCustard0"));
	}

	[Fact]
	public void ATappedLampLightsFlashesAndGoesOut()
	{
		CustardTests.Game();
		CustardTests.Send("Po", 0);
		Assert.Matches("sound: CustardMachine clip(FXBoing01|FXBoing02|FXHooter)", Run.Cmd(CustardTests.Tap("TowerLeftLight"), false));
		var lamp = Run.Find<MeshRenderer>("TowerLeftLight");
		Assert.True(lamp.enabled);
		// The lamp is lit at the tap, dark at 0.5, lit again at 1.0, dark by 6 and still dark at
		// 7.
		Run.Cmd("wait 0.5", false);
		Assert.False(lamp.enabled);
		Run.Cmd("wait 0.5", false);
		Assert.True(lamp.enabled);
		Run.Cmd("wait 5", false);
		Assert.False(lamp.enabled);
		Run.Cmd("wait 1", false);
		Assert.False(lamp.enabled);
	}

	[Fact]
	public void LeftAloneTheGamePlaysItselfAndATapHandsBack()
	{
		Run.Level("Custard", "wait 8.1\ntap 240 250\nwait 5.9");
		Assert.Equal("Cam1", Camera.main.name);
		Run.Cmd("wait 4.5", false);
		Assert.Equal("Cam2", Camera.main.name);
		Run.Cmd("wait 10", false);
		Assert.True(Run.Find<TeletubbyCustard>("Dipsy").HasCustard);
		Assert.False(Machine().IsMessy);
	}

	[Fact]
	public void MachineClipsSoundTheirEvents()
	{
		CustardTests.Game();
		var o = CustardTests.Send("Po", 0) + Run.Cmd("wait 2", false);
		foreach (var clip in new[] { "BtnPressStart", "StartGurgle", "BtnPressDoorsOpen", "DoorsOpen", "BowlOut" })
			Assert.Contains("sound: CustardMachine clip" + clip, o);
	}
}
