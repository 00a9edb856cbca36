/*
 * Adapts AdColony to the AdNetwork base. initialize subscribes to AdColony's static events and
 * configures the SDK with appKey and the zone, and requestAd asks for a full-screen ad in that
 * zone. The event handlers keep the received ad and an availability flag, and report to
 * ConsoliAds.Instance. showAd plays a held ad once, closing it reports the ad as shown, and expiry
 * drops it.
 */
using UnityEngine;
using System.Collections.Generic;
using AdColony;

class CAAdColony : AdNetwork
{
    private InterstitialAd Ad;
    private bool isAdInitialized;
    private bool isAdAvailable;

    override
    public  void initialize(string gameObjectName, string uniqueDeviceID)
    {
        // Each call adds another subscription to these static events, so calling initialize twice
        // runs every handler twice per event.
        AdColony.Ads.OnConfigurationCompleted += OnConfigurationCompleted;
        AdColony.Ads.OnRequestInterstitial += OnRequestInterstitial;
        AdColony.Ads.OnRequestInterstitialFailedWithZone += OnRequestInterstitialFailedWithZone;
        AdColony.Ads.OnOpened += OnOpened;
        AdColony.Ads.OnClosed += OnClosed;
        AdColony.Ads.OnExpiring += OnExpiring;

        AdColony.AppOptions options = new AdColony.AppOptions();
        options.AdOrientation = AdOrientationType.AdColonyOrientationAll;
        string[] zoneIds  = new string[2] { adColonyZoneID, adColonyZoneID };

        AdColony.Ads.Configure(appKey, options, zoneIds);
    }

    override
    public void requestAd(int sceneID)
    {
        AdColony.AdOptions adOptions = new AdColony.AdOptions();
        // Both AdColony popups around the ad are turned off.
        adOptions.ShowPrePopup = false;
        adOptions.ShowPostPopup = false;
        AdColony.Ads.RequestInterstitialAd(adColonyZoneID, adOptions);
    }

    override
    public bool showAd(int sceneID)
    {
        // Ad and flag are cleared right after showing, so one received ad plays at most once.
        // Another requestAd and OnRequestInterstitial are needed before the next show.
        if (Ad != null && isAdAvailable)
        {
            AdColony.Ads.ShowAd(Ad);
            Ad = null;
            isAdAvailable = false;
            return true;
        }
        else
        {
            if (Ad == null)
                Debug.Log("override bool showAd, Ad is null ");
            else
                Debug.Log("override bool showAd, isAdAvailable "+isAdAvailable);
        }
        return false;
    }

    override
    public bool IsAdAvailable(int sceneID)
    {
        // Reads only the flag, which OnRequestInterstitial sets and a show, a request failure or
        // expiry clears.
        return isAdAvailable;
    }

    private void OnAdColonyVideoFinished(bool ad_was_shown)
    {
        if (ad_was_shown)
            ConsoliAds.Instance.onVideoAdShown(this.type);
    }

    public void AdAvailabilityChangeDelegate(bool available, string zoneId)
    {
        if (!available ) {
            ConsoliAds.Instance.onAdRequestFailed(this.type);
        }
    }

    /// <summary>
    /// Configuration completed callback.
    /// </summary>
    /// <param name="zones_">Ad zones returned by the configuration.</param>
    public void OnConfigurationCompleted(List<Zone> zones_)
    {
        // Initialization counts only when configuration returned at least one zone; a null or
        // empty list leaves it false.
        if (zones_ != null && zones_.Count> 0)
        {
            isAdInitialized = true;
        }
    }

    /// <summary>
    /// Called when an interstitial has been received. A full screen ad is ready to be displayed.
    /// </summary>
    /// <param name="ad_"><see cref="AdColony.InterstitialAd"/> object that fired this event.</param>
    public void OnRequestInterstitial(InterstitialAd ad_)
    {
        
        Ad = ad_;
        
            isAdAvailable = true;
        // Ad and flag are set before notifying, so a showAd call made from within onAdRequested
        // already finds the ad.
        ConsoliAds.Instance.onAdRequested(this.type);
        
    }

    /// <summary>
    /// Called when an interstitial has failed to be received.
    /// </summary>
    /// <param name="zoneId">The zone id.</param>
    public void OnRequestInterstitialFailedWithZone(string zoneId)
    {
        
            isAdAvailable = false;
        ConsoliAds.Instance.onAdRequestFailed(this.type);

    }

    /// <summary>
    /// Called when when a full screen ad is opened.
    /// </summary>
    /// <param name="ad_"><see cref="AdColony.InterstitialAd"/> object that fired this event.</param>
    public void OnOpened(InterstitialAd ad_)
    {
        
    }

    /// <summary>
    /// Called when when a full screen ad is closed.
    /// </summary>
    /// <param name="ad_"><see cref="AdColony.InterstitialAd"/> object that fired this event.</param>
    public void OnClosed(InterstitialAd ad_)
    {
        // Closing, not opening, is what reports the ad as shown.
        ConsoliAds.Instance.onVideoAdShown(this.type);
        
    }

    /// <summary>
    /// Called when an ad is about to expire.
    /// </summary>
    /// <param name="ad_"><see cref="AdColony.InterstitialAd"/> object that fired this event.</param>
    public void OnExpiring(InterstitialAd ad_)
    {
        // After expiry, showAd and IsAdAvailable both return false until another ad arrives.
        Ad = null;
        isAdAvailable = false;
    }
}
