// The ad SDK's prefab, part of every scene, and the ad server stand-in it looks its networks up on.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The ad server stand-in that the ad SDK looks its networks up on.</summary>
	public static readonly AdServer.LookupServer AdServer = new AdServer.LookupServer();

	/// <summary>The ad SDK's prefab: ConsoliAds keeps its first instance across scenes.</summary>
	static void Ads()
	{
		GameObject ads = Kit.Obj("ConsoliAds");
		ConsoliAds sdk = ads.AddComponent<ConsoliAds>();
		sdk.bundleIdentifier = "com.example.bikegame";
		sdk.platform = Platform.Google;
		sdk.adIDList.gpAdcolonyAppID = "app-adcolony";
		sdk.adIDList.gpAdcolonyZoneID = "zone-interstitial";
		sdk.adIDList.gpAdmobRewardedVideoAdUnitID = "unit-rewarded";
		// Scenes 0 to 3 show interstitials, scene 4 a rewarded video.
		sdk.sceneAdTypes = new[] { RequestedAdType.InterstitialAd, RequestedAdType.InterstitialAd,
			RequestedAdType.InterstitialAd, RequestedAdType.InterstitialAd, RequestedAdType.RewardedVideoAd };
		ads.AddComponent<NetworkLayer>().baseAddress = AdServer.BaseAddress;
	}
}
