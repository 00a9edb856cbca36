// Stands in for the Google Mobile Ads Unity plugin (an old one, that still had Native Express ads),
// with only what CAAdmobNativeAd and CAAdmob use. No ad service is reached: a native express view
// and the rewarded video load at once, and each view change or shown video prints a line.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top = 0,
		Bottom = 1
	}

	public class AdSize
	{
		public int Width;
		public int Height;

		public AdSize(int width, int height)
		{
			Width = width;
			Height = height;
		}
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class NativeExpressAdView
	{
		private readonly string adUnitId;
		private readonly string place;

		public NativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			place = adSize.Width + "x" + adSize.Height + " at " + position;
		}

		public void LoadAd(AdRequest request)
		{
			Debug.Log("NativeExpressAdView " + adUnitId + " " + place + " loaded");
		}

		public void Show()
		{
			Debug.Log("NativeExpressAdView " + adUnitId + " shown");
		}

		public void Hide()
		{
			Debug.Log("NativeExpressAdView " + adUnitId + " hidden");
		}

		public void Destroy()
		{
			Debug.Log("NativeExpressAdView " + adUnitId + " destroyed");
		}
	}

	public class RewardBasedVideoAd
	{
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<EventArgs> OnAdClosed;

		private string adUnitId;
		private bool loaded;

		public void LoadAd(AdRequest request, string adUnitId)
		{
			this.adUnitId = adUnitId;
			loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		/// <summary>
		/// Plays the loaded video to its end; without one it does nothing.
		/// </summary>
		public void Show()
		{
			if (!loaded)
			{
				return;
			}
			loaded = false;
			Debug.Log("RewardBasedVideoAd " + adUnitId + " shown");
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}
