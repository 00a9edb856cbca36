/*
 * The ConsoliAds SDK's enums. RequestedAdType is sent to the ad server as a number. The ad
 * network numbers are the ids the server answers with; the two per-kind enums and AdNetworkType
 * share them, so a server id casts straight to the network whose adapter shows it.
 */

public enum RequestedAdType
{
	InterstitialAd = 0,
	RewardedVideoAd = 1
}

public enum RequestState
{
	Idle,
	Requested,
	Completed,
	Failed
}

/// <summary>
/// The store the app is built for; it picks the gp, am or as block of CAAdIDList and is sent to
/// the ad server as "store".
/// </summary>
public enum Platform
{
	Google = 41,
	Apple = 42,
	Amazon = 43
}

/// <summary>
/// The networks this game has adapters for: AdColony for interstitials, AdMob for rewarded video.
/// </summary>
public enum AdNetworkType
{
	ADCOLONY = 9,
	ADMOBREWARDEDVIDEO = 21
}

public enum AdNetworkTypeInterstitialAndVideo
{
	ADCOLONY = 9
}

public enum AdNetworkTypeRewardedVideo
{
	ADMOBREWARDEDVIDEO = 21
}
