/*
 * Checks startup: the splash scene is still shown at 3.4 seconds and mainMenu3 has replaced it by
 * 3.6, drawing its six buttons, title and background bar on its first frame.
 */
using Xunit;
using UnityEngine;

public class StartTests
{
	[Fact]
	public void SplashShowsForThreeAndAHalfSecondsThenTheMenuDrawsItsButtons()
	{
		Play.Start();
		Play.Do("wait 3.4");
		Assert.Equal("splash", Application.loadedLevelName);
		Play.Do("wait 0.2");
		Assert.Equal("mainMenu3", Application.loadedLevelName);
		Play.Do("frames 1");
		foreach (string button in new[] { "play", "rateUs", "moreGames", "help", "Sound-On", "share" })
			Assert.Contains("button " + button + " ", Play.Screen);
		Assert.Contains("texture Title ", Play.Screen);
		Assert.Contains("texture BgBar ", Play.Screen);
	}
}
