using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Requests and shows the AdMob banner, interstitial and rewarded video. Sits on the object named
/// and tagged "Admob"; the ad unit ids are placeholders.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour {

	BannerView bannerView;
	InterstitialAd interstitial;

	public void RequestBanner()
	{
		bannerView = new BannerView ("YOUR_ADMOB_BANNER_ID", AdSize.Banner, AdPosition.Bottom);
		bannerView.LoadAd (CreateAdRequest ());
	}

	public void RequestInterstitial()
	{
		interstitial = new InterstitialAd ("YOUR_ADMOB_INTERSTITIAL_ID");
		interstitial.LoadAd (CreateAdRequest ());
	}

	public void RequestRewardBasedVideo()
	{
		RewardBasedVideoAd.Instance.LoadAd (CreateAdRequest (), "YOUR_ADMOB_REWARDED_VIDEO_ID");
	}

	public bool isInterstitialLoaded()
	{
		return interstitial != null && interstitial.IsLoaded ();
	}

	public void ShowInterstitial()
	{
		if (isInterstitialLoaded ()) {
			interstitial.Show ();
		}
	}

	public bool isRewardedVideoLoaded()
	{
		return RewardBasedVideoAd.Instance.IsLoaded ();
	}

	public void ShowRewardBasedVideo()
	{
		RewardBasedVideoAd.Instance.Show ();
	}

	AdRequest CreateAdRequest()
	{
		return new AdRequest.Builder ().Build ();
	}
}
