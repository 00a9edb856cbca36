// The tall-guy endless run (heavybikeGame), played through the host's input.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class HeavybikeGameTests
{
	static Transform Player => GameObject.Find("Player").transform;
	static endlessTallguyControl Rider => Player.GetComponent<endlessTallguyControl>();
	static float Z => Player.position.z;

	/// <summary>
	/// Taps at (640, 300) to begin the run and lets 0.2 s pass, so tests start with the rider
	/// already moving.
	/// </summary>
	static void Start()
	{
		Play.Start("heavybikeGame");
		Play.Do("tap 640 300", "wait 0.2");
	}

	/// <summary>The stunt button, held for a few frames as a finger does.</summary>
	static void Stunt() => Play.Do("tap 50 420", "wait 1.1");

	/// <summary>Steers a little away from the tall rival on the right, then back against it.</summary>
	static void RamRightRival() => Play.Do("tilt -1", "frames 6", "tilt 1", "frames 9");

	/// <summary>
	/// Tilts fully toward x, since Math.Sign gives -1 or 1, one frame at a time until within 0.3,
	/// for at most 200 frames, then sets tilt 0; it does not assert.
	/// </summary>
	static void SteerTo(float x)
	{
		for (int n = 0; n < 200 && Math.Abs(Player.position.x - x) > 0.3f; n++)
			Play.Do("tilt " + Math.Sign(x - Player.position.x), "frames 1");
		Play.Do("tilt 0");
	}

	/// <summary>
	/// Polls every single frame, up to seconds * 60 of them (600 for 10 s), then asserts so a
	/// timeout fails.
	/// </summary>
	static void WaitFor(Func<bool> done, float seconds)
	{
		for (int n = 0; n < seconds * 60 && !done(); n++) Play.Do("frames 1");
		Assert.True(done());
	}

	[Fact]
	public void ATapStartsTheRunAndTheRiderGoesForwardWithTheDistanceLabel()
	{
		Play.Start("heavybikeGame");
		Play.Do("wait 1");
		Assert.False(endlessTallguyControl.startGame);
		// Nothing moves before the tap. After it, ten frames add 9 to z, and the label shows the
		// integer part of distance, which stays within 1 below 1016 + z.
		Assert.Equal(0, Z);
		Play.Do("tap 640 300", "wait 1");
		Assert.True(endlessTallguyControl.startGame);
		float z = Z;
		Play.Do("frames 10");
		Assert.Equal(z + 9, Z, 2);
		Assert.Contains($"label \"{(int)endlessTallguyControl.distance} m\"", Play.Screen);
		Assert.InRange(endlessTallguyControl.distance, 1016 + Z - 1, 1016 + Z);
	}

	[Fact]
	public void TiltingSteersAcrossTheRoadButNotPastItsEdges()
	{
		Start();
		// Half tilt for 0.2 s reaches 3.3 to 4.5, two more seconds stop at the right edge (5.5 to
		// 5.75), and 2 s of full left stop at the left edge.
		Play.Do("tilt 0.5", "wait 0.2");
		Assert.InRange(Player.position.x, 3.3f, 4.5f);
		Play.Do("wait 2");
		Assert.InRange(Player.position.x, 5.5f, 5.75f);
		Play.Do("tilt -1", "wait 2");
		Assert.InRange(Player.position.x, 0.05f, 0.3f);
	}

	[Fact]
	public void ThreePunchesAndKicksKnockTheRivalDownForFiftyEachAndTheBonus()
	{
		Start();
		// Six frames of full right tilt bring the rider beside the tall rival; each hold at (100,
		// 650) punches and at (1150, 650) kicks, with 1 s after each release.
		Play.Do("tilt 1", "frames 6", "tilt 0");
		GameObject rival = GameObject.Find("opponentTallguys");
		Renderer health = rival.transform.Find("oppHealth").GetComponent<Renderer>();
		Play.Do("hold 100 650", "wait 0.3", "release", "wait 1");
		Assert.Equal(50, endlessTallguyControl.score);
		Assert.Equal("health1", health.material.mainTexture.name);
		Play.Do("hold 1150 650", "wait 0.3", "release", "wait 1");
		Assert.Equal("health2", health.material.mainTexture.name);
		Play.Do("hold 100 650", "wait 0.3", "release", "wait 1");
		Assert.Equal("health3", health.material.mainTexture.name);
		Assert.True(rival.GetComponent<Opponentendless>().crashed);
		// 250 is three hits at 50 each plus 100 for the knockout, which crashCount counts.
		Assert.Equal(250, endlessTallguyControl.score);
		Assert.Equal(1, endlessTallguyControl.crashCount);
	}

	[Fact]
	public void InTheMissionsThePlayersPunchesCountOnTheFatRivalToo()
	{
		Play.Start("heavybikeGameNew");
		Play.Do("tap 640 300", "wait 0.2", "tilt -1", "frames 6", "tilt 0");
		int hits = endlessTallguyControl.Playerattackcount;
		Play.Do("hold 100 650", "wait 0.3", "release", "wait 1");
		Assert.Equal(hits + 1, endlessTallguyControl.Playerattackcount);
		Assert.Equal("health1", GameObject.Find("opponentFatguy/oppHealth").GetComponent<Renderer>().material.mainTexture.name);
	}

	[Fact]
	public void RivalsCrashThePlayerEveryThirdHitSkipCostsAHundredAndTheTwelfthHitEndsTheRun()
	{
		Start();
		Stunt();
		Stunt();
		Assert.Equal(100, endlessTallguyControl.score);
		// Riding right for 0.5 s already takes the first hit; two rams make three, which crashes
		// the player and draws the skip button.
		Play.Do("tilt 1", "wait 0.5");
		Assert.Equal(1, endlessTallguyControl.attackCount);
		RamRightRival();
		RamRightRival();
		Assert.Equal(3, endlessTallguyControl.attackCount);
		Assert.True(Rider.crash);
		Assert.Contains("button skipstyle (832, 562, 384, 62)", Play.Screen);
		// (900, 590) lies inside the skip button's rectangle, x 832 to 1216 and y 562 to 624;
		// skipping costs the 100 stunt points and ends the crash.
		Play.Do("tap 900 590", "frames 1");
		Assert.False(Rider.crash);
		Assert.Equal(0, endlessTallguyControl.score);
		// Up to 60 more rams until death, which comes at 12 hits in all with counter at 3.
		for (int n = 0; n < 60 && !endlessTallguyControl.isdead; n++) RamRightRival();
		Assert.Equal(12, endlessTallguyControl.attackCount);
		Assert.Equal(3, endlessTallguyControl.counter);
		Assert.Equal("Idle", endlessmodeGraphics.gameMode);
		Play.Do("wait 1");
		Assert.Equal("GameOver", endlessmodeGraphics.gameMode);
	}

	[Fact]
	public void ACrashUnderAHundredPointsOffersNoSkipAndHoldsBoostersBackUntilItEnds()
	{
		Start();
		// With no stunts scored, two rams crash the player; under 100 points no skip button is
		// drawn, and a tap where it would be does nothing.
		Play.Do("wait 5.6", "tilt 1", "wait 0.5");
		RamRightRival();
		RamRightRival();
		Assert.True(Rider.crash);
		Assert.DoesNotContain("skipstyle", Play.Screen);
		Play.Do("tap 900 590", "wait 0.4");
		Assert.True(Rider.crash && Time.timeSinceLevelLoad > 7);
		// No booster pickup spawns during the crash; the first one appears within a second, by
		// which time the crash is over.
		Assert.Null(GameObject.Find("boosterPickup(Clone)"));
		WaitFor(() => GameObject.Find("boosterPickup(Clone)") != null, 1);
		Assert.False(Rider.crash);
	}

	[Fact]
	public void RidingIntoAHurdleThrowsTheRagdollAndEndsTheRunThreeSecondsLater()
	{
		Start();
		GameObject hurdle = null;
		WaitFor(() => (hurdle = GameObject.FindGameObjectsWithTag("hurdle").FirstOrDefault()) != null, 10);
		// Steering into the first hurdle kills the rider within 6 s, detaches the ragdoll, sets
		// camFollow on its rigid body and slows time to 0.8.
		SteerTo(hurdle.transform.position.x);
		WaitFor(() => endlessTallguyControl.isdead, 6);
		GameObject ragdoll = GameObject.Find("ragdoll");
		Assert.Null(ragdoll.transform.parent);
		Assert.Same(GameObject.Find("rg_doll_rigid").transform, GameObject.Find("Main Camera").GetComponent<camFollow>().target);
		Assert.Equal(0.8f, Time.timeScale);
		Play.Do("wait 3.6");
		Assert.Equal("Idle", endlessmodeGraphics.gameMode);
		Play.Do("wait 0.2");
		Assert.Equal("GameOver", endlessmodeGraphics.gameMode);
	}

	[Fact]
	public void TheStuntButtonRunsTheFourStuntCycleForFiftyEach()
	{
		Start();
		Animation clips = Player.GetComponent<Animation>();
		// Each tap plays the next of four stunts and the fifth starts the cycle again; five stunts
		// at 50 each give 250.
		foreach (string stunt in new[] { "oneWheeling", "stunt1", "stunt2", "stunt3", "oneWheeling" })
		{
			Play.Do("tap 50 420", "frames 2");
			Assert.True(clips.IsPlaying(stunt), stunt);
			Play.Do("wait 1.1");
		}
		Assert.Equal(250, endlessTallguyControl.score);
		Assert.Equal(5, endlessTallguyControl.stuntcounter);
	}

	[Fact]
	public void TheGunDestroysTheCarItHitsForFiftyAtHalfSpeedUntilTheWindowEnds()
	{
		Start();
		GameObject car = null;
		WaitFor(() => (car = GameObject.FindGameObjectsWithTag("hurdle").FirstOrDefault()) != null, 10);
		Assert.Equal("blackParent(Clone)", car.name);
		WaitFor(() => car.transform.position.z - Z < 60, 3);
		Play.Do("tap 1190 430", "frames 1");
		// Assert.False(car) goes through UnityEngine.Object's bool conversion, which is false for
		// a destroyed object.
		Assert.False(car);
		Assert.Equal(50, endlessTallguyControl.score);
		Assert.NotNull(GameObject.Find("blackdamageCar(Clone)"));
		Assert.NotNull(GameObject.Find("explosionEffect(Clone)"));
		Assert.Equal(0.5f, Time.timeScale);
		Play.Do("wait 1.5");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(endlessTallguyControl.isFire);
	}

	[Fact]
	public void PickupsAppearAheadAndABoostRunsAtDoubleSpeedUntilThePlayerTarget()
	{
		Start();
		GameObject pickup = null;
		WaitFor(() => (pickup = GameObject.Find("healthPickup(Clone)")) != null, 6);
		Assert.Equal(Z + 150, pickup.transform.position.z, 0);
		WaitFor(() => (pickup = GameObject.Find("boosterPickup(Clone)")) != null, 3);
		Assert.Equal(Z + 200, pickup.transform.position.z, 0);
		int boosts = boostercollision.boostCount;
		SteerTo(pickup.transform.position.x);
		WaitFor(() => Rider.boostbool, 5);
		Assert.Equal(boosts + 1, boostercollision.boostCount);
		float z = Z;
		Play.Do("frames 10");
		// Boosting covers 18 units in ten frames, twice the 9 of normal riding checked at the end.
		Assert.Equal(z + 18, Z, 2);
		Assert.True(Rider.leftNitro.activeSelf && Player.GetComponent<Animation>().IsPlaying("boostanim"));
		// Out of the way of the traffic ahead, then on until the target.
		float[] taken = GameObject.FindGameObjectsWithTag("hurdle").Select(h => h.transform.position.x).ToArray();
		// Picks the first lane with no hurdle within 1.5 in x. Hurdles at 0.9 and 3.0 rule out 0.7
		// and 2.9 and leave 5.1; First throws if all three lanes are taken.
		SteerTo(new[] { 0.7f, 2.9f, 5.1f }.First(lane => taken.All(x => Math.Abs(x - lane) > 1.5f)));
		WaitFor(() => Rider.isBoost, 3);
		Assert.False(Rider.boostbool);
		Assert.True(Math.Abs(GameObject.Find("playerTarget").transform.position.z - Z) < 2);
		z = Z;
		Play.Do("frames 10");
		Assert.Equal(z + 9, Z, 2);
	}

	[Fact]
	public void TheCameraFollowsTheRider()
	{
		Start();
		Transform cam = GameObject.Find("Main Camera").transform;
		Play.Do("wait 2");
		Assert.InRange(Z - cam.position.z, 4, 6);
		Play.Do("tilt 1", "wait 0.5", "tilt 0", "frames 1");
		Assert.Equal(Player.position.x, cam.position.x, 0);
		Assert.InRange(Z - cam.position.z, 4, 6);
	}
}
