/*
 * Looks up the current Unity Android activity and a singleton from a Java helper class, then asks
 * that helper to generate the advertising id and returns the boolean result of that Java call.
 */
using UnityEngine;

public class AdvertisementIdentifierWrapper
{
	private static AndroidJavaObject _plugin;

	private static AndroidJavaObject activityContext = null;

	public AdvertisementIdentifierWrapper ()
	{

	}
	/// <summary>
	/// Every call overwrites both static fields.
	/// </summary>
	public static bool init (string gameObjectName)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
			activityContext = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		}
		using (AndroidJavaClass cls = new AndroidJavaClass ("com.consoliadsplugin.helper.AdvertisingIDUnityWrapper")) {
			_plugin = cls.CallStatic<AndroidJavaObject> ("getInstance");
		}
		return _plugin.Call<bool> ("generateAdvertisingId", activityContext, gameObjectName);
	}
}
