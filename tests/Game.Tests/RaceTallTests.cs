// The tall-guy race against rivals (heavyBikeEnvoirment), played through the host's commands.
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTallTests
{
	const string Scene = "heavyBikeEnvoirment";
	/// <summary>
	/// Commands that press without releasing; Attack and the brake tests add the release.
	/// </summary>
	const string Punch = "hold 1075 624", Kick = "hold 1190 480", Brake = "hold 640 360";
	static GameObject Player => GameObject.Find("Player");
	static tallguyControls Control => Player.GetComponent<tallguyControls>();
	static GameObject Bike(int n) => GameObject.Find("bike" + n);

	/// <summary>Starts the race at KnockOutLevel level and rides for a second.</summary>
	static void Race(int level, params (string, object)[] prefs)
	{
		// level is cast to object so the new tuple has the (string, object) type of the others.
		Play.Start(Scene, prefs.Append(("KnockOutLevel", (object)level)).ToArray());
		Play.Do("tap 200 200", "wait 1");
	}

	/// <summary>
	/// The press lasts 0.1 s, then 1.2 s pass before the next step.
	/// </summary>
	static void Attack(string button) => Play.Do(button, "wait 0.1", "release", "wait 1.2");

	[Fact]
	public void KnockOutLevelDecidesWhichRivalsRace()
	{
		Race(3);
		// Level 3 keeps bike1 to bike3 and removes bike4 and bike5.
		Assert.Equal(new[] { true, true, true, false, false }, Enumerable.Range(1, 5).Select(n => Bike(n) != null));
		Assert.Equal(4, GameObject.Find("graphics").GetComponent<graphicsStyle>().totalOpp);
		Assert.True(Bike(3).transform.position.z > 50, "the rivals left keep the player's pace");
	}

	[Fact]
	public void ATapStartsTheRace()
	{
		Play.Start(Scene);
		Play.Do("wait 2");
		Assert.False(tallguyControls.startGame);
		Assert.Equal(0, Player.transform.position.z, 2);
		Play.Do("tap 200 200", "wait 1");
		Assert.True(tallguyControls.startGame);
		Assert.True(Player.transform.position.z > 50);
		Play.NoScriptErrors();
	}

	[Fact]
	public void TiltSteersTheBikeWithinTheRoad()
	{
		Race(5);
		Play.Do("tilt -0.5", "wait 0.4");
		// Half-left tilt for 0.4 s has not moved it off x 0 to one decimal; full left for 2 s
		// settles at -3.45..-3.2, and half right for 0.4 s brings it to -1.45..-1.2.
		Assert.Equal(0, Player.transform.position.x, 1);
		Play.Do("tilt -1", "wait 2");
		Assert.InRange(Player.transform.position.x, -3.45f, -3.2f);
		Play.Do("tilt 0.5", "wait 0.4");
		Assert.InRange(Player.transform.position.x, -1.45f, -1.2f);
		Assert.True(Player.GetComponent<Rigidbody>().velocity.z > 60, "it rides on while steering");
	}

	[Fact]
	public void HoldingTheBrakeStripReversesAndReleasingRidesOn()
	{
		Race(5);
		Play.Do(Brake, "wait 0.5");
		Assert.True(tallguyControls.isReversing);
		// Half a second on the brake already moves the bike backward with the reverse clip and
		// camera; half a second after release it is past 60 forward.
		Assert.True(Player.GetComponent<Rigidbody>().velocity.z < 0);
		Assert.True(Player.GetComponent<Animation>().IsPlaying("reverse"));
		Assert.True(camFollow.reverse);
		Play.Do("release", "wait 0.5");
		Assert.False(tallguyControls.isReversing);
		Assert.True(Player.GetComponent<Rigidbody>().velocity.z > 60);
	}

	[Fact]
	public void PunchesAndKicksKnockARivalDownOnTheThirdHitAndScore()
	{
		Race(5, ("cash", 1000));
		// At level 5 the one rival rides on the player's right.
		Assert.True(tallguyControls.rivalOnRight);
		Attack(Punch);
		Attack(Kick);
		// attacked.count is static and counts hits on the rival: a punch and a kick make two, and
		// the third attack knocks it down.
		Assert.Equal(2, attacked.count);
		Assert.False(Bike(1).GetComponent<opponentControl>().crashed);
		Attack(Punch);
		Assert.True(Bike(1).GetComponent<opponentControl>().crashed);
		// 100 a scoring hit (the race's first attack does not score until an attack has ended),
		// and 200 for the knockdown.
		Assert.Contains(tallguyControls.score - 1000, new[] { 400, 500 });
		Play.Do("wait 2");
		Assert.True(Bike(1).transform.position.z < Player.transform.position.z - 50, "the knocked-down rival is left behind");
	}

	[Fact]
	public void RivalsAttacksCrashThePlayerOnTheThirdHit()
	{
		Race(5);
		for (int hit = 1; hit <= 3; hit++)
		{
			Assert.False(Control.crash);
			// Each pass weaves right then left for 0.6 s in all and draws one hit from the rival.
			Play.Do("tilt 0.5", "wait 0.15", "tilt -0.5", "wait 0.15", "tilt 0", "wait 0.3");
			Assert.Equal(hit, tallguyControls.attackCount);
		}
		Assert.True(Control.crash);
		// On the third hit the bike is crashed and stopped dead; a second later the crash and the
		// count have cleared.
		Assert.Equal(Vector3.zero, Player.GetComponent<Rigidbody>().velocity);
		Play.Do("wait 1");
		Assert.False(Control.crash);
		Assert.Equal(0, tallguyControls.attackCount);
	}

	[Fact]
	public void AttackingRivalSeesRivalsSideBySide()
	{
		Race(5);
		Assert.True(tallguyControls.rivalOnRight);
		Assert.False(tallguyControls.rivalOnLeft);
		// With rivals on both sides the left one wins.
		Race(4);
		Assert.True(tallguyControls.rivalOnLeft);
		Assert.False(tallguyControls.rivalOnRight);
	}

	/// <summary>1 plus each of the other bikes ahead of this one.</summary>
	static int Place(Transform bike, Transform[] all) => 1 + all.Count(b => b.position.z > bike.position.z);

	[Fact]
	public void PlaceLabelsAndCommonPositionFollowTheOrder()
	{
		Race(0);
		Transform[] all = Enumerable.Range(1, 5).Select(n => Bike(n).transform).Append(Player.transform).ToArray();
		void Check()
		{
			Assert.Equal(Place(Player.transform, all), Player.GetComponent<Common>().position);
			foreach (Transform bike in all.Take(5))
				Assert.Equal(Place(bike, all).ToString(), bike.Find("positionNo").GetComponent<TextMesh>().text);
		}
		// At level 0 all five rivals race and the player starts second.
		Assert.Equal(2, Player.GetComponent<Common>().position);
		Check();
		// Half a second of braking puts every rival ahead, so the player is sixth; Check compares
		// each label and Common.position with the number of bikes farther along z.
		Play.Do(Brake, "wait 0.5", "release", "frames 1");
		Assert.Equal(6, Player.GetComponent<Common>().position);
		Check();
	}

	[Fact]
	public void AFlyoverRampFreesTheHeightAndLandsTheBikeBackOnTheRoad()
	{
		Race(5);
		Rigidbody body = Player.GetComponent<Rigidbody>();
		// 4.2 s on, the bike is on a flyover: only Y and Z rotation are frozen and drag is 0.5.
		Play.Do("wait 4.2");
		Assert.Equal(RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ, body.constraints);
		Assert.Equal(0.5f, body.drag);
		Play.Do(Brake, "wait 0.3", "release");
		Assert.True(body.velocity.z > 0, "no braking in the first 2 s of a flyover");
		Play.Do("wait 2");
		// Drag is back to 0 after 2 s, and 2.5 s after that it has landed with height and all
		// rotation frozen and fixed local z and pitch.
		Assert.Equal(0, body.drag);
		Play.Do("wait 2.5");
		Assert.Equal(RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation, body.constraints);
		Assert.Equal(-3.115486f, Player.transform.localPosition.z, 4);
		Assert.Equal(0, Player.transform.position.y, 3);
		Assert.Equal(358.2268f, Player.transform.localEulerAngles.x, 2);
	}

	[Fact]
	public void ReachingLapCompleteAheadOfTheLastCompletesTheLevelAndSavesTheScore()
	{
		Race(3, ("cash", 1000), ("high", 500));
		Attack(Punch);
		Play.Do("wait 40");
		Assert.True(Player.transform.position.z > 3241.8f);
		// Past z 3241.8 with the rival behind, the level is complete, the lap-clear sound plays
		// and score and high are both saved as the score.
		Assert.Equal("LevelComplete", graphicsStyle.gameMode);
		Assert.Equal("lapClearSound", Player.GetComponent<AudioSource>().lastOneShot?.name);
		Assert.True(tallguyControls.score >= 1000);
		Assert.Equal(tallguyControls.score, PlayerPrefs.GetInt("score"));
		Assert.Equal(tallguyControls.score, PlayerPrefs.GetInt("high"));
	}

	[Fact]
	public void FinishingLastIsGameOverAndSavesNothing()
	{
		Race(5, ("high", 500));
		Play.Do(Brake, "wait 1", "release", "wait 42");
		Assert.Contains("2 : 2", Play.Log); // the place against the riders, printed at the line
		Assert.Equal("GameOver", graphicsStyle.gameMode);
		// GameOver leaves score unsaved and high at its old 500.
		Assert.False(PlayerPrefs.HasKey("score"));
		Assert.Equal(500, PlayerPrefs.GetInt("high"));
	}
}
