// Stand-in for the Chartboost SDK (ChartboostSDK): an interstitial not cached loads on demand, so
// every show shows one.
using UnityEngine;

namespace ChartboostSDK
{
	public sealed class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		public static readonly CBLocation HomeScreen = new CBLocation("Home Screen");

		readonly string location;

		CBLocation(string location) { this.location = location; }

		public override string ToString() { return location; }
	}

	public static class Chartboost
	{
		public static void cacheInterstitial(CBLocation location) { }

		public static void showInterstitial(CBLocation location) { Debug.Log("Chartboost interstitial at " + location + " shown"); }
	}
}
