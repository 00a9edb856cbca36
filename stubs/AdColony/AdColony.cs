// Stands in for the AdColony Unity SDK, with only what CAAdColony uses. No ad service is reached:
// Configure takes the zones it is given, a request in one of those zones receives an ad at once,
// and showing an ad opens and closes it at once. Each step raises the SDK's event and showing
// prints a line for the open and the close.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AdColony
{
	public enum AdOrientationType
	{
		AdColonyOrientationAll = 0
	}

	public class AppOptions
	{
		public AdOrientationType AdOrientation;
	}

	public class AdOptions
	{
		public bool ShowPrePopup;
		public bool ShowPostPopup;
	}

	public class Zone
	{
		public string Identifier;
	}

	public class InterstitialAd
	{
		public string ZoneId;
	}

	public static class Ads
	{
		public static event Action<List<Zone>> OnConfigurationCompleted;
		public static event Action<InterstitialAd> OnRequestInterstitial;
		public static event Action<string> OnRequestInterstitialFailedWithZone;
		public static event Action<InterstitialAd> OnOpened;
		public static event Action<InterstitialAd> OnClosed;
		public static event Action<InterstitialAd> OnExpiring;

		private static readonly List<string> zones = new List<string>();

		public static void Configure(string appId, AppOptions appOptions, params string[] zoneIds)
		{
			List<Zone> configured = new List<Zone>();
			foreach (string id in zoneIds)
			{
				zones.Add(id);
				configured.Add(new Zone { Identifier = id });
			}
			OnConfigurationCompleted?.Invoke(configured);
		}

		public static void RequestInterstitialAd(string zoneId, AdOptions adOptions)
		{
			if (zones.Contains(zoneId))
			{
				OnRequestInterstitial?.Invoke(new InterstitialAd { ZoneId = zoneId });
			}
			else
			{
				OnRequestInterstitialFailedWithZone?.Invoke(zoneId);
			}
		}

		public static void ShowAd(InterstitialAd ad)
		{
			Debug.Log("AdColony: interstitial of zone " + ad.ZoneId + " opened");
			OnOpened?.Invoke(ad);
			Debug.Log("AdColony: interstitial of zone " + ad.ZoneId + " closed");
			OnClosed?.Invoke(ad);
		}
	}
}
