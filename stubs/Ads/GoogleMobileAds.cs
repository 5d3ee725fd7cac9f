// Stand-in for the Google Mobile Ads SDK's API (GoogleMobileAds.Api): what the game's
// GoogleMobileAdsDemoScript and the SDK's bridge interfaces in src/GoogleMobileAds/Common use. A
// banner shows once loaded; an interstitial or rewarded video is loaded by LoadAd and used up by
// Show.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Top, Bottom }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }

	public class BannerView
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

		public void LoadAd(AdRequest request) { Debug.Log("AdMob banner shown"); }
	}

	public class InterstitialAd
	{
		readonly AdSlot ad = new AdSlot("AdMob interstitial");

		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request) { ad.Load(); }

		public bool IsLoaded() { return ad.loaded; }

		public void Show() { ad.Show(); }
	}

	public class RewardBasedVideoAd
	{
		readonly AdSlot ad = new AdSlot("AdMob rewarded video");

		public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();

		public void LoadAd(AdRequest request, string adUnitId) { ad.Load(); }

		public bool IsLoaded() { return ad.loaded; }

		public void Show() { ad.Show(); }

		internal static void Reset() { Instance = new RewardBasedVideoAd(); }
	}
}
