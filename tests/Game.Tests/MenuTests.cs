/*
 * Drives the mainMenu3 and bikeSelectLevel 2 scenes through Play. Each test starts a scene with a
 * fresh preferences file and feeds host commands: waits, taps, frame steps and key presses. It
 * then checks the drawn GUI list (Play.Screen), the engine log, PlayerPrefs, audio sources and
 * scene objects. Static game fields such as bikeSelection.bikeCount and menuBike2.count are set
 * before a start, because the scene reads them as it runs. ToBikeSelection is the shared path from
 * the menu into the bike-selection scene.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The main menu (mainMenu3) and the bike-selection scene, through the host's set-ups and taps.
public class MenuTests
{
	/// <summary>
	/// Each constant is a whole host command, so it can be passed straight to Play.Do among other
	/// commands; the coordinates are screen pixels on the 1280 by 720 layout that the help texture
	/// fills.
	/// </summary>
	const string PlayBtn = "tap 1100 570", SoundBtn = "tap 1200 50", HelpBtn = "tap 400 680", YesBtn = "tap 300 680", NoBtn = "tap 900 680";

	/// <summary>
	/// Reads a private instance field by reflection; GetField returns null for a wrong name, so a
	/// misspelt field fails with a NullReferenceException rather than an assertion.
	/// </summary>
	static object Field(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
	/// <summary>
	/// Finds the scene object by name and returns its AudioSource, whose lastOneShot and isPlaying
	/// the tests read.
	/// </summary>
	static AudioSource Audio(string name) => GameObject.Find(name).GetComponent<AudioSource>();

	static void ToBikeSelection()
	{
		// Three frames after the Play tap the loading bar has run its course and the next scene is
		// loaded, as the next test traces frame by frame.
		Play.Start("mainMenu3");
		Play.Do("wait 1", PlayBtn, "frames 3");
		Assert.Equal("bikeSelectLevel 2", Application.loadedLevelName);
	}

	[Fact]
	public void PlayShowsTheGrowingBarThenLoadsBikeSelection()
	{
		// bikeCount is static and outlives earlier tests, so it is zeroed first; one Play tap must
		// then raise it to exactly 1.
		bikeSelection.bikeCount = 0;
		Play.Start("mainMenu3");
		Play.Do("wait 1", PlayBtn);
		Assert.Equal(1, bikeSelection.bikeCount);
		Assert.Equal("btnclickSound", Audio("MainMenu").lastOneShot.name);
		// The bar replaces the play button one frame after the tap.
		Play.Do("frames 1");
		// The bar grows 96 wide per frame: 96 after the first frame, 192 after the second, and the
		// scene changes on the third.
		Assert.Contains("texture fullProgressBar (518, 627, 96, 19)", Play.Screen);
		Assert.DoesNotContain("button play", Play.Screen);
		Play.Do("frames 1");
		Assert.Contains("texture fullProgressBar (518, 627, 192, 19)", Play.Screen);
		Play.Do("frames 1");
		Assert.Equal("bikeSelectLevel 2", Application.loadedLevelName);
	}

	[Fact]
	public void TheSoundChoiceSurvivesARestartAndASecondTapUndoesIt()
	{
		Play.Start("mainMenu3");
		Play.Do("wait 1", SoundBtn);
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOff"));
		PlayerPrefs.FilePath = PlayerPrefs.FilePath; // read back from the file, as a new run does
		// Engine.Start rather than Play.Start, because Play.Start would point PlayerPrefs at a
		// fresh temp file and lose the SoundOff just re-read.
		Engine.Start("mainMenu3");
		Play.Do("frames 1");
		// A saved SoundOff of 1 mutes the listener, stops the background music and draws the
		// Sound-Off button on the next start.
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(Audio("BgMusic").isPlaying);
		Assert.Contains("button Sound-Off ", Play.Screen);
		// A second tap flips every one of those back: SoundOff 0, volume 1, music playing.
		Play.Do(SoundBtn, "frames 1");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundOff"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(Audio("BgMusic").isPlaying);
		Assert.Contains("button Sound-On ", Play.Screen);
	}

	[Fact]
	public void HelpShowsFullScreenKeepsTheBikesSilentAndATouchOrEscapeClosesIt()
	{
		Play.Start("mainMenu3");
		Play.Do("wait 1", HelpBtn, "frames 1");
		// Equal rather than Contains: while help is open the whole screen list is that one
		// texture, so no menu button is drawn.
		Assert.Equal("texture helpTexture (0, 0, 1280, 720)", Play.Screen);
		// bike2 played its punch sound at the start; its yahoo (1.5 s) and kick (3.5 s) stay silent.
		Play.Do("wait 3");
		// Assert.Single with a value passes only if exactly one log entry equals that OpenURL
		// line.
		Assert.Single(Play.Log, "OpenURL https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
		Assert.Equal("punchSound", Audio("bike2").lastOneShot.name);
		// A touch anywhere on the help screen clears helpbool and brings the menu back.
		Play.Do("tap 640 300");
		Assert.False(MainMenuScript.helpbool);
		Assert.Contains("button play ", Play.Screen);
		// Escape closes help without opening the quit dialog.
		Play.Do(HelpBtn, "key Escape");
		Assert.False(MainMenuScript.helpbool);
		Assert.Contains("button play ", Play.Screen);
	}

	[Fact]
	public void QuitNoRestoresTheVolumeAndYesSavesAndEnds()
	{
		Play.Start("mainMenu3");
		// Escape on the menu opens the quit dialog and mutes the listener while it is shown.
		Play.Do("wait 1", "key Escape");
		Assert.Contains("button YesBtn ", Play.Screen);
		Assert.Equal(0f, AudioListener.volume);
		// No puts the volume back to 1 at once; the menu buttons return one frame later.
		Play.Do(NoBtn);
		Assert.Equal(1f, AudioListener.volume);
		Play.Do("frames 1");
		Assert.Contains("button play ", Play.Screen);
		// Yes saves KnockOutLevel as 1 and asks the engine to quit.
		Play.Do("key Escape", YesBtn);
		Assert.Equal(1, PlayerPrefs.GetInt("KnockOutLevel"));
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void QuitNoLeavesAMutedPlayerMuted()
	{
		// SoundOff is saved as 1 before the start, so closing the dialog with No must keep the
		// volume at 0.
		Play.Start("mainMenu3", ("SoundOff", 1));
		Play.Do("wait 1", "key Escape", NoBtn, "frames 1");
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void RateUsMoreGamesAndShareOpenTheirUrls()
	{
		Play.Start("mainMenu3");
		// The three bottom-row taps are compared with the log's OpenURL lines in order; the first
		// opens one page and both later taps open the same page.
		Play.Do("wait 1", "tap 100 680", "tap 800 680", "tap 1100 680");
		Assert.Equal(new[] {
			"OpenURL https://play.google.com/store/apps/details?id=com.example.bikegame",
			"OpenURL https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en",
			"OpenURL https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en" },
			Play.Log.Where(l => l.StartsWith("OpenURL")));
	}

	[Fact]
	public void TheMenuBikesChainTheirClipsBike2MirroredAndBike1SwappingShadows()
	{
		Play.Start("mainMenu3");
		Play.Do("frames 1");
		Animation rider2 = GameObject.Find("bike2/biker").GetComponent<Animation>();
		Assert.True(rider2.IsPlaying("punch"));
		// bike2 starts mirrored with x scale -1.5 and is flipped to +1.5 by the time its kick
		// plays.
		Assert.Equal(-1.5f, GameObject.Find("bike2").transform.localScale.x);
		// bike1 shows its tyre shadow at first and its main shadow after 1.6 s.
		Assert.True(GameObject.Find("bike1/tyreShadow").activeSelf);
		// Timeline from the first frame: punch at once, onewheeling with the yahoo sound by 1.6 s,
		// kick by 3.6 s, stunt1 by 4.6 s and punch again by 6.6 s, so the chain loops.
		Play.Do("wait 1.6");
		Assert.True(rider2.IsPlaying("onewheeling"));
		Assert.Equal("yahooSound", Audio("bike2").lastOneShot.name);
		Assert.True(GameObject.Find("bike1/mainshadow").activeSelf);
		Play.Do("wait 2");
		Assert.True(rider2.IsPlaying("kick"));
		Assert.Equal(1.5f, GameObject.Find("bike2").transform.localScale.x);
		Play.Do("wait 1");
		Assert.True(rider2.IsPlaying("stunt1"));
		Play.Do("wait 2");
		Assert.True(rider2.IsPlaying("punch"));
		Assert.True(Audio("engineSound").isPlaying);
	}

	[Fact]
	public void EachMarkerLeavingTheMenuTrackLaysTheNextPieceInTheOtherSlot()
	{
		Play.Start("mainMenu3");
		menutrack track = Object.FindObjectOfType<menutrack>();
		Play.Do("frames 1");
		// The piece in the private SecondTrack field after the first frame is the starting piece.
		var startPiece = (GameObject)Field(track, "SecondTrack");
		Play.Do("wait 5.2");
		// After 5.2 s a new piece sits in FirstTrack at z 1076.849 while the starting piece still
		// exists.
		Assert.Equal(1076.849f, ((GameObject)Field(track, "FirstTrack")).transform.position.z, 2);
		// A GameObject converts to bool through Unity's operator, which gives false once the
		// object is destroyed.
		Assert.True(startPiece);
		Play.Do("wait 26");
		// 26 s later the other slot holds a piece at z 1597.646 and the starting piece has been
		// destroyed.
		Assert.Equal(1597.646f, ((GameObject)Field(track, "SecondTrack")).transform.position.z, 2);
		Assert.False(startPiece);
	}

	[Fact]
	public void TheBikeSelectionRoadGrowsAheadAsEachMarkerLeavesTheTrigger()
	{
		ToBikeSelection();
		bikeselectionTrack road = Object.FindObjectOfType<bikeselectionTrack>();
		Play.Do("wait 2");
		// Two seconds in, Track4(Clone) sits at 683 + 81 + 134.0093 = 898.0093.
		Assert.Equal(683 + 81 + 134.0093f, GameObject.Find("Track4(Clone)").transform.position.z, 2);
		Play.Do("wait 11.5");
		// 13.5 s in, FirstTrack holds a piece at 1113.052 + 81 = 1194.052.
		Assert.Equal(1113.052f + 81, ((GameObject)Field(road, "FirstTrack")).transform.position.z, 2);
		// A forward ray from z 1200 along x -114.3209 must hit the finish line, laid 450 past that
		// piece at 1644.052.
		Assert.True(Physics.Raycast(new Vector3(-114.3209f, 0, 1200), Vector3.forward, out RaycastHit hit, 1000));
		Assert.Equal("TimeFinishLine(Clone)", hit.collider.name);
		Assert.Equal(1113.052f + 81 + 450, hit.transform.position.z, 2);
	}

	[Theory]
	[InlineData(2, "biker_t06", "stunt3")]
	[InlineData(4, "biker_t09", "stunt2")]
	public void ThePreviewBikeWearsTheChosenSkinPlaysItsStuntThenRaces(int count, string skin, string stunt)
	{
		// count is static, so it is set before the scene loads and put back to 0 at the end for
		// the tests that follow.
		menuBike2.count = count;
		ToBikeSelection();
		Play.Do("frames 1");
		GameObject bike = GameObject.Find("bike2");
		Assert.Equal(skin, bike.transform.Find("biker-v3").GetComponent<Renderer>().material.mainTexture.name);
		// The preview bike plays race at once, its stunt by 2.1 s and racing 2 s after that.
		Assert.True(bike.GetComponent<Animation>().IsPlaying("race"));
		Play.Do("wait 2.1");
		Assert.True(bike.GetComponent<Animation>().IsPlaying(stunt));
		Play.Do("wait 2");
		Assert.True(bike.GetComponent<Animation>().IsPlaying("racing"));
		menuBike2.count = 0;
	}
}
