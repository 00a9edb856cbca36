/*
 * Tracks the state of an interstitial lookup and a rewarded lookup for one scene, each
 * independently. LoadAdNetowrkForScene marks the type Requested and sends the request with itself
 * as the callback. AMNetworkManager later calls one of the explicit interface methods, which sets
 * Completed or Failed, raises the matching event and then clears it. Clearing means each
 * subscription lasts for one response, so callers subscribe again for every request.
 */
using UnityEngine;

public class AMScene : AMNetworkResponseInterface
{
    public int sceneType;
    private RequestState interstitialLoadState = RequestState.Idle;
    private RequestState rewardedLoadState = RequestState.Idle;

    public event System.Action<RequestedAdType, int, CAScene> OnInterstitialFetchCompletedWithNewScene;
    public event System.Action<RequestedAdType, int> OnInterstitialFetchFailed;

    public event System.Action<RequestedAdType, int, CAScene> OnRewardedFetchCompletedWithNewScene;
    public event System.Action<RequestedAdType, int> OnRewardedFetchFailed;

    public void LoadAdNetowrkForScene(int sceneIndex,int scenenID ,RequestedAdType requestedAdType)
    {
        // Ad types other than these two change no state and send nothing.
        switch (requestedAdType)
        {
            case RequestedAdType.InterstitialAd:
                // The state is set before sending, so AM sees Requested and skips duplicates while
                // the reply is pending.
                interstitialLoadState = RequestState.Requested;
                AMNetworkManager.SendPostRequest(RequestedAdType.InterstitialAd, sceneIndex, scenenID, this);
                break;
            case RequestedAdType.RewardedVideoAd:
                rewardedLoadState = RequestState.Requested;
                AMNetworkManager.SendPostRequest(RequestedAdType.RewardedVideoAd, sceneIndex, scenenID, this);
                break;
        }
    }

    /// <summary>
    /// Because the implementation is explicit, these methods are reachable only through an
    /// AMNetworkResponseInterface reference, such as the one AMNetworkManager holds.
    /// </summary>
    void AMNetworkResponseInterface.OnRequestFailed(RequestedAdType requestedAdType, int sceneIndex)
    {
        switch (requestedAdType)
        {
            case RequestedAdType.InterstitialAd:
                interstitialLoadState = RequestState.Failed;
                if (OnInterstitialFetchFailed != null)
                {
                    OnInterstitialFetchFailed(requestedAdType, sceneIndex);
                }
                // Removing every handler after raising the event means a later response never
                // reaches handlers added for an earlier request.
                OnInterstitialFetchFailed = null;
                break;
            case RequestedAdType.RewardedVideoAd:
                rewardedLoadState = RequestState.Failed;
                
                if (OnRewardedFetchFailed != null)
                {
                    OnRewardedFetchFailed(requestedAdType, sceneIndex);
                }
                OnRewardedFetchFailed = null;
                break;
        }
    }
    void AMNetworkResponseInterface.OnRequestSucceedWithScene(RequestedAdType requestedAdType, int sceneIndex, CAScene scene)
    {
        switch (requestedAdType)
        {
            case RequestedAdType.InterstitialAd:
                interstitialLoadState = RequestState.Completed;
                if (OnInterstitialFetchCompletedWithNewScene != null)
                {
                    OnInterstitialFetchCompletedWithNewScene(requestedAdType, sceneIndex, scene);
                }
                OnInterstitialFetchCompletedWithNewScene = null;
                break;
            case RequestedAdType.RewardedVideoAd:
                rewardedLoadState = RequestState.Completed;
                if (OnRewardedFetchCompletedWithNewScene != null)
                {
                    OnRewardedFetchCompletedWithNewScene(requestedAdType, sceneIndex, scene);
                }
                OnRewardedFetchCompletedWithNewScene = null;
                break;
        }
    }

    public RequestState GetSceneState(RequestedAdType requestedAdType)
    {
        // Any type other than InterstitialAd reads the rewarded state.
        if (requestedAdType == RequestedAdType.InterstitialAd)
        {
            return interstitialLoadState;
        }
        else
        {
            return rewardedLoadState;
        }
    }
}
