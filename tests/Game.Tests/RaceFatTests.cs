// sceneNewEnv: the fat-guy race against rivals, played through the host's commands.
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceFatTests
{
	/// <summary>
	/// Screen points only; each use adds hold or tap in front to make a command.
	/// </summary>
	const string Punch = "1075 620", Kick = "1190 480", Boost = "100 480", Brake = "640 360", Skip = "900 600";

	static GameObject Player => GameObject.Find("Fatguy-on-harley_animated-FBX 1");
	static PlayerControl Control => Player.GetComponent<PlayerControl>();
	static Vector3 Velocity => Player.GetComponent<Rigidbody>().velocity;
	static float Z(string name) => GameObject.Find(name).transform.position.z;
	/// <summary>
	/// A rival's place is the text of its child TextMesh named position.
	/// </summary>
	static string Place(string rival) => GameObject.Find(rival).transform.Find("position").GetComponent<TextMesh>().text;

	/// <summary>A race at this knockout level, started by a tap and ridden for some seconds.</summary>
	static void Race(int level, string seconds, params (string, object)[] prefs)
	{
		// KnockOutLevel is appended after the given prefs, so it is saved last.
		Play.Start("sceneNewEnv", prefs.Append(("KnockOutLevel", level)).ToArray());
		// One second before the start tap, then the riding time, which is passed as text because
		// it becomes part of a wait command.
		Play.Do("wait 1", "tap 200 200", "wait " + seconds);
	}

	static void Hold(string at, string seconds) => Play.Do("hold " + at, "wait " + seconds, "release");

	[Fact]
	public void KnockOutLevelThreeHidesBike4AndBike5AndThreeRivalsRace()
	{
		Race(3, "5");
		Assert.Null(GameObject.Find("bike4"));
		Assert.Null(GameObject.Find("bike5"));
		// totalOpp counts the player plus the three rivals left.
		Assert.Equal(4, GameObject.Find("graphics").GetComponent<styleGui>().totalOpp);
		foreach (string rival in new[] { "bike1", "bike2", "bike3" }) Assert.True(Z(rival) > 100, rival);
	}

	[Fact]
	public void ATapStartsTheRace()
	{
		Play.Start("sceneNewEnv", ("KnockOutLevel", 3));
		Play.Do("wait 3");
		Assert.False(PlayerControl.startGame);
		Assert.Equal(0, Player.transform.position.z);
		// bike1 waits at z 24 until the tap.
		Assert.Equal(24, Z("bike1"));
		Play.Do("tap 200 200", "wait 2");
		Assert.True(PlayerControl.startGame);
		Assert.True(Player.transform.position.z > 20);
		Assert.Equal("Idle", styleGui.gameMode);
		Assert.Contains("button punchstyle", Play.Screen);
	}

	[Fact]
	public void TheBikeSpeedsUpToItsCapAndTiltSteersItWithinTheRoad()
	{
		Race(3, "0");
		Play.Do("tilt 1", "wait 1");
		// A full tilt right for 1 s ends at x 7.27..7.5, and full left for 1.2 s at -3..-2.79.
		Assert.InRange(Player.transform.position.x, 7.27f, 7.5f);
		Play.Do("tilt -1", "wait 1.2");
		Assert.InRange(Player.transform.position.x, -3f, -2.79f);
		Play.Do("tilt 0", "wait 8");
		// The magnitude times 1.5 must fall in 119..127, a velocity of about 79 to 85.
		Assert.InRange(Velocity.magnitude * 1.5f, 119f, 127f);
		Assert.True(Control.player.GetComponent<Animation>().IsPlaying("race"));
	}

	[Fact]
	public void TheBrakeStripBrakesThenReverses()
	{
		Race(3, "6");
		Play.Do("hold " + Brake, "wait 1");
		Assert.True(PlayerControl.isReversing);
		// After a second on the brake isReversing is already set though the bike still rolls
		// forward at 20..60; 3 s later it goes backward at -14..-1.
		Assert.InRange(Velocity.z, 20f, 60f);
		Play.Do("wait 3");
		Assert.InRange(Velocity.z, -14f, -1f);
		Assert.True(MotorCamera.reverse);
		Assert.True(Control.player.GetComponent<Animation>().IsPlaying("reverse"));
		// Three seconds after release the bike is moving forward above 30 again.
		Play.Do("release", "wait 3");
		Assert.False(PlayerControl.isReversing);
		Assert.True(Velocity.z > 30);
	}

	[Fact]
	public void TwoPunchesAndAKickKnockTheRivalOnTheLeftDown()
	{
		Race(3, "5");
		// Closes in on bike1, which rides just ahead on the left.
		Play.Do("tilt -0.25", "wait 0.5", "tilt 0");
		var bike1 = GameObject.Find("bike1");
		Hold(Punch, "0.2");
		Play.Do("wait 0.6");
		Hold(Punch, "0.2");
		Play.Do("wait 0.6");
		// Two punches land two hits on bike1 without a crash; the kick is the third and knocks it
		// down at once.
		Assert.Equal(2, bike1.GetComponent<attackedScript>().count);
		Assert.False(bike1.GetComponent<opponentControls>().crashed);
		Hold(Kick, "0.2");
		Assert.True(bike1.GetComponent<opponentControls>().crashed);
		// The downed rival stops behind the player while bike3 rides on, and is up again two
		// seconds later.
		Assert.Equal(0, bike1.GetComponent<Rigidbody>().velocity.magnitude);
		Assert.True(Z("bike1") < Player.transform.position.z);
		Assert.False(GameObject.Find("bike3").GetComponent<opponentControls>().crashed);
		Play.Do("wait 2");
		Assert.False(bike1.GetComponent<opponentControls>().crashed);
	}

	[Fact]
	public void TheThirdHitFromTheRivalsCrashesThePlayerAndSkippingCosts100()
	{
		Race(3, "5", ("cash", 500));
		// Weaves into bike2 on the right: touched on its right, bike2 moves over to its clear left
		// and keeps level with him, then follows him back across to the left.
		Play.Do("tilt 0.25", "wait 1");
		Assert.True(GameObject.Find("bike2").GetComponent<opponentControls>().isAttacking);
		Assert.True(Z("bike2") > Player.transform.position.z);
		Play.Do("tilt -0.3", "wait 1.2");
		// The crash lands between 1.2 and 1.7 s after turning back.
		Assert.False(Control.crash);
		Play.Do("wait 0.5");
		Assert.True(Control.crash);
		Assert.Equal(0, Velocity.magnitude);
		Assert.True(Control.player.GetComponent<Animation>().IsPlaying("survive"));
		Assert.Contains("button skipstyle", Play.Screen);
		// score starts at the saved cash of 500; a tap on Skip clears the crash within two frames
		// and takes 100 off it.
		Assert.Equal(500, PlayerControl.score);
		Play.Do("tap " + Skip, "frames 2");
		Assert.False(Control.crash);
		Assert.Equal(400, PlayerControl.score);
		Play.Do("wait 2");
		Assert.True(Velocity.z > 20);
	}

	[Fact]
	public void ThePlacesOnTheRivalsAndCommonFollowWhoIsAhead()
	{
		Play.Start("sceneNewEnv", ("KnockOutLevel", 1));
		Play.Do("wait 1");
		// Before the tap at level 1 the player stands sixth of six and bike2 leads; 20 s after it
		// the player leads and bike5 is last.
		Assert.Equal(6, Player.GetComponent<Common>().position);
		Assert.Equal("1", Place("bike2"));
		Assert.Equal("5", Place("bike5"));
		Play.Do("tap 200 200", "wait 20");
		Assert.Equal(1, Player.GetComponent<Common>().position);
		Assert.Equal("2", Place("bike1"));
		Assert.Equal("6", Place("bike5"));
	}

	[Fact]
	public void TheBoostMeterFillsEvery150UnitsAndHoldingItsButtonSpendsItOnABoost()
	{
		Race(3, "8");
		// Eight seconds of riding shows boost2; holding the button drops it to boost1 within 1.2 s
		// and lifts speed past 130 in the times-1.5 measure.
		Assert.Contains("button boost2 ", Play.Screen);
		Play.Do("hold " + Boost, "wait 1.2");
		Assert.Contains("button boost1 ", Play.Screen);
		Assert.True(Control.boostbool);
		Assert.True(Control.shiftParticle.activeSelf);
		Play.Do("wait 0.8");
		Assert.True(Velocity.magnitude * 1.5f > 130);
		Play.Do("wait 0.5");
		// By 2.5 s of holding the meter is empty and the boost has stopped; 5 s after release it
		// reads boost2 again.
		Assert.Contains("button boostempty ", Play.Screen);
		Assert.False(Control.boostbool);
		Play.Do("release", "wait 5");
		Assert.Contains("button boost2 ", Play.Screen);
	}

	[Fact]
	public void FacingTheWrongWayShowsTheWarningAndPutsTheBikeBack()
	{
		Race(3, "3");
		Play.Do("hold " + Brake, "wait 0.5");
		// The plain physics has no collision spin, so the bike is turned round here as a crash would.
		Player.transform.localEulerAngles = new Vector3(0, 20, 0);
		Play.Do("wait 1");
		Assert.Contains("texture wrongwayTexture", Play.Screen);
		Play.Do("wait 0.6");
		// Within 1.6 s of the turn the bike is set back to a yaw of 179..179.5 and the warning is
		// gone.
		Assert.InRange(Player.transform.localEulerAngles.y, 179f, 179.5f);
		Assert.DoesNotContain("texture wrongwayTexture", Play.Screen);
	}

	[Fact]
	public void ReachingTheLapAheadOfTheLastPlacePlaysTheFinishStuntThenLevelComplete()
	{
		Race(1, "54");
		Assert.False(Control.lapCompletebool);
		// Steps a frame at a time, at most 600, until lapCompletebool is set, so the checks see
		// the finish as it happens.
		for (int i = 0; i < 600 && !Control.lapCompletebool; i++) Play.Do("frames 1");
		Assert.Equal(1, Player.GetComponent<Common>().position);
		Assert.True(Control.player.GetComponent<Animation>().IsPlaying("stunt1"));
		// Between x -0.815 and 4.642 the finish stunt faces the bike the right way round.
		Assert.InRange(Player.transform.position.x, -0.8f, 4.6f);
		Assert.Equal(1.53f, Player.transform.localScale.x);
		Assert.Equal("Idle", styleGui.gameMode);
		Play.Do("wait 1.6");
		Assert.Equal("LevelComplete", styleGui.gameMode);
		// LevelComplete follows 1.6 s after the finish, with the front wheel's skidmarks enabled.
		Assert.True(Player.GetComponent<controlsofPlayer>().frontWheel1.GetComponent<WheelSkidmarks>().enabled);
	}

	[Fact]
	public void FinishingLastIsGameOver()
	{
		Race(4, "132");
		// Level 4 leaves three riders, so third is last: the lap is done but lapCompletebool stays
		// false and the mode is GameOver.
		Assert.True(Control.lapcompleted);
		Assert.False(Control.lapCompletebool);
		Assert.Equal(3, Player.GetComponent<Common>().position);
		Assert.Equal("GameOver", styleGui.gameMode);
		Assert.DoesNotContain("button punchstyle", Play.Screen);
	}

	[Fact]
	public void TheRoundCountsThePlayerAndTheRivalsThatTheLevelLeaves()
	{
		// Each row pairs a level with the riders it leaves, the player included: levels 0 and 1
		// keep all six, each step up to level 5 drops one, and level 7 still leaves two.
		foreach (var (level, riders) in new[] { (0, 6), (1, 6), (2, 5), (3, 4), (4, 3), (5, 2), (7, 2) })
		{
			Play.Start("sceneNewEnv", ("KnockOutLevel", level));
			Play.Do("frames 1");
			int rivals = 0;
			foreach (string bike in new[] { "bike1", "bike2", "bike3", "bike4", "bike5" }) if (GameObject.Find(bike) != null) rivals++;
			// The count of rivals found plus the player must match both the row and totalOpp.
			Assert.Equal(riders, 1 + rivals);
			Assert.Equal(riders, GameObject.Find("graphics").GetComponent<styleGui>().totalOpp);
		}
	}

	[Fact]
	public void AnEmptyMeterDoesNotBoost()
	{
		// Half a second in, the meter is still empty, so two seconds of holding boost do nothing.
		Race(3, "0.5");
		Play.Do("hold " + Boost, "wait 2");
		Assert.Contains("button boostempty ", Play.Screen);
		Assert.False(Control.boostbool);
		Assert.False(Control.shiftParticle.activeSelf);
	}
}
