/*
 * Starts mainMenu3 through the Play host and runs a few frames so the ad lookups finish. It then
 * checks what the ad code did by finding its lines in Play.Log, mostly after a log index taken
 * just before the action under test. Scenes.AdServer is shared static state, so the test that sets
 * Completed to false restores it in finally. Single pieces are also driven directly: a CAAdColony
 * given one interstitial, a CAAdmobNativeAd, and the JSON gzip helpers.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdsTests
{
	/// <summary>
	/// Index of the first log line at or after from that contains line, or -1 when none does; tests
	/// compare these indexes to check order, as closed &gt; opened does.
	/// </summary>
	static int After(string line, int from = 0) => Play.Log.FindIndex(from, l => l.Contains(line));

	[Fact]
	public void PlayInTheMenuShowsSceneTwosInterstitialAndRequestsTheNextOne()
	{
		Play.Start("mainMenu3");
		Play.Do("frames 3");
		Assert.Equal(Scenes.AdServer.SessionToken, PlayerPrefs.GetString("sessionToken"));
		Assert.True(ConsoliAds.Instance.IsRewardedVideoAvailable(4));
		int start = Play.Log.Count;
		Play.Do("tap 1100 560");
		int opened = After("interstitial of zone zone-interstitial opened", start);
		int closed = After("interstitial of zone zone-interstitial closed", start);
		Assert.True(opened >= 0 && closed > opened);
		Assert.True(After("ADCOLONY has an ad", closed) > closed);
	}

	[Fact]
	public void RewardedVideoOfSceneFourIsShownThroughAdmob()
	{
		Play.Start("mainMenu3");
		Play.Do("frames 3");
		int start = Play.Log.Count;
		ConsoliAds.Instance.ShowRewardedVideo(4);
		Assert.True(After("RewardBasedVideoAd unit-rewarded shown", start) >= 0);
		Assert.True(After("ADMOBREWARDEDVIDEO ad shown", start) >= 0);
	}

	[Fact]
	public void AFailedLookupLeavesNoAdToShow()
	{
		Scenes.AdServer.Completed = false;
		try
		{
			Play.Start("mainMenu3");
			Play.Do("frames 3");
			Assert.Contains(Play.Log, l => l.Contains("InterstitialAd lookup failed for scene 2"));
			Assert.False(ConsoliAds.Instance.IsRewardedVideoAvailable(4));
			ConsoliAds.Instance.Show(2);
			Assert.Equal("ConsoliAds: no ad is ready for scene 2", Play.Log.Last());
		}
		finally { Scenes.AdServer.Completed = true; }
	}

	[Fact]
	public void ALookupWithNoNetworkLayerFails()
	{
		Play.Start("mainMenu3");
		UnityEngine.Object.Destroy(UnityEngine.Object.FindObjectOfType<NetworkLayer>());
		Play.Do("frames 3");
		int start = Play.Log.Count;
		new AM(3).LoadAdNetworkForScene(2, 2, RequestedAdType.InterstitialAd);
		Play.Do("frames 2");
		Assert.True(After("InterstitialAd lookup failed for scene 2", start) >= 0);
	}

	[Fact]
	public void AShownAdColonyAdIsNoLongerAvailable()
	{
		Play.Start("mainMenu3");
		var adColony = new CAAdColony();
		adColony.OnRequestInterstitial(new AdColony.InterstitialAd { ZoneId = "zone-interstitial" });
		Assert.True(adColony.showAd(0));
		Assert.False(adColony.IsAdAvailable(0));
	}

	[Theory]
	[InlineData(10)]
	[InlineData(200000)]
	public void CompressedJsonGunzipsToTheSameText(int length)
	{
		// The trailing é takes two bytes in UTF-8, so a wrong text encoding shows up, and the
		// 200000 case checks a long input too.
		string json = "{\"k\":\"" + new string('a', length) + "é\"}";
		byte[] gz = Convert.FromBase64String(CAAdnetworkUtils.CompressJson(json));
		// Reads the result with the framework's GZipStream, so CompressJson must write standard
		// gzip, not just something UnZip can read.
		using var reader = new StreamReader(new GZipStream(new MemoryStream(gz), CompressionMode.Decompress), Encoding.UTF8);
		Assert.Equal(json, reader.ReadToEnd());
		Assert.Equal(json, CAAdnetworkUtils.UnZip(Convert.ToBase64String(gz)));
	}

	[Fact]
	public void NativeAdActsOnlyOnItsLoadedView()
	{
		Play.Start("mainMenu3");
		var ad = new CAAdmobNativeAd();
		ad.Show();
		Assert.DoesNotContain(Play.Log, l => l.StartsWith("NativeExpressAdView"));
		ad.LoadAd("native", 320, 80, AdPosition.Bottom);
		ad.LoadAd("native", 320, 80, AdPosition.Top);
		ad.Show(); ad.Hide(); ad.Destroy();
		// Substring(20) strips "NativeExpressAdView " (19 letters and a space). The list shows
		// that a Show before any load logs nothing, and that loading again destroys the first view
		// before the second loads.
		Assert.Equal(new[] { "native 320x80 at Bottom loaded", "native destroyed", "native 320x80 at Top loaded", "native shown", "native hidden", "native destroyed" },
			Play.Log.Where(l => l.StartsWith("NativeExpressAdView")).Select(l => l.Substring(20)));
	}
}
