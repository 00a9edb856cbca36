// The run screens and modes of endlessmodeGraphics (pause, game over, level complete, timed
// checkpoints, missions) in endlessMode, heavybikeGame, knockout and heavybikeGameNew.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts a scene through Play, drives it with tap, key, tilt and wait commands, then
/// checks static game fields, PlayerPrefs, the log and the list of drawn items in Play.Screen.
/// </summary>
public class RunScreensTests
{
	// The pause button (left edge) and the bottom bar's three buttons: New game / Rate us / Replay,
	// Menu, and Resume / Retry / Next.
	const string PauseBtn = "tap 30 150", LeftBtn = "tap 200 690", MenuBtn = "tap 600 690", RightBtn = "tap 1000 690";
	/// <summary>
	/// Name of the fat rider's object; FatControl needs it, while Rider falls back to the object
	/// named Player when it is absent.
	/// </summary>
	const string Fat = "Fatguy-on-harley_animated-FBX 1";
	/// <summary>
	/// X positions of the three lanes that RideTall chooses among.
	/// </summary>
	static readonly float[] TallLanes = { 0.7f, 2.9f, 5.1f };

	static string Mode => endlessmodeGraphics.gameMode;
	/// <summary>
	/// Rider uses the fat rider when present, otherwise Player, so the helpers below serve either
	/// bike.
	/// </summary>
	static Transform Rider => (GameObject.Find(Fat) ?? GameObject.Find("Player")).transform;
	static endlessmodeControl FatControl => GameObject.Find(Fat).GetComponent<endlessmodeControl>();

	/// <summary>Starts SCENE with the chosen bike and saved prefs, and a tap away from every control starts the run.</summary>
	static void Run(string scene, int bike, params (string, object)[] prefs)
	{
		// Set before Play.Start so the chosen bike is in place when the scene loads.
		bikeSelection.bikeCount = bike;
		Play.Start(scene, prefs);
		// The tap at (640, 300) misses the pause button and the bottom bar; the 1.2 second wait
		// lets the run get under way before the test acts.
		Play.Do("tap 640 300", "wait 1.2");
	}

	/// <summary>The stunt button: a one-wheel stunt worth 50 once it ends.</summary>
	static void Stunt() => Play.Do("tap 50 420", "wait 1.6");

	static void WaitFor(Func<bool> done, float seconds)
	{
		// The budget is seconds × 10 polls of 6 frames each, e.g. 8 gives at most 80; the final
		// assert fails the test if done never became true.
		for (int n = 0; n < seconds * 10 && !done(); n++) Play.Do("frames 6");
		Assert.True(done());
	}

	/// <summary>Rides the tall guy in the nearest lane with no hurdle alongside or within 90 ahead.</summary>
	static void RideTall(Func<bool> done, float seconds)
	{
		for (int n = 0; n < seconds * 10 && !done(); n++)
		{
			float x = Rider.position.x, z = Rider.position.z;
			// Only hurdles from 4 behind to 90 ahead of the rider count, and only their x
			// positions matter.
			float[] taken = GameObject.FindGameObjectsWithTag("hurdle").Select(h => h.transform.position)
				.Where(h => h.z > z - 4 && h.z < z + 90).Select(h => h.x).ToArray();
			// Lanes are tried nearest first, and the first with every taken x more than 1.6 away
			// wins. For example, a rider at x 2.5 with a hurdle at 3.0 tries 2.9, which is
			// blocked, then 0.7, which is free. First throws if all three lanes are blocked.
			float lane = TallLanes.OrderBy(l => Math.Abs(l - x)).First(l => taken.All(t => Math.Abs(t - l) > 1.6f));
			// The rider gets no tilt within 0.2 of the lane and half tilt toward it otherwise;
			// from x 2.5 to lane 0.7 that is tilt -0.5.
			Play.Do("tilt " + (Math.Abs(lane - x) < 0.2f ? 0 : Math.Sign(lane - x) * 0.5f), "frames 6");
		}
		// Levels the tilt so the rider stops steering once the loop ends.
		Play.Do("tilt 0");
		Assert.True(done());
	}

	/// <summary>
	/// Mark notes the log length so Logged searches only the lines written after that point.
	/// </summary>
	static int Mark => Play.Log.Count;
	static bool Logged(int from, string text) => Play.Log.Skip(from).Any(l => l.Contains(text));

