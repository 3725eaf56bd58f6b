using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuScript : MonoBehaviour {

	public GameObject mainMenuPanel;
	public GameObject levelMenuPanel;
	public GameObject musicObject;
	public int selectedLevel;
	public Slider volumeSlider ;
	public GameObject [] subLevelScreens;
	public int currentSubScreen;
	public Transform [] cameraPositions ;
	public int currentCameraPosition ;
	public GameObject carSelectWindow ;
	public GameObject playButton;
	public int [] starsRequired ;
	public Text starsRequiredText;
	public Image starImage ;
	public GameObject loadingScreen;
	bool moveUp;
	bool moveDown ;
	bool shutterMovedUp ;

	public GameObject  adContent ; 
	public GameObject rewardVideoButton ;
	public GameObject getFreeStarsText ;
	public GameObject facebooklike ;
	public GameObject twitterlike ;
	public GameObject googlelike ;
	public Communicator stats ;
	public GameObject rateWindow ;

	void Awake()
	{
		// Hidden at wake so the menu shows only once the shutter coroutine finishes.
		mainMenuPanel.SetActive(false);
	}
	
	// Use this for initialization
	void Start () 
	{

		adContent=GameObject.FindGameObjectWithTag ("adsObject");
		// The startup ad is cached only when lastloadedLevel is 0 or unset.
		if(PlayerPrefs.GetInt("lastloadedLevel") == 0)
		{
			
			CacheStartupAd();
		}
		stats = Communicator.GetInstance();
		loadingScreen.guiTexture.pixelInset=new Rect (0, 0, Screen.width , Screen.height);
		selectedLevel = PlayerPrefs.GetInt("lastPlayedLevel",1);
		volumeSlider.value = PlayerPrefs.GetFloat("music",0.5f);

		musicObject = GameObject.Find("Music");
		adContent=GameObject.FindGameObjectWithTag ("adsObject");
		StartCoroutine (MoveShutterUp ());
		CacheAllAds ();
		
		ShowMainMenuAd ();

		PlayerPrefs.GetInt("lastloadedLevel",Application.loadedLevel);
		PlayerPrefs.Save();

		// Each social button stays visible until its flag is 1, meaning its stars were claimed.
		if (PlayerPrefs.GetInt ("facebook") == 0) {
			facebooklike.SetActive (true);
			getFreeStarsText.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("twitter") == 0) {
			twitterlike.SetActive (true);
			getFreeStarsText.SetActive (true );

		}
		if (PlayerPrefs.GetInt ("google") == 0) {
			googlelike.SetActive (true);
			getFreeStarsText.SetActive (true);
		}
	}

	void LateUpdate()
	{
		// The ads object is searched for every frame until it exists, then ads are cached once.
		if(adContent == null )
		{
			Debug.Log("AdContent is nulls");
			adContent=GameObject.FindGameObjectWithTag ("adsObject");
			if(adContent != null)
			CacheAllAds();
		}
		// Lock state is re-evaluated every frame while the flag stays 1; nothing here clears it.
		if(PlayerPrefs.GetInt("resetStars",0) == 1)
		{
			ResetStarsCount();
		}
	}

	void Update()
	{
		// Searched for again each frame while missing, so volume changes reach it once it exists.
		if(musicObject == null)
		{
			musicObject = GameObject.Find("Music");
		}
		
		if (moveUp == true)
			loadingScreen.transform.position = Vector3.MoveTowards (loadingScreen.transform.position, new Vector3 (loadingScreen.transform.position.x, 1, loadingScreen.transform.position.z), 0.4f * Time.deltaTime);
		
		else if (moveDown == true)
			loadingScreen.transform.position = Vector3.MoveTowards (loadingScreen.transform.position, new Vector3 (loadingScreen.transform.position.x, 0, loadingScreen.transform.position.z), 0.4f * Time.deltaTime);
		
		
	}
	
	/// <summary>
	/// sets graphics quality to low
	/// </summary>
	public void SetLowGraphics()
	{
		PlayerPrefs.SetInt ("graphics",0);
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// sets graphics quality to medium
	/// </summary>
	public void SetMediumGraphics()
	{
		PlayerPrefs.SetInt ("graphics",1);
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// sets graphics quality to high
	/// </summary>
	public void SetHighGraphics()
	{
		
		PlayerPrefs.SetInt ("graphics",2);
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// Loads the level.
	/// </summary>
	public void LoadLevel()
	{
		
		// save current car pos id to load car
		PlayerPrefs.SetInt ("carId",currentCameraPosition );
		PlayerPrefs.Save ();

		// Loads only for a nonzero level no greater than levelCompleted minus one (default 2, so
		// level 1 passes on first run). The scene index is the level plus one, so level 3 loads
		// scene 4.
		if (selectedLevel != 0 && selectedLevel <= PlayerPrefs.GetInt("levelCompleted",2) - 1) {
			Application.LoadLevel (selectedLevel + 1);
		}
	}
	
	/// <summary>
	/// Disables the main menu.
	/// </summary>
	public void DisableMainMenu()
	{
		mainMenuPanel.SetActive (false);
	}
	
	/// <summary>
	/// Enables the main menu.
	/// </summary>
	public void EnableMainMenu()
	{
		mainMenuPanel.SetActive (true);
	}
	
	/// <summary>
	/// Disables the level menu.
	/// </summary>
	public void DisableLevelMenu()
	{
		levelMenuPanel.SetActive (false);
	}
	
	
	/// <summary>
	/// Enables the level menu.
	/// </summary>
	public void EnableLevelMenu()
	{
		levelMenuPanel.SetActive (true);
	}
	
	/// <summary>
	/// Sets the level identifier.
	/// </summary>
	/// <param name="id">Id.</param>
	public void SetLevelId(int id)
	{
		// The rule of LoadLevel: a level opens only when its id is at most levelCompleted minus one,
		// default 2, so a fresh install allows level 1 alone.
		if (id <= PlayerPrefs.GetInt ("levelCompleted", 2) - 1) {
			selectedLevel = id;
			levelMenuPanel.SetActive(false);
			carSelectWindow.SetActive(true);
			EnableRewardButton();

		}
	}

	/// <summary>
	/// if continue is pressed then load last level or first level accordingly
	/// </summary>
	public void ContinuePressed()
	{
		// With no saved lastPlayedLevel, scene 2 loads. Otherwise the stored value is used
		// directly as the scene index, without the plus one applied in LoadLevel.
		if(PlayerPrefs.GetInt("lastPlayedLevel",0) == 0)
			Application.LoadLevel(2);
		else
		Application.LoadLevel(PlayerPrefs.GetInt("lastPlayedLevel",0));
	}
	
	/// <summary>
	/// Sets the music volume.
	/// </summary>
	/// <param name="volume">Volume.</param>
	public void SetMusicVolume(float volume)
	{
		Debug.Log(volume);
		PlayerPrefs.SetFloat("music",volume);
		PlayerPrefs.Save();
		if(musicObject != null)
		musicObject.audio.volume = volume;
	}
	
	/// <summary>
	/// Sets the sound volume.
	/// </summary>
	/// <param name="volume">Volume.</param>
	public void SetSoundVolume(float volume)
	{
		PlayerPrefs.SetFloat("sound",volume);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Opens the developer's page of more games.
	/// </summary>
	public void MoreGameClicked()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}


	/// <summary>
	/// Shows the next level page.
	/// </summary>
	public void RightArrowPressed()
	{
		// Wraps past the last screen to 0; with 3 screens, index 2 goes to 0. An empty array
		// throws on the index below.
		currentSubScreen++;
		if (currentSubScreen < subLevelScreens.Length) {
				
		}
		else
			currentSubScreen = 0;

		HideSubLevelWindows ();
		subLevelScreens [currentSubScreen].SetActive (true);

	}

	/// <summary>
	/// Shows the previous level page.
	/// </summary>
	public void LeftArrowPressed()
	{
		// Wraps below 0 to the last screen.
		currentSubScreen--;
		if (currentSubScreen > -1) {
			
		}
		else
			currentSubScreen = subLevelScreens.Length -1;

		HideSubLevelWindows ();
		subLevelScreens [currentSubScreen].SetActive (true);
		
	}

	/// <summary>
	/// Hides the sub level windows.
	/// </summary>
	public void HideSubLevelWindows()
	{
		for (int i =0; i < subLevelScreens.Length; i++) {
			subLevelScreens [i].SetActive (false);		
		}
	}

	/// <summary>
	/// Hides the car select window.
	/// </summary>
	public void HideCarSelectWindow()
	{
		carSelectWindow.SetActive (false);
		mainMenuPanel.SetActive (true);
	}

	/// <summary>
	/// Shows the next car on the car select window.
	/// </summary>
	public  void RightArrowPressedOnCarSelectWindow()
	{
		// Hiding all cars first leaves only the newly selected one active.
		HideCars ();
		currentCameraPosition++;
		if (currentCameraPosition < cameraPositions.Length) {
		}
		else
			currentCameraPosition = 0;
		
		Camera.main.transform.LookAt (cameraPositions [currentCameraPosition]);
		cameraPositions [currentCameraPosition].gameObject.SetActive (true);

		  // Play stays hidden while TotalStars is below the car's threshold; starsRequired needs
		  // an entry for every camera position. With 10 required and 6 owned, the text reads "4
		  // Stars required…".
		  if(PlayerPrefs.GetInt("TotalStars",0) < starsRequired[currentCameraPosition])
		  {
		  	playButton.SetActive(false);
		  	starsRequiredText.text = starsRequired[currentCameraPosition] - PlayerPrefs.GetInt("TotalStars",0) + " Stars required to unlock this Vehicle";
		  	starImage.gameObject.SetActive(true);
		  	starsRequiredText.gameObject.SetActive(true);
		  }
		  else
		  {
		  playButton.SetActive(true);
		  starsRequiredText.gameObject.SetActive(false);
		  starImage.gameObject.SetActive(false);
		  }
	}


	/// <summary>
	/// Shows the previous car on the car select window.
	/// </summary>
	public  void LefttArrowPressedOnCarSelectWindow()
	{
		HideCars ();
		currentCameraPosition--;
		
		if (currentCameraPosition > -1) {
		}
		else
			currentCameraPosition = cameraPositions.Length -1;
		
		Camera.main.transform.LookAt (cameraPositions [currentCameraPosition]);
		cameraPositions [currentCameraPosition].gameObject.SetActive (true);

		if(PlayerPrefs.GetInt("TotalStars",0) < starsRequired[currentCameraPosition])
		{
			playButton.SetActive(false);
			starsRequiredText.text = starsRequired[currentCameraPosition] - PlayerPrefs.GetInt("TotalStars",0) + " Stars required to unlock this Vehicle";
			starImage.gameObject.SetActive(true);
			starsRequiredText.gameObject.SetActive(true);
			Debug.Log ("Total Stars : "+PlayerPrefs.GetInt("TotalStars",0) +" --  stars required on current id : "+ starsRequired [currentCameraPosition] +" --  currentCameraPosition : "+currentCameraPosition);
		}
		else
		{
			starsRequiredText.gameObject.SetActive(false);
			starImage.gameObject.SetActive(false);
			playButton.SetActive(true);
		}
	}

	/// <summary>
	/// At 0.4 units per second, 2.5 seconds moves the shutter at most 1 unit, which spans its whole
	/// 0 to 1 height. The menu and rate window appear only after that.
	/// </summary>
	IEnumerator MoveShutterUp ()
	{
		moveUp = true;
		moveDown = false;
		yield return new WaitForSeconds (2.5f);	
		shutterMovedUp = true;
		mainMenuPanel.SetActive (true);
		if (CanShowRateWindow ()) {
			rateWindow.SetActive (true);		
		}
	}

	IEnumerator MoveShutterDown ()
	{
		// WaitForSeconds runs on scaled time, so a timeScale of 0 left over from elsewhere would
		// stop the wait from ever finishing.
		Time.timeScale = 1;
		moveUp = false;
		moveDown = true;	
		yield return new WaitForSeconds (2.5f);
		LoadLevel ();
	}

	public void MoveShutterDownOnButton()
	{
			
		carSelectWindow.SetActive (false);
		StartCoroutine (MoveShutterDown ());
	}


	/// <summary>
	/// Plays the click sound.
	/// </summary>
	public void PlayClickSound()
	{
		audio.PlayOneShot (audio.clip);
	}

	/// <summary>
	/// Hides the cars.
	/// </summary>
	public void HideCars()
	{
		for (int i =0; i < cameraPositions.Length; i++) {
			cameraPositions [i].gameObject.SetActive (false);
			// Every hidden car is also moved back to (0, 1.4, 0).
			cameraPositions[i].position = new Vector3(0,1.4f,0);
		}
	}

	#region ads

	/// <summary>
	/// Caches the interstitial ad.
	/// </summary>
	public void CacheAllAds()
	{
		// If the ads object is missing, these helpers only look it up again. The request itself is
		// dropped, not retried.
		if (adContent != null) {
						
			adContent.SendMessage ("CacheInterstitialNew");
				} 
		else {
			 adContent=GameObject.FindGameObjectWithTag ("adsObject");
			}
	}

	/// <summary>
	/// Shows the main menu ad.
	/// </summary>
	public void ShowMainMenuAd()
	{
		if (adContent != null) {
						
			adContent.SendMessage ("ShowAdsMainMenu");
				} 
		else {
			 adContent=GameObject.FindGameObjectWithTag ("adsObject");
			}
	}

	/// <summary>
	/// Shows the more games ad.
	/// </summary>
	public void ShowMoreGamesAd()
	{
		if (adContent != null) {
			adContent.SendMessage ("Show_More_Apps");			
		} 
		else {
			adContent=GameObject.FindGameObjectWithTag ("adsObject");
			}
	}

	/// <summary>
	/// Shows the rewarded video ad.
	/// </summary>
	public void ShowRewardVodeoAd()
	{
		if (adContent != null) {
			 adContent.SendMessage ("ShowVideoAdsAchievement");			
		} 
		else {
			adContent=GameObject.FindGameObjectWithTag ("adsObject");
			}
	}

	/// <summary>
	/// Caches the startup ad.
	/// </summary>
	public void CacheStartupAd()
	{
		if (adContent != null) {
						
			adContent.SendMessage ("CacheChartboostStartupAd");			
		} 
		else {
			 adContent=GameObject.FindGameObjectWithTag ("adsObject");
			}
	}

	/// <summary>
	/// Shows the startup ad.
	/// </summary>
	public void ShowStartupAd()
	{
		if (adContent != null) {
			adContent.SendMessage ("ShowChartboostStartupAd");			
		} 
		else {
			adContent=GameObject.FindGameObjectWithTag ("adsObject");
			}
	}

	/// <summary>
	/// Enables the reward button.
	/// </summary>
	public void EnableRewardButton()
	{
			// The reward button is only ever switched on here; with no ads object it stays hidden.
			if(adContent != null && adContent.GetComponent<GoogleMobileAdsDemoScript>().HasVideoAdsAchievement())
		{
			rewardVideoButton.SetActive(true);
		}
	}

	public void ResetStarsCount()
	{
		if(PlayerPrefs.GetInt("TotalStars",0) < starsRequired[currentCameraPosition])
		{
			playButton.SetActive(false);
			starsRequiredText.text = starsRequired[currentCameraPosition] - PlayerPrefs.GetInt("TotalStars",0) + " Stars required to unlock this Vehicle";
			starImage.gameObject.SetActive(true);
			starsRequiredText.gameObject.SetActive(true);
			Debug.Log ("Total Stars : "+PlayerPrefs.GetInt("TotalStars",0) +" --  stars required on current id : "+ starsRequired [currentCameraPosition] +" --  currentCameraPosition : "+currentCameraPosition);
		}
		else
		{
			starsRequiredText.gameObject.SetActive(false);
			starImage.gameObject.SetActive(false);
			playButton.SetActive(true);
		}
	}

	#endregion


	/// <summary>
	/// Opens the Facebook page.
	/// </summary>
	public void FacebookLike()
	{
		// The flag and the 2-star reward are saved before the page opens, so the reward counts
		// once however the visit ends. For example, 5 stars become 7.
		PlayerPrefs.SetInt ("facebook", 1);
		PlayerPrefs.SetInt ("TotalStars", PlayerPrefs.GetInt ("TotalStars", 0) + 2);
		PlayerPrefs.Save ();
		
		Application.OpenURL ("https://www.facebook.com/SampleStudio");
		facebooklike.SetActive (false);
	}


	/// <summary>
	/// Opens the Twitter page.
	/// </summary>
	public void TwitterLike()
	{
		PlayerPrefs.SetInt ("twitter", 1);
		PlayerPrefs.SetInt ("TotalStars", PlayerPrefs.GetInt ("TotalStars", 0) + 2);
		PlayerPrefs.Save ();

		Application.OpenURL ("https://twitter.com/SampleStudio");
		twitterlike.SetActive (false);
	}

	/// <summary>
	/// Opens the Google+ page.
	/// </summary>
	public void GoogleLike()
	{
		PlayerPrefs.SetInt ("google", 1);
		PlayerPrefs.SetInt ("TotalStars", PlayerPrefs.GetInt ("TotalStars", 0) + 2);
		PlayerPrefs.Save ();
		
		Application.OpenURL ("https://plus.google.com/u/0/000000000000000000000/posts");
		googlelike.SetActive (false);
	}

	public void RateStartPressed (int stars) {

	}

	/// <summary>
	/// Setting Rated to 1 keeps the rate window from ever qualifying again.
	/// </summary>
	public void ShowThanksWindows() {
		PlayerPrefs.SetInt ("Rated", 1);
		PlayerPrefs.Save ();
	}

	public void OpenRateURL() {
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.samplestudio.CarParkingFree");
	}

	public void OpenFacebookPage() {
		Application.OpenURL ("https://www.facebook.com/SampleStudio");
	}

	public bool CanShowRateWindow( ) {
		// True only after more than 4 completed levels, with no rating given and the window not
		// yet flagged on the shared Communicator. A true result sets that flag, so each call that
		// returns true uses up the single showing.
		if(PlayerPrefs.GetInt ("levelCompleted" ,0) > 4 && PlayerPrefs.GetInt("Rated",0) == 0 && stats.rateWindowShown == false)
		{
			stats.rateWindowShown = true;
			return true	;
		}
		else
			return false;
	}

	public void Policy()
	{
		Application.OpenURL("http://samplestudio.example/p/privacy-policy.html");
	}
}
