// Stand-in for the StartApp SDK (StartApp): loadAd after init loads an ad, showAd uses it up; the
// splash always shows.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		static bool initialized;
		static readonly AdSlot ad = new AdSlot("StartApp interstitial");

		public static void init() { initialized = true; }

		public static void loadAd() { if (initialized) ad.Load(); }

		public static void showAd() { ad.Show(); }

		public static void showSplash() { Debug.Log("StartApp splash shown"); }

		internal static void Reset()
		{
			initialized = false;
			ad.Unload();
		}
	}
}