	[Fact]
	public void PauseStopsTheRunCreditsItsScoreOnceAndMenuLeavesWithTheCountersReset()
	{
		Run("endlessMode", 1);
		Stunt();
		// The count is taken before the pickup, so the wait below needs a new nitro to be
		// collected.
		int boosts = boostercollision.boostCount;
		WaitFor(() => GameObject.Find("nitro(Clone)") != null, 8);
		float nitroX = GameObject.Find("nitro(Clone)").transform.position.x;
		// Steers toward the nitro until the rider is within 0.3 of it on x.
		Play.Do(nitroX > Rider.position.x ? "tilt 0.3" : "tilt -0.3");
		WaitFor(() => Math.Abs(Rider.position.x - nitroX) < 0.3f, 2);
		Play.Do("tilt 0");
		WaitFor(() => boostercollision.boostCount > boosts, 5);
		int log = Mark;
		Play.Do(PauseBtn, "frames 1");
		Assert.Equal("Pause", Mode);
		Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
		Assert.True(Logged(log, "AdColony: interstitial of zone zone-interstitial opened"));
		// The stunt's 50 is already in saved cash at the first pause. The second pause below still
		// reads 50, so the score is not added twice.
		Assert.Equal(50, PlayerPrefs.GetInt("cash"));
		Assert.Contains("texture pausedText", Play.Screen);
		float z = Rider.position.z;
		Play.Do("wait 1");
		// With timeScale at 0, the rider's z does not change over a one second wait.
		Assert.Equal(z, Rider.position.z);
		Play.Do(RightBtn);
		Assert.Equal(("Idle", 1f, 1f), (Mode, Time.timeScale, AudioListener.volume));
		Play.Do("frames 2");
		Assert.True(Rider.position.z > z);
		Play.Do(PauseBtn, "frames 1");
		Assert.Equal(50, PlayerPrefs.GetInt("cash"));
		Play.Do(MenuBtn, "frames 1");
		Assert.Equal("bikeSelectLevel 2", Application.loadedLevelName);
		// Leaving through Menu zeroes the boost counter and puts time and volume back to 1.
		Assert.Equal((0, 1f, 1f), (boostercollision.boostCount, Time.timeScale, AudioListener.volume));
		Play.NoScriptErrors();
	}

	[Fact]
	public void EscapePausesAndResumesOnlyDuringARunAndNewGameReloadsTheScene()
	{
		Run("heavybikeGame", 2);
		Stunt();
		Play.Do("key Escape");
		Assert.Equal(("Pause", 0f, 0f), (Mode, Time.timeScale, AudioListener.volume));
		Assert.Equal(50, PlayerPrefs.GetInt("cash"));
		Play.Do("key Escape");
		Assert.Equal(("Idle", 1f, 1f), (Mode, Time.timeScale, AudioListener.volume));
		// Pause, then New game, reloads heavybikeGame with the rider back at z 0.
		Play.Do("key Escape", LeftBtn, "frames 1");
		Assert.Equal("heavybikeGame", Application.loadedLevelName);
		Assert.Equal((0f, 1f), (Rider.position.z, Time.timeScale));
		// After the reload the run has not started, and Escape leaves the mode Idle, so Escape
		// pauses only during a run.
		Play.Do("key Escape");
		Assert.Equal("Idle", Mode);
		Assert.False(endlessTallguyControl.startGame);
		Play.NoScriptErrors();
	}

	[Fact]
	public void ACrashEndsInGameOverWithTheCrashHeadlineRateUsAndRetry()
	{
		Run("heavybikeGame", 2);
		Stunt();
		// With no steering, the tall rider crashes on its own within the wait.
		WaitFor(() => Mode == "GameOver", 16);
		Assert.True(endlessTallguyControl.isdead);
		Assert.Contains("texture crashTex", Play.Screen);
		Assert.All(new[] { "cashIcon", "distIcon", "boostIcon", "stuntIcon", "TcashIcon", "bikecrashIcon", "carOvIcon", "carHitedIcon" },
			icon => Assert.Contains("texture " + icon + " ", Play.Screen));
		Play.Do("wait 0.5");
		// Half a second later, both the run's cash and the saved cash equal the stunt's 50.
		Assert.Equal((50, 50), (endlessTallguyControl.cash, PlayerPrefs.GetInt("cash")));
		// Rate us opens a store page through OpenURL and stays on the game over screen.
		Play.Do(LeftBtn);
		Assert.Equal("OpenURL https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en", Play.Log.Last(l => l.StartsWith("OpenURL")));
		Assert.Equal("GameOver", Mode);
		Play.Do(RightBtn, "frames 1");
		Assert.Equal(("heavybikeGame", "Idle", 1f), (Application.loadedLevelName, Mode, Time.timeScale));
		Assert.Equal(0f, Rider.position.z);
		Play.NoScriptErrors();
	}

