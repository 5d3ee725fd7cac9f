// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): ads are ready once it is
// initialized, and a shown ad is watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string gameId, bool testMode) { initialized = true; }

		public static bool IsReady() { return initialized; }

		public static bool IsReady(string placementId) { return initialized; }

		public static void Show() { Show("video", null); }

		public static void Show(string placementId, ShowOptions showOptions)
		{
			if (initialized) Debug.Log("Unity Ads " + placementId + " shown");
			showOptions?.resultCallback?.Invoke(initialized ? ShowResult.Finished : ShowResult.Failed);
		}

		internal static void Reset() { initialized = false; }
	}
}
