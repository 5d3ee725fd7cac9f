// Stand-in for the Heyzap SDK (Heyzap): a fetch after Start loads an ad, a show uses it up.
namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 1;

		internal static bool started;

		public static void Start(string publisherId, int options) { started = true; }

		internal static void Reset()
		{
			started = false;
			HZVideoAd.ad.Unload();
			HZInterstitialAd.ad.Unload();
		}
	}

	public static class HZVideoAd
	{
		internal static readonly AdSlot ad = new AdSlot("Heyzap video");

		public static void Fetch() { if (HeyzapAds.started) ad.Load(); }

		public static bool IsAvailable() { return ad.loaded; }

		public static void Show() { ad.Show(); }
	}

	public static class HZInterstitialAd
	{
		internal static readonly AdSlot ad = new AdSlot("Heyzap interstitial");

		public static void Fetch() { if (HeyzapAds.started) ad.Load(); }

		public static bool IsAvailable() { return ad.loaded; }

		public static void Show() { ad.Show(); }
	}
}
