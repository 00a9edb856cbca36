/*
 * Runs one ad-network lookup per call as a coroutine on ConsoliAds.Instance. It builds a JSON body
 * from the app, store, region and scene, compresses it, and sends it through the NetworkLayer
 * found in the scene. It then waits for the reply and gunzips it when the headers say so. A reply
 * whose message contains "completed" saves any session token to PlayerPrefs and becomes a CAScene
 * that names one network plus a fail-over. Errors and all other replies go to OnRequestFailed.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;
using System;

public class AMNetworkManager
{
    public AMNetworkManager() { }
    public static void SendPostRequest(RequestedAdType requestedAdType, int sceneIndex, int sceneID, AMNetworkResponseInterface amInterface) 
	{
        // A fresh instance per request means concurrent lookups share no instance state.
        AMNetworkManager amObj = new AMNetworkManager();
        ConsoliAds.Instance.StartCoroutine(amObj.GetAdNetowrksListFromAPI(requestedAdType, sceneIndex, sceneID, amInterface));
    }

	/// <summary>
	/// Returns null when no NetworkLayer object exists in the loaded scenes.
	/// </summary>
	private WWW NetworkCall(int url, string strJson) 
	{	
		NetworkLayer network=GameObject.FindObjectOfType<NetworkLayer> ();
		if(network != null) {
			return network.syncWithServer(url, strJson);
		}
		return null;
	}

	private System.Collections.IEnumerator GetAdNetowrksListFromAPI(RequestedAdType requestedAdType, int sceneIndex, int sceneID, AMNetworkResponseInterface amInterface)
	{
		JSONClass strJson = new JSONClass ();
		strJson.Add ("package", ConsoliAds.Instance.bundleIdentifier.ToString ());
		strJson.Add ("sdkVersion","26");   
		// An empty region is sent until ConsoliAds_Region has been stored.
		strJson ["region"] = PlayerPrefs.GetString ("ConsoliAds_Region", string.Empty);
		strJson ["store"].AsInt = (int)(ConsoliAds.Instance.platform);
		strJson ["sceneID"].AsInt = sceneID;
		strJson ["sceneIndex"].AsInt = sceneIndex;
		strJson ["adType"].AsInt = (int)requestedAdType;

		// The whole body is compressed as one string; a compressed reply is handled separately in
		// GetResponseString.
		string generatedJson = CAAdnetworkUtils.CompressJson (strJson.ToString ());

		WWW www = NetworkCall (3, generatedJson);
		// Suspends the coroutine until the WWW request finishes, so error, headers and text are
		// read only afterwards; with no NetworkLayer it waits one frame and the lookup fails.
		yield return www;

		if (www == null || www.error != null) {
			amInterface.OnRequestFailed (requestedAdType, sceneIndex);
		} else {
			string response = GetResponseString (www);

			JSONNode jsonNode = JSONNode.Parse (response);
			// For a missing key, SimpleJSON returns a placeholder node that compares equal to
			// null, so these checks also cover an absent message. Success needs the substring
			// "completed" anywhere in it.
			if (jsonNode != null && jsonNode ["message"] != null && jsonNode ["message"].ToString().Contains("completed")) {
				if(jsonNode ["sessionToken"] != null) {
					PlayerPrefs.SetString ("sessionToken", (jsonNode ["sessionToken"]));
				}
                // CovertResponseToScene repeats the same message test, so here it always returns a
                // scene, not null.
                amInterface.OnRequestSucceedWithScene(requestedAdType, sceneIndex, CovertResponseToScene(jsonNode, requestedAdType));
			} else {
				amInterface.OnRequestFailed (requestedAdType, sceneIndex);
			}
		}

	}

    private string GetResponseString(WWW www)
    {
        string encodingType = null;
        Dictionary<string, string> headers = www.responseHeaders;
        // The dictionary lookup is case-sensitive, hence the two spellings; any other casing is
        // treated as unencoded.
        if (headers.ContainsKey("Content-Encoding"))
        {
            encodingType = headers["Content-Encoding"];
        }
        else if (headers.ContainsKey("CONTENT-ENCODING"))
        {
            encodingType = headers["CONTENT-ENCODING"];
        }

        // Lower-casing lets "GZIP" match; a missing header becomes empty and the raw text is
        // returned.
        encodingType = encodingType == null ? string.Empty : encodingType.ToLower();
        if (encodingType.Equals("gzip") || encodingType.Equals("binary/octet stream"))
        {
            string resultJson = string.Empty;
            try
            {
                resultJson = CAAdnetworkUtils.UnZip(www.text);
            }
            catch (Exception e)
            {
                // A failed unzip yields an empty string instead of throwing out of the coroutine.
                resultJson = string.Empty;
                Debug.Log("Uncompression gave error..." + e.Message);
            }
            return resultJson;

        }
        else
        {
            return www.text;
        }
    }

    //CONVERT Response TO SCENE
    private CAScene CovertResponseToScene(JSONNode response, RequestedAdType requestedAdType)
    {
        CALogManager.Instance.Log("Response  : " + response.ToString());
		if (response["message"] != null && response["message"].ToString ().Contains ("completed")) {
			CALogManager.Instance.Log ("Completed  : " + response ["failOverAdID"].ToString ());

			CAScene scene = new CAScene ();//generate scene here

			if (requestedAdType == RequestedAdType.InterstitialAd) {
				scene.interstitialAndVideo = new CAInterstitialAndVideoSettings ();
				// AsInt on a missing key gives 0, so the enum then holds its zero value. For
				// example, adID 4 and failOverAdID 2 give networkList [4] and failOver 2, both
				// cast to the enum.
				scene.interstitialAndVideo.failOver = (AdNetworkTypeInterstitialAndVideo)response ["failOverAdID"].AsInt;
				scene.interstitialAndVideo.networkList = new AdNetworkTypeInterstitialAndVideo[1];
				scene.interstitialAndVideo.networkList [0] = (AdNetworkTypeInterstitialAndVideo)response ["adID"].AsInt;
				CALogManager.Instance.Log ("FO "+scene.interstitialAndVideo.failOver.ToString()+" original "+scene.interstitialAndVideo.networkList[0]);
			} else if (requestedAdType == RequestedAdType.RewardedVideoAd) {
				scene.rewardedVideo = new CARewardedVideoSettings ();
				scene.rewardedVideo.failOver = (AdNetworkTypeRewardedVideo)response ["failOverAdID"].AsInt;
				scene.rewardedVideo.networkList = new AdNetworkTypeRewardedVideo[1];
				scene.rewardedVideo.networkList [0] = (AdNetworkTypeRewardedVideo)response ["adID"].AsInt;
				CALogManager.Instance.Log ("RFO "+scene.rewardedVideo.failOver.ToString()+" Roriginal "+scene.rewardedVideo.networkList[0]);
			}

			return scene;
		} else {
			return null;
		}
	}
}
