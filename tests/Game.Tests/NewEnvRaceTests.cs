// The newEnvRace scene: newEnvPlayercontrol's race, played through the host's input.
using UnityEngine;
using Xunit;

public class NewEnvRaceTests
{
	/// <summary>
	/// Each property looks Player up anew, so it stays valid after Play.Start loads a new scene.
	/// </summary>
	static newEnvPlayercontrol Control => GameObject.Find("Player").GetComponent<newEnvPlayercontrol>();
	static Animation Rider => GameObject.Find("Player").GetComponent<Animation>();
	/// <summary>
	/// The pitch of the AudioSource on the raceSound object, which moves in speed bands.
	/// </summary>
	static float Pitch => Control.raceSound.GetComponent<AudioSource>().pitch;

	/// <summary>The race as a fresh game starts it: the hit count is static and only a crash clears it.</summary>
	static void Race(params (string, object)[] prefs)
	{
		newEnvPlayercontrol.attackCount = 0;
		Play.Start("newEnvRace", prefs);
	}

	[Fact]
	public void BeforeTheFirstTouchNoRiderMovesAndThePlayerTakesNoHit()
	{
		Race();
		Play.Do("frames 1");
		// The player and the five rivals are read in one fixed order, so Equal compares the same
		// rider in each slot.
		Vector3[] start = Riders();
		Play.Do("wait 3");
		Assert.Equal(start, Riders());
		Assert.Equal(0, newEnvPlayercontrol.attackCount);
		Assert.False(Control.raceSound.activeSelf);
		// The engine logs a script exception and carries on, so this check catches failures no
		// assertion above would see.
		Play.NoScriptErrors();
	}

	static Vector3[] Riders() => System.Array.ConvertAll(new[] { "Player", "bike1", "bike2", "bike3", "bike4", "bike5" },
		n => GameObject.Find(n).transform.position);

	[Fact]
	public void ATapStartsTheRaceTheWheelsTurnWithTheRpmAndThePitchFollowsTheSpeed()
	{
		Race();
		Play.Do("frames 3");
		Assert.False(newEnvPlayercontrol.startGame);
		Assert.Equal(0, Control.transform.position.z);

		// The tap starts the race; three seconds on, speed is between 60 and 120 and the pitch is
		// 1.25, and by five seconds it is at least 120 with pitch 1.5.
		Play.Do("tap 350 100", "wait 3");
		Assert.True(newEnvPlayercontrol.startGame);
		float speed = Control.GetComponent<Rigidbody>().velocity.magnitude;
		Assert.InRange(speed, 60, 120);
		Assert.Equal(1.25f, Pitch);
		Assert.True(Control.frontWheel1.rpm > 0);
		float before = Control.wheelFL.localEulerAngles.z;
		Play.Do("frames 1");
		float turned = Mathf.DeltaAngle(before, Control.wheelFL.localEulerAngles.z);
		// One frame turns the wheel rpm * 10 / 60 degrees, for example 600 rpm gives 100;
		// DeltaAngle on both sides keeps a wrap past 360 from breaking the half-degree margin.
		Assert.InRange(Mathf.DeltaAngle(Control.frontWheel1.rpm * 10 / 60f, turned), -0.5f, 0.5f);

		Play.Do("wait 2");
		Assert.True(Control.GetComponent<Rigidbody>().velocity.magnitude >= 120);
		Assert.Equal(1.5f, Pitch);
		Assert.Equal("Idle", styleGui.gameMode);
		Play.NoScriptErrors();
	}

	[Fact]
	public void HoldingTheBrakeReversesWithSmokeTheBrakeSoundAndTheCameraPulledIn()
	{
		Race();
		// Holding the middle of the screen a second into the race reverses, spawns smoke, plays
		// brakeSound as a one-shot on the rider and pulls the camera in to 6.5..7.9.
		Play.Do("tap 350 100", "wait 1", "hold 640 360", "wait 0.5");
		Assert.True(newEnvPlayercontrol.isReversing);
		Assert.NotNull(GameObject.Find("smoke(Clone)"));
		Assert.Same(Control.brakeSound, Control.GetComponent<AudioSource>().lastOneShot);
		Assert.InRange(GameObject.Find("Main Camera").GetComponent<camFollow>().distance, 6.5f, 7.9f);
		Play.Do("release", "wait 0.2");
		Assert.False(newEnvPlayercontrol.isReversing);
		Play.NoScriptErrors();
	}

	[Fact]
	public void ABoostHeldWithOneFingerLastsWhileAnotherFingerPunches()
	{
		Race();
		Play.Do("tap 350 100", "wait 1", "hold 100 480", "wait 0.5");
		Assert.True(newEnvPlayercontrol.boostbool);
		Input.Press(0, 1050, 620); // a second finger on the punch button, as a tap puts it down
		Play.Do("frames 3");
		// The boost stays on while the second finger punches, so each finger's touch is read apart
		// from the other.
		Assert.True(newEnvPlayercontrol.boostbool);
		Assert.True(Control.isAttacking);
		Play.NoScriptErrors();
	}

