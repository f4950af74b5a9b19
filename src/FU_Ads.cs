using UnityEngine;

using GoogleMobileAds;
using GoogleMobileAds.Api;

public static class FU_Ads {

	private static BannerView bannerView;
	private static InterstitialAd interstitial;

	private static System.EventHandler<System.EventArgs> OnInterstitialLeft;

	/// <summary>
	/// Optional callbacks, checked for null before use; assign them before calling
	/// ShowInterstitial.
	/// </summary>
	public static System.Action OnInterClose;
	public static System.Action OnInterFail;

	private static System.EventHandler<AdFailedToLoadEventArgs> OnInterLoadFail;
	private static System.EventHandler<System.EventArgs> OnInterLoad;
	private static System.EventHandler<System.EventArgs> OnInterOpen;
	private static System.EventHandler<System.EventArgs> OnInterClosed;

	public static void KillAd(){
		// Precondition: ShowAdsBanner must have run, since bannerView stays null until then.
		bannerView.Destroy ();
	}

	private static AdRequest CreateAdRequest(){
		
		AdRequest request = new AdRequest.Builder().Build();
		return request;
	
	}

	public static void ShowAdsBanner(){

		// Destroys the previous banner first, so repeated calls leave only one live banner.
		if (bannerView != null) {		// Create a 320x50 banner at the top of the screen.
			bannerView.Destroy ();
		}
		bannerView = new BannerView ("YOUR_BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.Top);
		
		bannerView.LoadAd(CreateAdRequest());
		bannerView.Show();

	}

	public static void RequestInterstitial()
	{
		// Replacing the instance also drops the handlers registered on the old one.
		if (interstitial != null) {		// Create an interstitial.
			interstitial.Destroy ();
		}
		interstitial = new InterstitialAd ("YOUR_INTERSTITIAL_AD_UNIT_ID");
		
		// Register for ad events.
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
		interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.OnAdOpening += HandleInterstitialOpened;
		interstitial.OnAdClosed += HandleInterstitialClosed;
		interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
		
		// Load an interstitial ad.
		interstitial.LoadAd(CreateAdRequest());
	}
	
	// Called when an ad request has successfully loaded.
	public static void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
	}
	
	// Called when an ad request failed to load.
	public static void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		// Lets callers carry on when no ad will show.
		if (OnInterFail != null) {
			OnInterFail.Invoke ();
		}
	}



	// Called when an interstitial ad is requested to show.
	public static void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialOpened event received");
	}
	

	public static void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		// Callers resume their flow here once the user dismisses the ad.
		if (OnInterClose != null) {
			OnInterClose.Invoke ();
		}
	}

	// Called when the ad click caused the user to leave the application.
	public static void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLeftApplication event received");

	}

	public static void ShowInterstitial(){

		// Precondition: RequestInterstitial has run; if loading has not finished, nothing shows
		// and no callback fires.
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		} else {
			MonoBehaviour.print("Interstitial is not ready yet");
		}
	}
}
