/*
 * Keeps at most one Google native express ad view. LoadAd destroys the previous view before
 * creating and loading a new one of the given size and position, and Show, Hide and Destroy act
 * only when a view exists.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using SimpleJSON;

class CAAdmobNativeAd
{
    NativeExpressAdView nativeExpressAdView;

    /// <summary>
    /// The finalizer runs on the garbage collector's schedule, so calling Destroy releases the view
    /// promptly.
    /// </summary>
    ~CAAdmobNativeAd()
    {
        if (nativeExpressAdView != null)
        {
            nativeExpressAdView.Destroy();
        }
    }
    public void LoadAd(string appKey, int width, int height, AdPosition position)
    {
        if (nativeExpressAdView != null)
        {
            nativeExpressAdView.Destroy();
        }

        nativeExpressAdView = new NativeExpressAdView(appKey, new AdSize(width, height), position);
        nativeExpressAdView.LoadAd(new AdRequest.Builder().Build());
    }

    public void Show()
    {
        if (nativeExpressAdView != null)
        {
            nativeExpressAdView.Show();
        }
    }


    public void Hide()
    {
        if (nativeExpressAdView != null)
        {
            nativeExpressAdView.Hide();
        }
    }
    public void Destroy()
    {
        if (nativeExpressAdView != null)
        {
            nativeExpressAdView.Destroy();
            nativeExpressAdView = null;
        }
    }
}
