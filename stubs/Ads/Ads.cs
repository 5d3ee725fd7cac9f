// Part of the ad networks' stand-ins: one ad of a network, and the reset of every network between
// the host's runs. No ad service is reached; a shown ad is reported through Debug.Log.
using UnityEngine;

/// <summary>One ad: a fetch loads it, a show uses it up and is logged.</summary>
internal sealed class AdSlot
{
	readonly string kind;

	internal AdSlot(string kind) { this.kind = kind; }

	internal bool loaded { get; private set; }

	internal void Load() { loaded = true; }

	internal void Show()
	{
		if (!loaded) return;
		loaded = false;
		Debug.Log(kind + " shown");
	}

	internal void Unload() { loaded = false; }
}

internal static class Ads
{
	internal static void Reset()
	{
		UnityEngine.Advertisements.Advertisement.Reset();
		Heyzap.HeyzapAds.Reset();
		StartApp.StartAppWrapper.Reset();
		GoogleMobileAds.Api.RewardBasedVideoAd.Reset();
	}
}
