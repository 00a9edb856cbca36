/*
 * The SDK's wrapper of AdMob's rewarded video. initRewardedBasedVideo listens to the plugin's
 * rewarded video, which reports a loaded video and a watched one to ConsoliAds.Instance.
 */
using System;
using GoogleMobileAds.Api;

public class CAAdmob
{
	private RewardBasedVideoAd rewardBasedVideo;

	public void initRewardedBasedVideo()
	{
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
		rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
	}

	public void RequestRewardBasedVideo(string adUnitId)
	{
		rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), adUnitId);
	}

	public bool IsRewardedVideoLoaded()
	{
		return rewardBasedVideo.IsLoaded();
	}

	/// <summary>
	/// Returns false when no video is loaded.
	/// </summary>
	public bool ShowRewardBasedVideo()
	{
		if (!rewardBasedVideo.IsLoaded())
		{
			return false;
		}
		rewardBasedVideo.Show();
		return true;
	}

	private void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
	{
		ConsoliAds.Instance.onAdRequested(AdNetworkType.ADMOBREWARDEDVIDEO);
	}

	private void HandleRewardBasedVideoClosed(object sender, EventArgs args)
	{
		ConsoliAds.Instance.onVideoAdShown(AdNetworkType.ADMOBREWARDEDVIDEO);
	}
}
