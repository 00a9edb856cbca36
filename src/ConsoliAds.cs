/*
 * The ConsoliAds SDK's entry point, a MonoBehaviour of the ad prefab, reached through Instance; one
 * instance is kept across scenes. At start it asks AM for the network of each ad scene (one entry
 * of sceneAdTypes per scene index). A finished lookup's CAScene is kept, and its network gets an
 * adapter, made once per network with the keys of the store's CAAdIDList block, which requests an
 * ad. Show and ShowRewardedVideo play a scene's ad through its network or else its fail-over, and
 * then request the next one.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConsoliAds : MonoBehaviour
{
	public static ConsoliAds Instance { get; private set; }

	public string bundleIdentifier;
	public Platform platform;
	public CAAdIDList adIDList = new CAAdIDList();
	/// <summary>
	/// The ad type of each ad scene, by scene index; its length is the scene count.
	/// </summary>
	public RequestedAdType[] sceneAdTypes = new RequestedAdType[0];

	private CAScene[] scenes;
	private readonly Dictionary<AdNetworkType, AdNetwork> adNetworks = new Dictionary<AdNetworkType, AdNetwork>();

	void Awake()
	{
		// A copy brought by a later scene leaves the first instance in charge.
		if (Instance != null && Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		if (Instance != this)
		{
			return;
		}
		// A phone build is an Android build here; in the editor there is no Java side.
		if (!Application.isEditor)
		{
			AdvertisementIdentifierWrapper.init(gameObject.name);
		}
		scenes = new CAScene[sceneAdTypes.Length];
		AM am = new AM(sceneAdTypes.Length);
		for (int i = 0; i < sceneAdTypes.Length; i++)
		{
			am.LoadAdNetworkForScene(i, i, sceneAdTypes[i]);
		}
	}

	public void UpdateSceneFinishedForAM(RequestedAdType requestedAdType, int sceneIndex, CAScene scene)
	{
		scenes[sceneIndex] = scene;
		AdNetworkType network = requestedAdType == RequestedAdType.InterstitialAd
			? (AdNetworkType)scene.interstitialAndVideo.networkList[0]
			: (AdNetworkType)scene.rewardedVideo.networkList[0];
		AdNetwork adNetwork = GetAdNetwork(network);
		if (adNetwork != null)
		{
			adNetwork.requestAd(sceneIndex);
		}
	}

	public void UpdateSceneFaildForAM(RequestedAdType requestedAdType, int sceneIndex)
	{
		Debug.Log("ConsoliAds: " + requestedAdType + " lookup failed for scene " + sceneIndex);
	}

	public void Show(int sceneIndex)
	{
		ShowAd(ReadyAdNetwork(sceneIndex, RequestedAdType.InterstitialAd), sceneIndex);
	}

	public bool IsRewardedVideoAvailable(int sceneIndex)
	{
		return ReadyAdNetwork(sceneIndex, RequestedAdType.RewardedVideoAd) != null;
	}

	public void ShowRewardedVideo(int sceneIndex)
	{
		ShowAd(ReadyAdNetwork(sceneIndex, RequestedAdType.RewardedVideoAd), sceneIndex);
	}

	public void onAdRequested(AdNetworkType type)
	{
		Debug.Log("ConsoliAds: " + type + " has an ad");
	}

	public void onAdRequestFailed(AdNetworkType type)
	{
		Debug.Log("ConsoliAds: " + type + " has no ad");
	}

	public void onVideoAdShown(AdNetworkType type)
	{
		Debug.Log("ConsoliAds: " + type + " ad shown");
	}

	private void ShowAd(AdNetwork adNetwork, int sceneIndex)
	{
		if (adNetwork != null && adNetwork.showAd(sceneIndex))
		{
			adNetwork.requestAd(sceneIndex);
			return;
		}
		Debug.Log("ConsoliAds: no ad is ready for scene " + sceneIndex);
	}

	/// <summary>
	/// The scene's network when its adapter has an ad, else its fail-over's, else null.
	/// </summary>
	private AdNetwork ReadyAdNetwork(int sceneIndex, RequestedAdType requestedAdType)
	{
		CAScene scene = scenes == null ? null : scenes[sceneIndex];
		AdNetworkType[] networks = new AdNetworkType[0];
		if (scene != null && requestedAdType == RequestedAdType.InterstitialAd && scene.interstitialAndVideo != null)
		{
			networks = new AdNetworkType[] { (AdNetworkType)scene.interstitialAndVideo.networkList[0], (AdNetworkType)scene.interstitialAndVideo.failOver };
		}
		else if (scene != null && requestedAdType == RequestedAdType.RewardedVideoAd && scene.rewardedVideo != null)
		{
			networks = new AdNetworkType[] { (AdNetworkType)scene.rewardedVideo.networkList[0], (AdNetworkType)scene.rewardedVideo.failOver };
		}
		foreach (AdNetworkType network in networks)
		{
			AdNetwork adNetwork;
			if (adNetworks.TryGetValue(network, out adNetwork) && adNetwork.IsAdAvailable(sceneIndex))
			{
				return adNetwork;
			}
		}
		return null;
	}

	/// <summary>
	/// The adapter of a network, made and initialized on first use; null for a network this game
	/// has no adapter for.
	/// </summary>
	private AdNetwork GetAdNetwork(AdNetworkType network)
	{
		AdNetwork adNetwork;
		if (adNetworks.TryGetValue(network, out adNetwork))
		{
			return adNetwork;
		}
		if (network == AdNetworkType.ADCOLONY)
		{
			adNetwork = new CAAdColony();
			adNetwork.appKey = ForStore(adIDList.gpAdcolonyAppID, adIDList.amAdcolonyAppID, adIDList.asAdcolonyAppID);
			adNetwork.adColonyZoneID = ForStore(adIDList.gpAdcolonyZoneID, adIDList.amAdcolonyZoneID, adIDList.asAdcolonyZoneID);
		}
		else if (network == AdNetworkType.ADMOBREWARDEDVIDEO)
		{
			adNetwork = new CAAdmobRewardedVideo();
			adNetwork.appKey = ForStore(adIDList.gpAdmobRewardedVideoAdUnitID, adIDList.amAdmobRewardedVideoAdUnitID, adIDList.asAdmobRewardedVideoAdUnitID);
		}
		else
		{
			Debug.Log("ConsoliAds: no adapter for network " + network);
			return null;
		}
		adNetwork.type = network;
		adNetwork.initialize(gameObject.name, string.Empty);
		adNetworks[network] = adNetwork;
		return adNetwork;
	}

	private string ForStore(string googlePlay, string amazon, string appStore)
	{
		switch (platform)
		{
			case Platform.Amazon:
				return amazon;
			case Platform.Apple:
				return appStore;
			default:
				return googlePlay;
		}
	}
}