	[Fact]
	public void PunchKickAndStuntPlayTheirClipsAndArmTheProbesForTheClipsLength()
	{
		Race();
		Play.Do("tap 350 100", "wait 0.5", "hold 1050 620", "wait 0.1", "release");
		Assert.True(Control.isAttacking);
		Assert.True(Rider.IsPlaying("punch"));
		// A punch enables its probe's collider and adds a Rigidbody to it; a second later both are
		// gone and isAttacking is false again.
		Assert.True(Control.raycastpunch.GetComponent<Collider>().enabled);
		Assert.NotNull(Control.raycastpunch.GetComponent<Rigidbody>());
		Play.Do("wait 1");
		Assert.False(Control.isAttacking);
		Assert.False(Control.raycastpunch.GetComponent<Collider>().enabled);
		Assert.Null(Control.raycastpunch.GetComponent<Rigidbody>());

		Play.Do("hold 1190 480", "wait 0.1", "release");
		Assert.True(Rider.IsPlaying("kick"));
		Assert.True(Control.raycastkick.GetComponent<Collider>().enabled);
		Play.Do("wait 1");
		Assert.False(Control.isAttacking);

		// The stunt button plays oneWheeling and falls back to race within a second.
		Play.Do("hold 230 630", "wait 0.1", "release");
		Assert.True(Rider.IsPlaying("oneWheeling"));
		Play.Do("wait 1");
		Assert.True(Rider.IsPlaying("race"));
		Play.NoScriptErrors();
	}

	[Fact]
	public void RivalsLeaningInCrashTheBikeOnTheThirdHitUntilTheSurviveClipEnds()
	{
		// bike1, bike2 and bike3 ride alongside, each leaning in on the rider in its turn.
		Race();
		// Hits land by about 1.5 s, 2.7 s and 5.6 s after the tap; the first leaves the rider
		// unstable and the third crashes him.
		Play.Do("tap 350 100", "wait 1.5");
		Assert.Equal(1, newEnvPlayercontrol.attackCount);
		Assert.True(Rider.IsPlaying("unstable"));
		Play.Do("wait 1.2");
		Assert.Equal(2, newEnvPlayercontrol.attackCount);
		Assert.False(Control.crash);
		Play.Do("wait 2.9");
		Assert.True(Control.crash);
		Assert.Equal(3, newEnvPlayercontrol.attackCount);
		Assert.True(Rider.IsPlaying("survive"));
		Assert.False(Control.raceSound.activeSelf);
		// While crashed the race sound is off and every axis of the body is frozen.
		Assert.Equal(RigidbodyConstraints.FreezeAll, Control.GetComponent<Rigidbody>().constraints);

		// A second later the survive clip has ended: the crash clears, attackCount is back to 0
		// and the race sound returns.
		Play.Do("wait 1");
		Assert.False(Control.crash);
		Assert.Equal(0, newEnvPlayercontrol.attackCount);
		Assert.True(Control.raceSound.activeSelf);
		Play.NoScriptErrors();
	}

	[Fact]
	public void ReachingLapCompleteAheadOfTheLastPlaceClearsTheLevelAndSavesTheScores()
	{
		// bike1 alone (knockout level 5) leans in while the rider punches, which never counts as a hit.
		Race(("score", 300), ("high", 100), ("KnockOutLevel", 5));
		Play.Do("tap 350 100", "wait 1", "hold 1050 620", "wait 0.1", "release", "wait 5.5");
		Assert.Equal(0, newEnvPlayercontrol.attackCount);
		Assert.True(newEnvPlayercontrol.lapCompletebool);
		Assert.Equal(1, Control.GetComponent<Common>().position);
		Assert.Equal("Idle", styleGui.gameMode);
		Play.Do("wait 1");
		// LevelComplete follows Idle within a second; the score of 300 beats the saved high of
		// 100, so high is saved as 300.
		Assert.Equal("LevelComplete", styleGui.gameMode);
		Assert.Equal(300, PlayerPrefs.GetInt("high"));
		Assert.Equal(300, PlayerPrefs.GetInt("score"));
		Play.NoScriptErrors();
	}

	[Fact]
	public void ReachingLapCompleteInLastPlaceEndsTheRaceAsGameOver()
	{
		// Three rivals (knockout level 3) knock the rider down and ride on ahead.
		Race(("KnockOutLevel", 3));
		Play.Do("tap 350 100", "wait 9.5");
		Assert.False(GameObject.Find("opponents").transform.Find("bike4").gameObject.activeSelf);
		Assert.Equal("GameOver", styleGui.gameMode);
		Assert.False(newEnvPlayercontrol.lapCompletebool);
		// Last place means a position equal to totalOpp, the count of riders.
		Assert.Equal(GameObject.Find("graphics").GetComponent<styleGui>().totalOpp, Control.GetComponent<Common>().position);
		Play.NoScriptErrors();
	}

	[Fact]
	public void WithTheSoundOffTheEnginePitchStaysAtOne()
	{
		// The pitch bands run only once soundOn has taken the rider's AudioSource, which it skips when SoundOff is 1.
		Race(("SoundOff", 1));
		Play.Do("tap 350 100", "wait 5");
		Assert.True(Control.GetComponent<Rigidbody>().velocity.magnitude >= 120);
		// The engine stays silent and its pitch is never moved off 1, even above 120.
		Assert.Equal(1f, Pitch);
		Assert.False(Control.GetComponent<AudioSource>().isPlaying);
		Play.NoScriptErrors();
	}
}
