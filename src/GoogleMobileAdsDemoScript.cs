/*
 * Shows ads from AdMob, Chartboost and Unity Ads from one object that survives scene loads. Each
 * enable clears the shared AdMob ready flag, then requests an AdMob interstitial and a banner. It
 * also tops up Chartboost caches for several locations and initializes Unity Ads. The public Show
 * methods belong to particular game moments and try the networks in a fixed order, showing at most
 * one ad, with AdMob always last. The static interstitialReady flag links the two sides: AdMob
 * load callbacks write it and the Show methods read it.
 */
using System;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using ChartboostSDK;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	private bool addcontentvisible = false;
	private BannerView bannerView;
	private InterstitialAd interstitial;

	/// <summary>
	/// Static, so every instance of this component shares it. Only HandleInterstitialLoaded sets it
	/// to true; the failure, opened, closing and closed callbacks clear it.
	/// </summary>
	static bool interstitialReady = false;


	bool isavailable;

	/// <summary>
	/// ShowInterstitial reads this to hold back the AdMob interstitial while it is true; nothing in
	/// this class sets it.
	/// </summary>
	public static bool isChartboostPlaying = false;

	void Awake()
	{
		
		// Keeps this object across scene loads, so the banner and caches set up in OnEnable
		// survive a scene change.
		DontDestroyOnLoad(gameObject);
	}

	/*---------------- Used for constructing an ad requests ------------ */

	private AdRequest createAdRequest()
	{
		// Banner and interstitial requests are both built here, with the same test devices,
		// keyword, targeting and extra.
		return new AdRequest.Builder().AddTestDevice("SIMULATOR")            
			.AddTestDevice("TEST_DEVICE_ID")
			.AddKeyword("game")                                                              
			.SetGender(Gender.Male)                                                
			.SetBirthday(new DateTime(1985, 1, 1))                                    
			.TagForChildDirectedTreatment(false)                                      
			.AddExtra("color_bg", "9B30FF")                                          
			.Build();
	}

	void OnEnable()
	{
		// Cleared first so that CacheInterstitialNew always sends a fresh AdMob request on each
		// enable.
		interstitialReady = false;
		CacheInterstitialNew();
		RequestBanner();
		//cache more apps ad
		Chartboost.cacheMoreApps(CBLocation.Default);


		//initilaised ads manager of Unity

		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		
	}


	/// <summary>
	/// Requests an AdMob interstitial when none is marked ready. Then asks Chartboost to cache each
	/// interstitial, rewarded video and more-apps location it lacks, leaving cached ones alone.
	/// </summary>
	private void CacheInterstitialNew()
	{
		


		Debug.Log("Cache All Ads");
		/*Admob*/
		if (interstitialReady == false) {
			RequestInterstitial ();
		
			interstitialReady = false;
		}
		/*Chartboost*/
		if (!Chartboost.hasInterstitial(CBLocation.MainMenu)) 
		{
			Chartboost.cacheInterstitial(CBLocation.MainMenu);
		}

		if (!Chartboost.hasInterstitial(CBLocation.GameOver)) 
		{
			Chartboost.cacheInterstitial(CBLocation.GameOver);
		}
		if (!Chartboost.hasInterstitial(CBLocation.LevelComplete)) 
		{
			Chartboost.cacheInterstitial(CBLocation.LevelComplete);
		}

		if (!Chartboost.hasRewardedVideo (CBLocation.Achievements)) 
		{
			Chartboost.cacheRewardedVideo (CBLocation.Achievements);
		}
		if (!Chartboost.hasRewardedVideo (CBLocation.LevelComplete)) 
		{
			Chartboost.cacheRewardedVideo (CBLocation.LevelComplete);
		}
		if(!Chartboost.hasMoreApps(CBLocation.Default))
		{
			Chartboost.cacheMoreApps(CBLocation.Default);
		}

	}


	public void Show_More_Apps()
	{
		Debug.Log("Show More Aps");
		// Does nothing when Chartboost has no more-apps page cached.
		if(Chartboost.hasMoreApps(CBLocation.Default))
		{
			Chartboost.showMoreApps(CBLocation.Default);
		}

	}

	public void ShowAdsMainMenu()
	{

		Debug.Log("Show Ads Main Menu");
		// Tries the Unity default placement, then Chartboost MainMenu, then the Unity rewarded
		// placement, then AdMob, and shows only the first that is ready. For example, with no
		// Unity placement ready but MainMenu cached, only the Chartboost interstitial appears.
		if (UnityEngine.Advertisements.Advertisement.isReady ("mainmenudefault")) {
			UnityEngine.Advertisements.Advertisement.Show ("mainmenudefault");
		}
		else if(Chartboost.hasInterstitial(CBLocation.MainMenu))
		{
			Chartboost.showInterstitial(CBLocation.MainMenu);
		}
		else if(UnityEngine.Advertisements.Advertisement.isReady("mainmenurewarded")){
			UnityEngine.Advertisements.Advertisement.Show("mainmenurewarded");
		}
		
		else if(interstitialReady)
		{
			/*Google ads*/
			ShowInterstitial();
		}

	}

	public void ShowAdsLevelComplete()
	{

		Debug.Log("Show Ads Level Complete");

		// Unlike the main menu, this tries Chartboost first, then the two Unity placements, then
		// AdMob.
		if(Chartboost.hasInterstitial(CBLocation.LevelComplete))
		{
			Chartboost.showInterstitial(CBLocation.LevelComplete);
		}

		else if (UnityEngine.Advertisements.Advertisement.isReady ("LevelCompletedefault")) {
			UnityEngine.Advertisements.Advertisement.Show ("LevelCompletedefault");
		}
		else if (UnityEngine.Advertisements.Advertisement.isReady ("LevelCompleterewarded")) {
			UnityEngine.Advertisements.Advertisement.Show ("LevelCompleterewarded");
		}
		//googel ad as last task
		else if(interstitialReady)
		{
			//google ads
			ShowInterstitial();
		}



	}

	public void ShowAdsGameOver()
	{
		Debug.Log("Show Ads Game Over");
		if(Chartboost.hasInterstitial(CBLocation.GameOver))
		{
			Chartboost.showInterstitial(CBLocation.GameOver);
		}
		else if (UnityEngine.Advertisements.Advertisement.isReady (null)) {
			UnityEngine.Advertisements.Advertisement.Show ();
		} 
		else if (UnityEngine.Advertisements.Advertisement.isReady ("rewardedVideoZone")) {
			UnityEngine.Advertisements.Advertisement.Show ("rewardedVideoZone");
		}
		else if(interstitialReady)
		{
			//google ads
			ShowInterstitial();
		}



	}

	public void CacheChartboostStartupAd()
	{
		if(!Chartboost.hasInterstitial(CBLocation.Startup))
		{
			Chartboost.cacheInterstitial(CBLocation.Startup);
		}
	}
	public void ShowChartboostStartupAd()
	{
		// Does not check hasInterstitial, so it relies on CacheChartboostStartupAd having run
		// earlier.
		Chartboost.showInterstitial(CBLocation.Startup);

	}

	public void ShowVideoAdsAchievement()
	{
		Debug.Log("Show Video Ads Achievement");
		// Shows nothing when no rewarded video is cached for Achievements; HasVideoAdsAchievement
		// lets callers check first.
		if(Chartboost.hasRewardedVideo(CBLocation.Achievements))
		{
			Chartboost.showRewardedVideo(CBLocation.Achievements);
		}
		else
		{
			//no ads
		}
		
	}

	public bool HasVideoAdsAchievement()
	{
		Debug.Log("Has Video Ads Achievement");
		return Chartboost.hasRewardedVideo(CBLocation.Achievements);

		
	}


	private void RequestBanner()
	{
		
		string adUnitIDBanner = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

		// The banner of an earlier enable goes first, so only one stays on screen.
		if(this.bannerView != null)
		{
			this.bannerView.Destroy();
		}
		// A smart banner pinned to the top of the screen; it appears once HandleAdLoaded calls
		// Show.
		this.bannerView = new BannerView(adUnitIDBanner, AdSize.SmartBanner, AdPosition.Top);
		// Called when an ad request has successfully loaded.
		this.bannerView.AdLoaded += HandleAdLoaded;
		// Called when an ad request failed to load.
		this.bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		// Called when an ad is clicked.
		this.bannerView.AdOpened += HandleAdOpened;
		// Called when the user returned from the app after an ad click.
		this.bannerView.AdClosing += HandleAdClosing;
		// Called when the ad click caused the user to leave the application.
		this.bannerView.AdClosed += HandleAdClosed;
		this.bannerView.AdLeftApplication += HandleAdLeftApplication;

		AdRequest request = createAdRequest();    
		
		this.bannerView.LoadAd(request);

	}

	private void RequestInterstitial()
	{
		Debug.Log("Request Admob Interstitial");
		string adUnitIDInterstitial = "ca-app-pub-YYYYYYYYYYYYYYYY/YYYYYYYYYY";
		
		
		// Each call builds a new InterstitialAd, and its callbacks drive interstitialReady.
		this.interstitial = new InterstitialAd(adUnitIDInterstitial);
		// Called when an ad request has successfully loaded.
		this.interstitial.AdLoaded += HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		this.interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		// Called when an ad is clicked.
		this.interstitial.AdOpened += HandleInterstitialOpened;
		// Called when the user returned from the app after an ad click.
		this.interstitial.AdClosing += HandleInterstitialClosing;
		// Called when the ad click caused the user to leave the application.
		this.interstitial.AdClosed += HandleInterstitialClosed;
		this.interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		
		
		AdRequest request = createAdRequest();               
		// Loading is asynchronous, so interstitialReady turns true only when
		// HandleInterstitialLoaded fires.
		this.interstitial.LoadAd(request);
	}
	
	private void ShowInterstitial()
	{

		Debug.Log("Show Admob Interstitial ");
		// Shows the ad only if all three conditions hold: it has loaded, the Chartboost flag is
		// false and no Unity ad is on screen. Otherwise it only prints a message.
		if(interstitial.IsLoaded() && !isChartboostPlaying && !UnityEngine.Advertisements.Advertisement.isShowing)
				interstitial.Show();
		else
		{
			print("Interstitial is not ready yet.");
		}
	}
	
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received.");
		
		// Shows the banner as soon as a request fills.
		bannerView.Show();
		
		
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}
	
	private void HandleAdClosing(object sender, EventArgs args)
	{
		print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}

		public void HandleInterstitialLoaded(object sender, EventArgs args)
		{
			
				print("HandleInterstitialLoaded event received.");
	
				interstitialReady=true;
		}
			
		public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
		{
			
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
			interstitialReady = false;
		}
			
		public void HandleInterstitialOpened(object sender, EventArgs args)
		{
			
		print("HandleInterstitialOpened event received");
			// Cleared once the ad opens, so a shown interstitial is not offered again. In this
			// class, a new request is made only by the next OnEnable.
			interstitialReady = false;
		}
			
		private void HandleInterstitialClosing(object sender, EventArgs args)
		{
			
		print("HandleInterstitialClosing event received");
			interstitialReady = false;
		}
			
		public void HandleInterstitialClosed(object sender, EventArgs args)
		{
			
		print("HandleInterstitialClosed event received");
			interstitialReady = false;
    }
			
		public void HandleInterstitialLeftApplication(object sender, EventArgs args)
		{
			
		print("HandleInterstitialLeftApplication event received");
		}
}
