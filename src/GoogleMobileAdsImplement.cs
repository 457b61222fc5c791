/*
 * Keeps one ad object alive across scene loads; on start it loads a bottom smart banner and an
 * interstitial, shows the banner two seconds later, and shows the interstitial whenever another
 * script calls ShowInterstitial. Every load uses a new request from createAdRequest with the same
 * settings. The ad events only log, except the interstitial closed event, which loads the next
 * one, so each loaded interstitial is shown once and then replaced.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class GoogleMobileAdsImplement : MonoBehaviour{

	private BannerView bannerView;
	private InterstitialAd interstitial;

	public string adBackgroundColor = "9B30FF";

	/// <summary>
	/// Static, so it outlives scene reloads: the first instance keeps itself and any copy made by a
	/// later load of the scene destroys itself.
	/// </summary>
	private static bool objCreated = false;

	void Awake ()
	{
		if (!objCreated) {
			DontDestroyOnLoad (gameObject);
			objCreated = true;
		} else {
			Destroy(gameObject);	
		}
	}

	// Use this for initialization
	void Start () {
		RequestBanner();
		RequestInterstitial ();

		// Shown after a two second delay in scaled time, not right after the load request.
		Invoke ("DisplayAds", 2f);

	}

	private void DisplayAds()
	{
		ShowBanner ();
	}

	
	public void ShowInterstitial()
	{
		// When nothing is loaded yet, this call shows nothing and starts another load instead; the
		// show is not queued, so only a later call can find the ad ready.
		if (interstitial.IsLoaded()) {
			print("Admob- Showing Interstitial Ad");
			interstitial.Show();
		} else {
			print("Admob- Interstitial is not ready yet.");
			interstitial.LoadAd(createAdRequest());
		}
	}

	public void ShowBanner()
	{
		print ("Admob- Showing Banner Ad");
		bannerView.Show ();
	}
	
	public void HideBanner()
	{
		print ("Admob- Hide Banner Ad");
		bannerView.Hide ();
	}
	
	
	private void RequestBanner()
	{		
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID"; //my admob banner ads code
		
		// SmartBanner sizes to the screen width, anchored at the bottom edge.
		bannerView = new BannerView(adUnitId,AdSize.SmartBanner,AdPosition.Bottom);		
		
		bannerView.AdLoaded += HandleAdLoaded;		
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;		
		bannerView.AdOpened += HandleAdOpened;		
		bannerView.AdClosing += HandleAdClosing;		
		bannerView.AdClosed += HandleAdClosed;		
		bannerView.AdLeftApplication += HandleAdLeftApplication;

	
		bannerView.LoadAd (createAdRequest());
	}
	

	private void RequestInterstitial()
	{
		//Ad unit ID
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID"; //my admob interstitial ads code
		
		interstitial = new InterstitialAd(adUnitId);
		
	
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

		
		interstitial.LoadAd(createAdRequest());
	}

	/// <summary>
	/// Builds a new request on each call with the same settings; adBackgroundColor goes in as the
	/// color_bg extra, in hex without a leading #.
	/// </summary>
	private AdRequest createAdRequest(){
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
				.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
				.AddKeyword("game")
				.SetGender(Gender.Male)
				.SetBirthday(new DateTime(1985, 1, 1))
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", adBackgroundColor)
				.Build();
	}

	// Ad callbacks
	public void HandleAdLoaded(object sender, EventArgs args)
	{

		print("Admob- HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("Admob- HandleFailedToReceiveAd event received with message: "+ args.Message);

	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("Admob- HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, EventArgs args)
	{
		print("Admob- HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("Admob- HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("Admob- HandleAdLeftApplication event received");
	}
	
	
	// Interstitial callbacks
	
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("Admob- HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialClosed event received");
		// This reload is what lets a later ShowInterstitial find an ad ready once the previous one
		// has been shown.
		interstitial.LoadAd(createAdRequest());
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialLeftApplication event received");
	}
}
