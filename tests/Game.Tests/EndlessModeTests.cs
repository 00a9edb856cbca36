/*
 * Plays the run only through Play.Do commands: taps and holds at screen pixels, tilt values, waits
 * in seconds and frame counts. It reads the outcome from the rider's transform, static fields of
 * the game scripts, clone names and the text of Play.Screen. Begin starts a scene and taps to set
 * the run going. SteerTo and WaitFor poll in small steps up to a bound, so a stuck game cannot
 * hang a test, and WaitFor then asserts its condition. Spawned prefabs are looked up by their
 * "(Clone)" names.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The fat-guy endless run (endlessMode), played through the host's input.</summary>
public class EndlessModeTests
{
	static GameObject Rider => GameObject.Find("Fatguy-on-harley_animated-FBX 1");
	static endlessmodeControl Control => Rider.GetComponent<endlessmodeControl>();
	static Vector3 At => Rider.transform.position;

	/// <summary>
	/// The tap at (640, 360) sets startGame, as the first test checks, and then 1.2 s pass before
	/// the test acts.
	/// </summary>
	static void Begin(string scene = "endlessMode")
	{
		Play.Start(scene);
		Play.Do("tap 640 360", "wait 1.2");
	}

	/// <summary>A phone tap on a button, and the physics step that acts on it.</summary>
	static void Press(int x, int y) => Play.Do($"tap {x} {y}", "frames 2");
	const int PunchX = 100, KickX = 1180, ButtonY = 650;

	/// <summary>
	/// Tilts half right or half left one frame at a time until the rider is within 0.15 of x, for
	/// at most 300 frames, then sets the tilt back to 0; it does not assert that x was reached.
	/// </summary>
	static void SteerTo(float x)
	{
		for (int n = 0; n < 300 && Math.Abs(At.x - x) > 0.15f; n++) Play.Do(At.x < x ? "tilt 0.5" : "tilt -0.5", "frames 1");
		Play.Do("tilt 0");
	}

	/// <summary>From clear of it, rides into the tall rival beside the left edge until the player's hit count is hits.</summary>
	static void RamLeftRival(int hits)
	{
		Play.Do("tilt -1");
		WaitFor(() => Control.attackCount == hits, 2);
	}

	/// <summary>
	/// Polls every 0.1 s of game time, at most seconds * 10 times (20 for 2 s), then asserts once
	/// more so that running out of time fails the test.
	/// </summary>
	static void WaitFor(Func<bool> done, float seconds)
	{
		for (int n = 0; n < seconds * 10 && !done(); n++) Play.Do("wait 0.1");
		Assert.True(done());
	}

	/// <summary>
	/// GameObject.Find gives one object per name, so a second clone of the same name is never
	/// looked at; among the names, the first whose clone is ahead wins, not the nearest.
	/// </summary>
	static GameObject Ahead(params string[] names) =>
		names.Select(n => GameObject.Find(n + "(Clone)")).FirstOrDefault(g => g != null && g.transform.position.z > At.z);

	static readonly string[] Cars = { "whictecar", "CarParent", "greyCar", "blackParent", "car5parent" };
	static readonly string[] Hurdles = Cars.Concat(new[] { "barrier", "cone2", "cones", "block" }).ToArray();

	/// <summary>The HUD's distance label, "N m".</summary>
	static int Metres() => int.Parse(Regex.Match(Play.Screen, "label \"(\\d+) m\"").Groups[1].Value);

	[Fact]
	public void ATapStartsTheRunTheDistanceGrowsAndTheRoadKeepsComing()
	{
		Play.Start("endlessMode");
		Play.Do("wait 1");
		Assert.False(endlessmodeControl.startGame);
		Assert.DoesNotContain("label \"0 m\"", Play.Screen);
		Play.Do("tap 640 360", "wait 1");
		Assert.True(endlessmodeControl.startGame);
		int metres = Metres();
		// The label follows 1018 plus the rider's z and trails it by at most 3: with z = 20 it
		// must read 1035 to 1038.
		Assert.InRange(metres, 1018 + At.z - 3, 1018 + At.z);
		Play.Do("wait 1");
		Assert.InRange(Metres(), metres + 50, 1018 + At.z);
		float marker = GameObject.Find("TimeFinishTimeMode(Clone)").transform.position.z;
		// Rides past the finish marker; 0.1 s later the marker has moved more than 1000 ahead and
		// a tunnel piece lies beyond its old place, so the road keeps coming.
		WaitFor(() => At.z > marker + 2, 40);
		Play.Do("wait 0.1");
		Assert.True(GameObject.Find("TimeFinishTimeMode(Clone)").transform.position.z > At.z + 1000);
		Assert.True(GameObject.Find("tunnel(Clone)").transform.position.z > marker);
		Play.NoScriptErrors();
	}

	[Fact]
	public void TiltSteersAcrossTheLanesUpToTheRoadEdges()
	{
		Begin();
		// Three frames of full right tilt already reach 3.5 to 4.2, a second more ends at the
		// right edge, 5.5 to 5.9, and 1.5 s of full left ends near 0.
		Play.Do("tilt 1", "frames 3");
		Assert.InRange(At.x, 3.5f, 4.2f);
		Play.Do("wait 1");
		Assert.InRange(At.x, 5.5f, 5.9f);
		Play.Do("tilt -1", "wait 1.5");
		Assert.InRange(At.x, -0.1f, 0.3f);
		Play.NoScriptErrors();
	}

	[Fact]
	public void PunchAndKickHitARivalAlongsideAndTheThirdKnocksItDown()
	{
		Begin();
		SteerTo(4.6f);
		GameObject rival = GameObject.Find("opponentFatguy");
		Material health = rival.transform.Find("oppHealth").GetComponent<Renderer>().material;
		// The rival at x 4.6 rides alongside, so each press lands: it wobbles, its health texture
		// steps from health1 toward health3, and each hit adds 50.
		Press(PunchX, ButtonY);
		Assert.True(rival.GetComponent<controls>().unstability);
		Assert.Equal("health1", health.mainTexture.name);
		Assert.Equal(50, endlessmodeControl.score);
		Play.Do("wait 1.2");
		Press(KickX, ButtonY);
		Assert.Equal("health2", health.mainTexture.name);
		Assert.Equal(100, endlessmodeControl.score);
		Play.Do("wait 1.2");
		Press(PunchX, ButtonY);
		Assert.True(rival.GetComponent<controls>().crashed);
		Assert.Equal("health3", health.mainTexture.name);
		Play.Do("wait 1");
		// 350 is 200 more than three hits at 50 each, added for the knockout within the following
		// second.
		Assert.Equal(350, endlessmodeControl.score);
		Assert.Contains("label \"350\"", Play.Screen);
		Play.NoScriptErrors();
	}

	[Fact]
	public void RivalsAlongsideThrowPunchesAsWellAsKicks()
	{
		Begin();
		foreach (var (x, name) in new[] { (4.6f, "opponentFatguy"), (0.6f, "opponentTallguys") })
		{
			SteerTo(x);
			Animation clips = GameObject.Find(name).GetComponent<Animation>();
			bool punched = false, kicked = false;
			// Gives each rival up to 300 frames to play both the punch clip and the attack clip;
			// the rival's name is the failure message.
			for (int n = 0; n < 300 && !(punched && kicked); n++)
			{
				Play.Do("frames 1");
				punched |= clips.IsPlaying("punch");
				kicked |= clips.IsPlaying("attack");
			}
			Assert.True(punched && kicked, name);
		}
		Play.NoScriptErrors();
	}

	[Fact]
	public void RivalsHitThePlayerSkipEndsACrashAndTheTwelfthHitKills()
	{
		Begin();
		SteerTo(4.6f);
		// Knocking out the right rival leaves 350 points, enough for the three skips at 100 each
		// below.
		for (int i = 0; i < 3; i++) { Press(PunchX, ButtonY); Play.Do("wait 1.2"); }
		Assert.Equal(350, endlessmodeControl.score);
		SteerTo(0.6f);
		for (int hits = 1; hits <= 12; hits++)
		{
			RamLeftRival(hits);
			// Hits 3, 6 and 9 crash the player, with counter at 1, 2 and 3; holding and releasing
			// at (1000, 590) skips the crash for 100 points. Every other hit leaves the player
			// alive except the twelfth, which kills.
			if (hits % 3 == 0 && hits < 12)
			{
				Assert.True(Control.crash);
				Assert.Equal(hits / 3, endlessmodeControl.counter);
				int score = endlessmodeControl.score;
				Play.Do("hold 1000 590", "release", "frames 1");
				Assert.False(Control.crash);
				Assert.Equal(score - 100, endlessmodeControl.score);
				Assert.Contains("texture blank (1194, 158,", Play.Screen);
			}
			else Assert.Equal(hits == 12, endlessmodeControl.isdead);
			if (hits < 12) SteerTo(0.6f);
		}
		Assert.Equal("Idle", endlessmodeGraphics.gameMode);
		Play.Do("wait 2.1");
		Assert.Equal("GameOver", endlessmodeGraphics.gameMode);
		Play.NoScriptErrors();
	}

	[Fact]
	public void TheStuntButtonPlaysTheOneWheelClipAndAddsFiftyWhenItEnds()
	{
		Begin();
		Press(70, 430);
		Assert.True(Rider.GetComponent<Animation>().IsPlaying("oneWheeling"));
		Assert.Equal(0, endlessmodeControl.score);
		Play.Do("wait 1.5");
		Assert.Equal(50, endlessmodeControl.score);
		Play.NoScriptErrors();
	}

	[Fact]
	public void FireAimsAtTheNearestHurdleAheadAndDestroysACarItHits()
	{
		Begin();
		WaitFor(() => Ahead(Hurdles) is GameObject h && h.transform.position.z - At.z < 45, 12);
		GameObject car = Ahead(Hurdles);
		Assert.Contains(car.name.Replace("(Clone)", ""), Cars);
		// The fire button at (1190, 430) destroys the car within two frames; car == null then
		// holds through UnityEngine.Object's == operator, even though the reference itself is
		// still set.
		Play.Do("tap 1190 430", "frames 2");
		Assert.True(car == null);
		Assert.NotNull(GameObject.Find("explosionEffect(Clone)"));
		Assert.Contains(new[] { "damageCar", "bluedamageCar", "greydamageCar", "blackdamageCar", "margaladamageCar" },
			n => GameObject.Find(n + "(Clone)") != null);
		Assert.Equal(50, endlessmodeControl.score);
		Assert.Equal(0.5f, Time.timeScale);
		Play.Do("wait 1.4");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Rider.GetComponent<turn>().enabled);
		Play.NoScriptErrors();
	}

	[Fact]
	public void WhileShootingTheCameraTakesTheShootingViewThenGoesBackToFollowing()
	{
		Begin();
		Transform cam = GameObject.Find("Main Camera").transform;
		Play.Do("tap 1190 430", "wait 0.3");
		Assert.True(endlessmodeControl.camOn);
		// 0.3 s after firing, the camera is within 1.2 of camTarget and at its height; 0.8 s later
		// it is back 3 above and 5 behind the rider.
		Assert.InRange(Vector3.Distance(cam.position, Control.camTarget.position), 0, 1.2f);
		Assert.Equal(Control.camTarget.position.y, cam.position.y, 1);
		Play.Do("wait 0.8");
		Assert.False(endlessmodeControl.camOn || endlessmodeControl.moveBackwords);
		Assert.Equal(At + new Vector3(0, 3, -5), cam.position);
		Play.NoScriptErrors();
	}

	[Fact]
	public void AfterABoostTheGunStillDestroysTheCarItAimsAt()
	{
		// The boost ends at playerTarget, which then rides level with the rider, on the gun's way out.
		Begin();
		WaitFor(() => GameObject.Find("nitro(Clone)") != null, 7);
		SteerTo(GameObject.Find("nitro(Clone)").transform.position.x);
		WaitFor(() => Control.boostbool, 5);
		WaitFor(() => !Control.boostbool, 3);
		WaitFor(() => Ahead(Cars) is GameObject c && c.transform.position.z - At.z < 45, 25);
		GameObject car = Ahead(Cars);
		int score = endlessmodeControl.score;
		Play.Do("tap 1190 430", "frames 2");
		Assert.True(car == null);
		Assert.Equal(score + 50, endlessmodeControl.score);
		Play.NoScriptErrors();
	}

	[Fact]
	public void BoosterPickupsBoostUntilThePlayerTargetAndHealthPickupsComeEveryFiveSeconds()
	{
		Begin();
		WaitFor(() => GameObject.Find("healthPickup(Clone)") != null, 4);
		GameObject health = GameObject.Find("healthPickup(Clone)");
		Assert.InRange(health.transform.position.z - At.z, 140, 150);
		// Renamed so that finding "healthPickup(Clone)" again below only sees a pickup spawned
		// after this one.
		health.name = "seen";
		WaitFor(() => GameObject.Find("nitro(Clone)") != null, 2);
		GameObject nitro = GameObject.Find("nitro(Clone)");
		Assert.InRange(nitro.transform.position.z - At.z, 190, 200);
		SteerTo(nitro.transform.position.x);
		int boosts = boostercollision.boostCount;
		WaitFor(() => Control.boostbool, 5);
		Assert.Equal(boosts + 1, boostercollision.boostCount);
		Assert.True(GameObject.Find("leftNitro").activeSelf);
		float z = At.z;
		Play.Do("frames 10");
		// During the boost ten frames cover 24 units, against 9 once it has ended.
		Assert.Equal(24, At.z - z, 1);
		Assert.True(Rider.GetComponent<Animation>().IsPlaying("boost1"));
		Assert.NotNull(GameObject.Find("healthPickup(Clone)"));
		WaitFor(() => !Control.boostbool, 3);
		Assert.True(Control.isBoost);
		Assert.InRange(GameObject.Find("playerTarget").transform.position.z - At.z, -4, 4);
		z = At.z;
		Play.Do("frames 10");
		Assert.Equal(9, At.z - z, 1);
		Play.NoScriptErrors();
	}

	[Fact]
	public void TrafficAppearsAheadAndAHurdleThrowsTheRagdollThenGameOver()
	{
		Begin();
		WaitFor(() => Ahead(Hurdles) != null, 9);
		GameObject car = Ahead(Hurdles);
		Assert.InRange(car.transform.position.z - At.z, 90, 100);
		Assert.Equal("hurdle", car.tag);
		SteerTo(car.transform.position.x);
		WaitFor(() => Control.crash, 3);
		GameObject ragdoll = GameObject.Find("ragdoll");
		// The crash detaches the ragdoll, points the camera at its rigid body and slows time to
		// 0.8; 3.6 s later the body has flown more than 100 further.
		Assert.Null(ragdoll.transform.parent);
		Assert.Equal("rg_doll_rigid", GameObject.Find("Main Camera").GetComponent<MotorCamera>().target.name);
		Assert.Equal(0.8f, Time.timeScale);
		float thrown = GameObject.Find("rg_doll_rigid").transform.position.z;
		Play.Do("wait 3.6");
		Assert.True(GameObject.Find("rg_doll_rigid").transform.position.z > thrown + 100);
		Assert.Equal("Idle", endlessmodeGraphics.gameMode);
		Play.Do("wait 0.2");
		Assert.Equal("GameOver", endlessmodeGraphics.gameMode);
		Play.NoScriptErrors();
	}

	[Fact]
	public void FireWithNoHurdleAheadDestroysNothingAndGivesSteeringBack()
	{
		Begin();
		Play.Do("tap 1190 430", "frames 2");
		Assert.True(endlessmodeControl.isFire);
		Assert.False(Rider.GetComponent<turn>().enabled);
		Play.Do("wait 0.8");
		Assert.False(endlessmodeControl.isFire);
		Assert.Equal(0, endlessmodeControl.score);
		float x = At.x;
		Play.Do("tilt 1", "wait 0.1");
		Assert.True(At.x > x + 0.5f);
		Play.NoScriptErrors();
	}

	[Fact]
	public void ACrashInOneRunLeavesTheNextRunItsBoosters()
	{
		Begin();
		for (int hits = 1; hits <= 3; hits++) { SteerTo(0.6f); RamLeftRival(hits); }
		Assert.True(Control.crash);
		// playerCrashed is static and so not tied to the scene; the second Begin checks that the
		// next run still spawns a nitro within 7 s.
		Assert.True(opponentMovement.playerCrashed);
		Begin();
		WaitFor(() => GameObject.Find("nitro(Clone)") != null, 7);
		Play.NoScriptErrors();
	}

	[Fact]
	public void KnockoutIsTheSameRunWithALapCompleteAhead()
	{
		Begin("knockout");
		Assert.NotNull(GameObject.Find("opponentFatguy"));
		float lap = GameObject.Find("lapComplete").transform.position.z;
		// The lap marker stands 900 to 1000 ahead; reaching it within 20 s sets lapcompleted,
		// reverses the camera and plays stunt1.
		Assert.InRange(lap - At.z, 900, 1000);
		WaitFor(() => Control.lapcompleted, 20);
		Assert.True(MotorCamera.reverse);
		Assert.True(Rider.GetComponent<Animation>().IsPlaying("stunt1"));
		Play.NoScriptErrors();
	}
}
