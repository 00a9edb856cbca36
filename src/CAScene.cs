/*
 * What an ad-network lookup returns for one scene: the network to use for its interstitial or its
 * rewarded video, and the network to fall back on. AMNetworkManager fills the settings of the ad
 * type that was asked for and leaves the other null.
 */

public class CAScene
{
	public CAInterstitialAndVideoSettings interstitialAndVideo;
	public CARewardedVideoSettings rewardedVideo;
}

public class CAInterstitialAndVideoSettings
{
	public AdNetworkTypeInterstitialAndVideo[] networkList;
	public AdNetworkTypeInterstitialAndVideo failOver;
}

public class CARewardedVideoSettings
{
	public AdNetworkTypeRewardedVideo[] networkList;
	public AdNetworkTypeRewardedVideo failOver;
}
