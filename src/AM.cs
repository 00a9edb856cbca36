/*
 * Keeps one AMScene per scene index and starts a server lookup for a scene's ad network unless a
 * lookup of the same ad type is already pending. It then attaches the scene's one-shot result
 * events, which forward to ConsoliAds.Instance.
 */
using UnityEngine;
using SimpleJSON;

public class AM
{
    private AMScene[] sceneList;
    /// <summary>
    /// Valid indices run from 0 to size minus 1. Each slot gets its own AMScene, so the states of
    /// different scenes never mix.
    /// </summary>
    public AM(int size)
    {
        sceneList = new AMScene[size];
        for (int i = 0; i < size; i++)
        {
            sceneList[i] = new AMScene();
        }
       
    }
    public void LoadAdNetworkForScene(int sceneIndex, int sceneID, RequestedAdType requestedAdType)
    {
        AMScene scene = sceneList[sceneIndex];
        RequestState sceneState = scene.GetSceneState(requestedAdType);
        // Only Requested is excluded, so a second call while a lookup of this ad type is in flight
        // does nothing instead of sending a duplicate.
        if ((sceneState == RequestState.Completed) || (sceneState == RequestState.Failed) || (sceneState == RequestState.Idle))
        {
            if (requestedAdType == RequestedAdType.InterstitialAd)
            {
                scene.LoadAdNetowrkForScene(sceneIndex,sceneID, requestedAdType);
                // Subscribing after the request starts still catches the result, because the
                // response handler runs only after the coroutine's first yield. AMScene clears
                // these events after raising them, so each call's handlers serve one response.
                scene.OnInterstitialFetchCompletedWithNewScene += (adtype, index, NewScene) =>
                {
                    Debug.Log("AMNetworkResponseInterface OnFetchCompletedWithNewScene");
                    ConsoliAds.Instance.UpdateSceneFinishedForAM(adtype, index, NewScene);
                };
                scene.OnInterstitialFetchFailed += ConsoliAds.Instance.UpdateSceneFaildForAM;
            }
            else
            {
                scene.LoadAdNetowrkForScene(sceneIndex, sceneID,requestedAdType);
                scene.OnRewardedFetchCompletedWithNewScene += (adtype, index, NewScene) =>
                {
                    Debug.Log("AMNetworkResponseInterface OnFetchCompletedWithNewScene");
                    ConsoliAds.Instance.UpdateSceneFinishedForAM(adtype, index, NewScene);
                };
                scene.OnRewardedFetchFailed += ConsoliAds.Instance.UpdateSceneFaildForAM;
            }
        }
    }


    private static System.Action<RequestedAdType, int,CAScene> RequestCompeletdForAM;
    private static System.Action<RequestedAdType, int,CAScene> RequestCompeletdForIN;
}
