/*
 * Checks the menu scene: shutter timing, saved volume and graphics settings, the level pages and
 * the car select with its star locks. It also covers the rate and social buttons and the ad
 * buttons. State moves between scenes only through PlayerPrefs and Communicator, so each test
 * seeds PlayerPrefs between Game.Reset and Program.Start. Scene 1 is the menu and level n loads as
 * scene n + 1.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuShowsOnceTheShutterHasRisen()
	{
		Game.Reset();
		PlayerPrefs.SetFloat("music", 0.3f);
		PlayerPrefs.SetInt("twitter", 1);
		Program.Start();
		// The main-menu ad is requested right at startup, and the saved music volume of 0.3 is
		// read into the slider.
		Assert.Contains("Show Ads Main Menu", Game.Said());
		Assert.Equal(0.3f, Game.Get<MenuScript>().volumeSlider.value);
		Game.Run("wait 1");
		// After 1 s the loading shutter is part way up, between 0.4 and 0.42.
		Assert.InRange(GameObject.Find("LoadingScreen").transform.position.y, 0.4f, 0.42f);
		Game.Run("wait 1.44");
		// The panel is still hidden at 2.44 s and shown by 2.54 s. Only the twitter button stays
		// hidden, because its preference is already set.
		Assert.False(Game.Shown("MainMenuPanel"));
		Game.Run("wait 0.1");
		Assert.True(Game.Shown("MainMenuPanel") && Game.Shown("FacebookLike") && Game.Shown("GoogleLike") && Game.Shown("GetFreeStarsText"));
		Assert.False(Game.Shown("TwitterLike"));
	}

	[Fact]
	public void GraphicsAreSavedAndAppliedToTheMenuAndLevelLights()
	{
		Game.Reset();
		PlayerPrefs.SetInt("graphics", 1);
		Program.Start();
		Light light = Game.Get<Light>();
		Assert.Equal(LightShadows.Hard, light.shadows);
		Game.Run("click SetLowGraphics", "click SetGraphics");
		// Default 9 proves that low graphics really wrote 0, not just a missing key.
		Assert.Equal(0, PlayerPrefs.GetInt("graphics", 9));
		Assert.Equal(LightShadows.None, light.shadows);
		Game.Run("click SetMediumGraphics");
		Assert.Equal(1, PlayerPrefs.GetInt("graphics"));
		Game.Run("click SetHighGraphics");
		Assert.Equal(2, PlayerPrefs.GetInt("graphics"));
		// The level's light reads the saved value 2 and gets hard shadows, as value 1 did in the
		// menu.
		Game.Play(1);
		Assert.Equal(LightShadows.Hard, Game.Get<Light>().shadows);
	}

	[Fact]
	public void PlayOpensTheLevelListBackReturnsAndQuitEnds()
	{
		Game.Start();
		MainMenuController menu = Game.Get<MainMenuController>();
		Assert.Equal(398, (int)menu.play.pixelInset.width);
		Assert.Equal(128, menu.backButton.pixelInset.width);
		Assert.NotNull(menu.removeAds.texture);
		Game.Run("tap 390 188");
		Assert.True(Game.Shown("LevelMenuPanel") && Game.Shown("BackButton"));
		Assert.False(Game.Shown("Play") || Game.Shown("MainMenuGUI"));
		// The back tap restores the play button and the menu, and hides the level list.
		Game.Run("tap 102 982");
		Assert.True(Game.Shown("Play") && Game.Shown("MainMenuGUI"));
		Assert.False(Game.Shown("LevelMenuPanel") || Game.Shown("BackButton"));
		Game.Run("click QuitGame");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void RemoveAdsLosesItsTextureOnlyOnceThePurchaseIsDone()
	{
		Game.Reset();
		// The purchase flag is set before start, so the menu clears the remove-ads texture when it
		// opens.
		Communicator.GetInstance().saveGame.isInappDone = true;
		Program.Start();
		Assert.Null(Game.Get<MainMenuController>().removeAds.texture);
	}

	[Fact]
	public void LevelPagesWrapAtBothEnds()
	{
		Game.Start();
		// There are two level pages: left from page 1 wraps to page 2, and right wraps back.
		Game.Run("click EnableLevelMenu", "click LeftArrowPressed");
		Assert.True(Game.Shown("SubLevelScreen2"));
		Assert.False(Game.Shown("SubLevelScreen1"));
		Game.Run("click RightArrowPressed");
		Assert.True(Game.Shown("SubLevelScreen1"));
		Assert.False(Game.Shown("SubLevelScreen2"));
	}

	[Fact]
	public void LevelSelectOpensTheCarSelectForAnUnlockedLevel()
	{
		Game.Start();
		// With default progress, level 2 is refused and the level list stays open. Level 1 opens
		// the car select.
		Game.Run("click EnableMainMenu", "click DisableMainMenu", "click EnableLevelMenu", "click SetLevelId 2");
		Assert.False(Game.Shown("MainMenuPanel") || Game.Shown("CarSelectWindow"));
		Assert.True(Game.Shown("LevelMenuPanel"));
		Game.Run("click SetLevelId 1");
		Assert.True(Game.Shown("CarSelectWindow") && Game.Shown("RewardVideoButton"));
		Assert.False(Game.Shown("LevelMenuPanel"));
		Game.Run("click EnableLevelMenu", "click DisableLevelMenu");
		Assert.False(Game.Shown("LevelMenuPanel"));
	}

	[Fact]
	public void SetLevelIdAndLoadLevelAgreeAtTheUnlockEdge()
	{
		Game.Reset();
		PlayerPrefs.SetInt("levelCompleted", 3);
		Program.Start();
		// levelCompleted 3 refuses level 3 but lets level 2 load, as scene 3.
		Game.Run("click SetLevelId 3");
		Assert.False(Game.Shown("CarSelectWindow"));
		Game.Run("click SetLevelId 2", "click MoveShutterDownOnButton", "wait 2.6");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void CarsWrapAndStayLockedWhileStarsAreShort()
	{
		Game.Reset();
		PlayerPrefs.SetInt("TotalStars", 4);
		Program.Start();
		MenuScript menu = Game.Get<MenuScript>();
		// With 4 stars, Car3 needs 12, so 8 more are required. Right wraps to Car1, which is free,
		// and then to a car that needs 6, so 2 more.
		Game.Run("click SetLevelId 1", "click LefttArrowPressedOnCarSelectWindow");
		Assert.True(Game.Shown("Car3") && Game.Shown("StarImage"));
		Assert.False(Game.Shown("Car1") || Game.Shown("PlayButton"));
		Assert.Equal("8 Stars required to unlock this Vehicle", menu.starsRequiredText.text);
		Game.Run("click RightArrowPressedOnCarSelectWindow");
		Assert.True(Game.Shown("Car1") && Game.Shown("PlayButton"));
		Assert.False(Game.Shown("Car3") || Game.Shown("StarsRequiredText"));
		Game.Run("click RightArrowPressedOnCarSelectWindow");
		Assert.Equal("2 Stars required to unlock this Vehicle", menu.starsRequiredText.text);
		PlayerPrefs.SetInt("TotalStars", 6);
		// ResetStarsCount re-reads TotalStars, so 6 unlocks that car.
		Game.Run("click ResetStarsCount");
		Assert.True(Game.Shown("PlayButton"));
		PlayerPrefs.SetInt("TotalStars", 5);
		PlayerPrefs.SetInt("resetStars", 1);
		// With resetStars set, the next frame re-reads the total, and 5 hides the play button
		// again.
		Game.Run("wait 0.02");
		Assert.False(Game.Shown("PlayButton"));
		Game.Run("click HideCarSelectWindow");
		Assert.False(Game.Shown("CarSelectWindow"));
		Assert.True(Game.Shown("MainMenuPanel"));
	}

	[Fact]
	public void PlayLowersTheShutterThenLoadsTheLevelWithTheChosenCar()
	{
		Game.Reset();
		PlayerPrefs.SetInt("TotalStars", 6);
		Program.Start();
		Game.Run("click SetLevelId 1", "click RightArrowPressedOnCarSelectWindow", "click MoveShutterDownOnButton");
		Assert.False(Game.Shown("CarSelectWindow"));
		// The shutter runs for about 2.5 s before the level loads: scene 1 at 2.4 s, scene 2 by
		// 2.5 s.
		Game.Run("wait 2.4");
		Assert.Equal(1, Application.loadedLevel);
		Game.Run("wait 0.1");
		Assert.Equal(2, Application.loadedLevel);
		// The second car is saved as carId 1, and the level spawns Car2.
		Assert.Equal(1, PlayerPrefs.GetInt("carId"));
		Game.Run("wait 2.5", "tap 960 700");
		Assert.Equal("Car2", Game.Get<CarControllerV1_8>().gameObject.name);
	}

	[Fact]
	public void ContinueLoadsTheLastPlayedSceneOrTheFirstLevel()
	{
		Game.Start();
		Game.Run("click ContinuePressed");
		// With no lastPlayedLevel, continue loads scene 2. A saved value of 5 is used directly as
		// the scene number.
		Assert.Equal(2, Application.loadedLevel);
		Game.Reset();
		PlayerPrefs.SetInt("lastPlayedLevel", 5);
		Program.Start();
		Game.Run("click ContinuePressed");
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void VolumesAreSavedAndTheClickSoundPlays()
	{
		Game.Start();
		Game.Run("click SetMusicVolume 0.25", "click SetSoundVolume 0.75", "click PlayClickSound");
		// Music volume is stored and applied to the Music audio source. Sound volume is only
		// stored.
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("music"));
		Assert.Equal(0.25f, GameObject.Find("Music").audio.volume);
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("sound"));
		Assert.Contains("PlayOneShot click", Game.Said());
	}

	[Fact]
	public void EachSocialButtonGivesTwoStarsOnce()
	{
		Game.Start();
		Game.Run("wait 2.6", "click FacebookLike", "click TwitterLike", "click GoogleLike");
		// Each of the three buttons adds 2 stars, 6 in total, and hides itself.
		Assert.Equal(6, PlayerPrefs.GetInt("TotalStars"));
		Assert.False(Game.Shown("FacebookLike") || Game.Shown("TwitterLike") || Game.Shown("GoogleLike"));
		Assert.Contains("OpenURL https://twitter.com/SampleStudio", Game.Said());
		Application.LoadLevel(1);
		Game.Run("wait 2.6");
		// After a menu reload the used buttons stay hidden, and so does the free-stars text.
		Assert.False(Game.Shown("FacebookLike") || Game.Shown("TwitterLike") || Game.Shown("GoogleLike") || Game.Shown("GetFreeStarsText"));
	}

	[Fact]
	public void RateWindowShowsPastFourLevelsOnceARunAndNeverAfterRating()
	{
		Game.Reset();
		// levelCompleted 4 is not past four levels, so no rate window appears.
		PlayerPrefs.SetInt("levelCompleted", 4);
		Program.Start();
		Game.Run("wait 2.6");
		Assert.False(Game.Shown("RateWindow"));
		PlayerPrefs.SetInt("levelCompleted", 5);
		Application.LoadLevel(1);
		Game.Run("wait 2.6");
		Assert.True(Game.Shown("RateWindow"));
		// A second menu load in the same run does not show the window again.
		Application.LoadLevel(1);
		Game.Run("wait 2.6");
		Assert.False(Game.Shown("RateWindow"));
		// A fresh Communicator would allow the window once more, but thanks marks the game as
		// rated, so the window stays hidden.
		Communicator.GetInstance().DestroyInstance();
		Game.Run("click ShowThanksWindows");
		Application.LoadLevel(1);
		Game.Run("wait 2.6");
		Assert.False(Game.Shown("RateWindow"));
		Game.Said();
		Game.Run("click OpenRateURL", "click MoreGameClicked", "click OpenFacebookPage", "click Policy");
		// Counts the OpenURL lines: one for each of the four buttons.
		Assert.Equal(4, Game.Said().Split("OpenURL ").Length - 1);
	}

	[Fact]
	public void MenuAdsReachTheAdsObject()
	{
		Game.Start();
		// Each menu ad button reaches the ads object and prints the ad that was shown for it.
		Game.Run("click CacheAllAds", "click ShowMainMenuAd", "click ShowMoreGamesAd", "click ShowRewardVodeoAd", "click CacheStartupAd", "click ShowStartupAd");
		string said = Game.Said();
		Assert.Contains("Cache All Ads", said);
		Assert.Contains("Unity Ads shows mainmenudefault", said);
		Assert.Contains("Chartboost shows more apps at Default", said);
		Assert.Contains("Chartboost shows rewarded video at Achievements", said);
		Assert.Contains("Chartboost shows interstitial at Startup", said);
	}
}
