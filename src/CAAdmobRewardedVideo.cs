/*
 * A thin AdNetwork adapter that forwards each call to its own CAAdmob instance, and logs any
 * exception from rewarded-video initialization instead of rethrowing it.
 */
using UnityEngine;

class CAAdmobRewardedVideo: AdNetwork
{
    CAAdmob admob = new CAAdmob();

    override
    public void initialize(string gameObjectName, string uniqueDeviceID)
    {
        try
        {
            admob.initRewardedBasedVideo();
        }
        catch (System.Exception ex)
        {
            CALogManager.Instance.LogError("ADMOB Exception: " + ex.Message + " " + ex.StackTrace);
        }
    }

    override
    public bool showAd(int sceneID)
    {
        bool isAdAvailable = admob.ShowRewardBasedVideo();
        return isAdAvailable;
    }

    override
    public void requestAd(int sceneID)
    {
        // The appKey inherited from AdNetwork is passed as the identifier for the rewarded video
        // request.
        admob.RequestRewardBasedVideo(appKey);
    }

    override
    public bool IsAdAvailable(int sceneID)
    {
        return admob.IsRewardedVideoLoaded();
    }
}