	[Fact]
	public void TimedRunCountsDownCheckpointsAddTimeAndFiveStartMissionOneInKnockout()
	{
		// Saving levels as 1 starts the timed run with checkpoints.
		Run("endlessMode", 1, ("levels", 1));
		trackEndless track = Rider.GetComponent<trackEndless>();
		float timer = track.timer;
		Assert.InRange(timer, 48.5f, 49);
		Play.Do("wait 1");
		Assert.Equal(timer - 1, track.timer, 2);
		// The timer label shows the floored whole seconds in two digits.
		Assert.Contains($"label \"00 : {Math.Floor(track.timer):00}\"", Play.Screen);
		// The label at x 1101 shows the number of checkpoints cleared.
		Assert.Contains("label \"0\" (1101,", Play.Screen);
		float before = track.timer;
		WaitFor(() => trackEndless.checkPoints == 1, 20);
		// The net change in time since the reading above, countdown included, lies between 20 and
		// 45, so a checkpoint adds time.
		Assert.InRange(track.timer - before, 20, 45);
		Assert.Equal("Checkpoint 1 cleared", GameObject.Find("scorePop(Clone)").GetComponent<TextMesh>().text);
		Play.Do("frames 1");
		Assert.Contains("label \"1\" (1101,", Play.Screen);
		WaitFor(() => Mode == "LevelComplete", 120);
		Assert.Equal(5, trackEndless.checkPoints);
		// Clearing five checkpoints completes the level and unlocks knockout.
		Assert.Equal("True", PlayerPrefs.GetString("knockoutunlock"));
		Assert.Contains("texture congratsText", Play.Screen);
		Play.Do(RightBtn);
		// Next saves Mission 1, resets levels to 0 and shows the mission card before knockout
		// loads.
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("Mission"), PlayerPrefs.GetInt("levels")));
		Assert.Contains("texture text1 ", Play.Screen);
		Assert.Contains("texture missionText ", Play.Screen);
		Play.Do("frames 3");
		Assert.Equal(("knockout", "Idle"), (Application.loadedLevelName, Mode));
		Play.NoScriptErrors();
	}

	[Fact]
	public void TimedTallRunClearsWithTheCameraTurnedAndNextLoadsHeavybikeGameNewForBikeTwo()
	{
		Run("heavybikeGame", 2, ("levels", 1));
		// RideTall weaves around hurdles until the tall rider completes the lap.
		RideTall(() => Rider.GetComponent<endlessTallguyControl>().lapcompleted, 150);
		Assert.Equal(5, trackEndless.checkPoints);
		// At the finish the camera is turned to face back.
		Assert.True(camFollow.reverse);
		WaitFor(() => Mode == "LevelComplete", 3);
		Play.Do(RightBtn, "frames 3");
		Assert.Equal(("heavybikeGameNew", 1), (Application.loadedLevelName, PlayerPrefs.GetInt("Mission")));
		Play.NoScriptErrors();
	}

	[Fact]
	public void TheTimerRunningOutShowsTheTimeOverHeadlineAndMenuLeaves()
	{
		Run("endlessMode", 1, ("levels", 1));
		for (int crashes = 0; crashes < 2; crashes++)
		{
			// Hard swerves force a crash, which is then waited out. After two crashes the timer
			// ends the run before the first checkpoint.
			for (int n = 0; n < 30 && !FatControl.crash; n++) Play.Do("tilt 1", "frames 8", "tilt -1", "frames 22");
			Play.Do("tilt 0");
			Assert.True(FatControl.crash);
			WaitFor(() => !FatControl.crash, 18);
		}
		WaitFor(() => Mode == "GameOver", 20);
		Assert.Equal(0, trackEndless.checkPoints);
		Assert.Contains("texture TimeOverTex", Play.Screen);
		// Running out of time shows the time over headline in place of the crash headline.
		Assert.DoesNotContain("crashTex", Play.Screen);
		Play.Do(MenuBtn, "frames 1");
		Assert.Equal(("bikeSelectLevel 2", 1f), (Application.loadedLevelName, Time.timeScale));
		Assert.True(bikeSelection.GameMode);
		Play.NoScriptErrors();
	}

	[Fact]
	public void AMissionsLapEndsInLevelCompleteWithARewardedVideoScoreAndHighScoreAndReplay()
	{
		// Mission 3 starts with a saved high score of 10.
		Run("knockout", 1, ("Mission", 3), ("high", 10));
		Stunt();
		int log = Mark;
		WaitFor(() => FatControl.lapcompleted, 20);
		Assert.True(GameObject.Find(Fat).GetComponent<Animation>().IsPlaying("stunt1"));
		WaitFor(() => Mode == "LevelComplete", 3);
		Play.Do("frames 1");
		Assert.True(Logged(log, "RewardBasedVideoAd unit-rewarded shown"));
		// The score of 50 beats the saved 10, so high becomes 50.
		Assert.Equal((50, 50, 50), (PlayerPrefs.GetInt("score"), PlayerPrefs.GetInt("high"), PlayerPrefs.GetInt("cash")));
		Assert.False(GameObject.Find("graphics").GetComponent<endlessmodeGraphics>().bip.activeSelf);
		// Mission 3's stat layout: a wider cash icon, and five icons in all.
		Assert.Contains("texture cashIcon (102, 216, 333, 70)", Play.Screen);
		Assert.Equal(5, new[] { "cashIcon", "carHitedIcon", "TcashIcon", "bikecrashIcon", "carOvIcon", "distIcon", "boostIcon", "stuntIcon" }
			.Count(icon => Play.Screen.Contains("texture " + icon + " ")));
		// Replay reloads knockout and keeps Mission 3.
		Play.Do(LeftBtn, "frames 1");
		Assert.Equal(("knockout", "Idle", 3), (Application.loadedLevelName, Mode, PlayerPrefs.GetInt("Mission")));
		Play.NoScriptErrors();
	}

	[Fact]
	public void WithNoRewardedVideoReadyLevelCompleteAsksForAnInterstitialAndKeepsAHigherHighScore()
	{
		// Sets the ad stub so no rewarded video is ready; the finally block restores it for the
		// other tests.
		Scenes.AdServer.Completed = false;
		try
		{
			Run("heavybikeGameNew", 2, ("Mission", 2), ("high", 1000));
			Stunt();
			WaitFor(() => Mode == "LevelComplete", 20);
			Play.Do("frames 1");
			Assert.Contains("ConsoliAds: no ad is ready for scene 3", Play.Log);
			Assert.DoesNotContain(Play.Log, l => l.Contains("RewardBasedVideoAd"));
			// The saved high of 1000 is above the score of 50, so it is kept.
			Assert.Equal((50, 1000), (PlayerPrefs.GetInt("score"), PlayerPrefs.GetInt("high")));
			Play.Do(MenuBtn, "frames 1");
			Assert.Equal(("bikeSelectLevel 2", 1f), (Application.loadedLevelName, Time.timeScale));
		}
		finally { Scenes.AdServer.Completed = true; }
	}

	[Fact]
	public void NextMovesTheMissionOnWithItsCardAndLoadsTheNextMission()
	{
		Run("knockout", 1, ("Mission", 1));
		WaitFor(() => Mode == "LevelComplete", 22);
		Assert.Contains("texture TcashIcon (512, 432, 256, 59)", Play.Screen);
		Play.Do(RightBtn);
		// Next raises Mission from 1 to 2 and shows that mission's card with the loading text.
		Assert.Equal(2, PlayerPrefs.GetInt("Mission"));
		Assert.Contains("texture text2 ", Play.Screen);
		Assert.Contains("texture loadingText ", Play.Screen);
		Play.Do("frames 3");
		Assert.Equal(("knockout", "Idle"), (Application.loadedLevelName, Mode));
		Play.NoScriptErrors();
	}

	[Fact]
	public void AfterMissionSixNextSavesMissionSevenAndLoadsTheBikesEndlessScene()
	{
		Run("heavybikeGameNew", 2, ("Mission", 6));
		WaitFor(() => Mode == "LevelComplete", 20);
		Assert.Contains("texture boostIcon (109, 504, 256, 59)", Play.Screen);
		Play.Do(RightBtn, "frames 1");
		// After mission 6, Next saves Mission 7, resets levels to 0 and loads heavybikeGame.
		Assert.Equal((7, 0), (PlayerPrefs.GetInt("Mission"), PlayerPrefs.GetInt("levels")));
		Assert.Equal(("heavybikeGame", "Idle"), (Application.loadedLevelName, Mode));
		Play.NoScriptErrors();
	}
}
