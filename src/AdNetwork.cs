/*
 * The base of every ad network adapter (CAAdColony, CAAdmobRewardedVideo). ConsoliAds makes one
 * adapter per network, sets its type and keys, initializes it once, and then asks it to request,
 * report and show ads.
 */

public abstract class AdNetwork
{
	public AdNetworkType type;
	public string appKey;
	public string adColonyZoneID;

	public abstract void initialize(string gameObjectName, string uniqueDeviceID);
	public abstract void requestAd(int sceneID);
	public abstract bool showAd(int sceneID);
	public abstract bool IsAdAvailable(int sceneID);
}
