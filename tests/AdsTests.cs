/*
 * Checks the ads object through the captured print log: what it requests and caches at startup,
 * that the banner needs a loaded AdMob request, and the fallback order of each show button. The
 * empty flags on AdRequest, Chartboost and Advertisement make that network report no ad, and Shown
 * turns the output into the ads actually displayed.
 */
using System.Linq;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests
{
	[Fact]
	public void AdsObjectRequestsCachesAndInitialisesOnceOnEnable()
	{
		Game.Start();
		string said = Game.Said();
		Assert.Contains("Request Admob Interstitial", said);
		Assert.Contains("AdMob shows the banner at the Top", said);
		Assert.True(Chartboost.hasInterstitial(CBLocation.GameOver) && Chartboost.hasRewardedVideo(CBLocation.Achievements) && Chartboost.hasMoreApps(CBLocation.Default));
		Assert.True(Advertisement.isReady());
		Game.Play(1);
		Game.Run("tap 1830 885", "wait 2.6");
		Application.LoadLevel(1);
		Game.Run("wait 0.02");
		// Going back to the menu and loading scene 1 again must still leave exactly one ads
		// object.
		Assert.Single(Object.FindObjectsOfType<GoogleMobileAdsDemoScript>());
	}

	[Fact]
	public void BannerShowsOnlyOnceLoaded()
	{
		Game.Reset();
		AdRequest.empty = true;
		Program.Start();
		Assert.DoesNotContain("banner", Game.Said());
	}

	[Theory]
	[InlineData("ShowAdsMainMenu", "Unity Ads shows mainmenudefault", "Chartboost shows interstitial at MainMenu")]
	[InlineData("ShowAdsLevelComplete", "Chartboost shows interstitial at LevelComplete", "Unity Ads shows LevelCompletedefault")]
	[InlineData("ShowAdsGameOver", "Chartboost shows interstitial at GameOver", "Unity Ads shows the default placement")]
	public void EachShowTriesItsNetworksInOrderAndShowsOneAd(string show, string first, string second)
	{
		Game.Reset();
		AdRequest.empty = true;
		Program.Start();
		// Clears the startup output so that Shown sees only the clicks that follow.
		Game.Said();
		Game.Run("click " + show);
		Assert.Equal(first, Shown());
		Empty(first);
		Game.Run("click " + show);
		Assert.Equal(second, Shown());
		Empty(second);
		Game.Run("click " + show);
		// With all three networks empty, a click displays nothing.
		Assert.Equal("", Shown());
		AdRequest.empty = false;
		Game.Run("click CacheAllAds", "click " + show);
		// Once AdMob has an interstitial, it is tried before both other networks. The next click
		// shows nothing because that interstitial was used up.
		Assert.Equal("AdMob shows an interstitial", Shown());
		Game.Run("click " + show);
		Assert.Equal("", Shown());
	}

	static void Empty(string network)
	{
		if (network.StartsWith("Unity"))
			Advertisement.empty = true;
		else
			Chartboost.empty = true;
	}

	static string Shown()
	{
		// The " | " join makes an exact comparison fail if one click showed two ads.
		return string.Join(" | ", Game.Said().Split('\n').Select(line => line.Trim()).Where(line => line.Contains(" shows ")));
	}
}
