// The newEnvRace scene: newEnvPlayercontrol's race, played through the host's input.
using UnityEngine;
using Xunit;

public class NewEnvRaceTests
{
	static newEnvPlayercontrol Control => GameObject.Find("Player").GetComponent<newEnvPlayercontrol>();
	static Animation Rider => GameObject.Find("Player").GetComponent<Animation>();
	static float Pitch => Control.raceSound.GetComponent<AudioSource>().pitch;

	[Fact]
	public void ATapStartsTheRaceTheWheelsTurnWithTheRpmAndThePitchFollowsTheSpeed()
	{
		Play.Start("newEnvRace");
		Play.Do("frames 3");
		Assert.False(newEnvPlayercontrol.startGame);
		Assert.Equal(0, Control.transform.position.z);

		Play.Do("tap 350 100", "wait 3");
		Assert.True(newEnvPlayercontrol.startGame);
		float speed = Control.GetComponent<Rigidbody>().velocity.magnitude;
		Assert.InRange(speed, 60, 120);
		Assert.Equal(1.25f, Pitch);
		Assert.True(Control.frontWheel1.rpm > 0);
		float before = Control.wheelFL.localEulerAngles.z;
		Play.Do("frames 1");
		float turned = Mathf.DeltaAngle(before, Control.wheelFL.localEulerAngles.z);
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
		Play.Start("newEnvRace");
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
	public void PunchKickAndStuntPlayTheirClipsAndArmTheProbesForTheClipsLength()
	{
		Play.Start("newEnvRace");
		Play.Do("tap 350 100", "wait 0.5", "hold 1050 620", "wait 0.1", "release");
		Assert.True(Control.isAttacking);
		Assert.True(Rider.IsPlaying("punch"));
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

		Play.Do("hold 230 630", "wait 0.1", "release");
		Assert.True(Rider.IsPlaying("oneWheeling"));
		Play.Do("wait 1");
		Assert.True(Rider.IsPlaying("race"));
		Play.NoScriptErrors();
	}

	[Fact]
	public void RivalsKickingTheBikeCrashItOnTheThirdHitUntilTheSurviveClipEnds()
	{
		// The rider waits at the start: the rivals ride past him and attack as they pass.
		Play.Start("newEnvRace");
		Play.Do("wait 0.7");
		Assert.Equal(1, newEnvPlayercontrol.attackCount);
		Assert.True(Rider.IsPlaying("unstable"));
		Play.Do("wait 0.12");
		Assert.Equal(2, newEnvPlayercontrol.attackCount);
		Assert.False(Control.crash);
		Play.Do("wait 0.13");
		Assert.True(Control.crash);
		Assert.True(Rider.IsPlaying("survive"));
		Assert.False(Control.raceSound.activeSelf);
		Assert.Equal(RigidbodyConstraints.FreezeAll, Control.GetComponent<Rigidbody>().constraints);
		Play.Do("wait 0.3");
		Assert.True(GameObject.Find("bike5").transform.position.z > 0); // its pass, in the crash, does not count
		Assert.Equal(3, newEnvPlayercontrol.attackCount);

		Play.Do("wait 0.8");
		Assert.False(Control.crash);
		Assert.Equal(0, newEnvPlayercontrol.attackCount);
		Assert.True(Control.raceSound.activeSelf);
		Play.NoScriptErrors();
	}

	[Fact]
	public void ReachingLapCompleteAheadOfTheLastPlaceClearsTheLevelAndSavesTheScores()
	{
		Play.Start("newEnvRace", ("score", 300), ("high", 100));
		Play.Do("tap 350 100", "wait 1", "hold 1050 620", "wait 0.1", "release", "wait 5.5");
		// The rivals ride on the bike's backPoint from behind, which never counts as a hit.
		Assert.Equal(0, newEnvPlayercontrol.attackCount);
		Assert.True(newEnvPlayercontrol.lapCompletebool);
		Assert.Equal(1, Control.GetComponent<Common>().position);
		Assert.Equal("Idle", styleGui.gameMode);
		Play.Do("wait 1");
		Assert.Equal("LevelComplete", styleGui.gameMode);
		Assert.Equal(300, PlayerPrefs.GetInt("high"));
		Assert.Equal(300, PlayerPrefs.GetInt("score"));
		Play.NoScriptErrors();
	}

	[Fact]
	public void ReachingLapCompleteInLastPlaceEndsTheRaceAsGameOver()
	{
		// Three rivals (knockout level 3) ride past while the rider waits, and stay ahead.
		Play.Start("newEnvRace", ("KnockOutLevel", 3));
		Play.Do("wait 2.5", "tap 350 100", "wait 6");
		Assert.False(GameObject.Find("opponents").transform.Find("bike4").gameObject.activeSelf);
		Assert.Equal("GameOver", styleGui.gameMode);
		Assert.False(newEnvPlayercontrol.lapCompletebool);
		Assert.Equal(GameObject.Find("graphics").GetComponent<styleGui>().totalOpp, Control.GetComponent<Common>().position);
		Play.NoScriptErrors();
	}

	[Fact]
	public void WithTheSoundOffTheEnginePitchStaysAtOne()
	{
		// The pitch bands run only once soundOn has taken the rider's AudioSource, which it skips when SoundOff is 1.
		Play.Start("newEnvRace", ("SoundOff", 1));
		Play.Do("tap 350 100", "wait 5");
		Assert.True(Control.GetComponent<Rigidbody>().velocity.magnitude >= 120);
		Assert.Equal(1f, Pitch);
		Assert.False(Control.GetComponent<AudioSource>().isPlaying);
		Play.NoScriptErrors();
	}
}
