/*
 * Runs one parking level as a small state machine kept in the shared Communicator's gameState.
 * After the loading shutter lifts, a tap starts the countdown (state 1). Each playing frame then
 * checks the front and rear triggers, the crash count and the time left. The level ends in state 4
 * with a results panel, a star save and an ad request, and state 5 is pause. Start sizes every GUI
 * element from the screen size, and leaving through any button drops the shutter and loads a scene
 * 2.5 seconds later. GameStats is a serializable record of per-level arrays and a fail count.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using GoogleMobileAds.Api;

/// <summary>
/// Update, LateUpdate and the two shutter coroutines all read or set stats.gameState; the values
/// used here are 0 waiting for a tap, 1 playing, 4 showing results and 5 paused.
/// </summary>
public class GameController : MonoBehaviour
{

	/// <summary>
	/// Fetched in Start and shared with other scripts; every button that leaves the scene calls
	/// DestroyInstance on it before the shutter drops.
	/// </summary>
	private Communicator stats;
	public int level;

	public GUITexture restartButton;
	public GUITexture nextLevelButton;
	public GUITexture mainMenuButton;

	public GUITexture missionEndScreen;
	public GUIText missionEndText;
	public GUITexture missionStars;
	public GUIText missionEndTime;
	
	public GUIText tapToStartText;
	public GUITexture tapToStartScreen;
	
	public GUIText timeElapsed;
	public GUITexture damage_1;
	public GUITexture damage_2;
	public GUITexture damage_3;
	
	public GUITexture restartOnScreenButton;
	public GUITexture changeCamera;
	
	/// <summary>
	/// Seconds allowed after the tap; LateUpdate ends the level as too slow once startTime plus
	/// this value has passed.
	/// </summary>
	public float timeLimit;
	/// <summary>
	/// Seconds both parking triggers must stay set before CarParked runs.
	/// </summary>
	public float parkingDelay = 3.0f;
	/// <summary>
	/// Indexed 0 to 3 by star count, so it needs at least four textures.
	/// </summary>
	public Texture[] stars;
	public GameObject player;

	public GameObject cameraTarget;
	
	public GUITexture pauseButton;
	public GUIText pauseText;
	
	public GUIText levelNumber;

	public GameObject contentRequester;
	
	/// <summary>
	/// Set at the tap; the countdown and the time-taken text are both measured from it.
	/// </summary>
	float startTime;
	
	public GameObject HUD;
	
	//Shutter Texture
	public GameObject loadingScreen;
	/// <summary>
	/// Set only by the shutter coroutines, which never leave both true; Update slides the shutter
	/// toward y 1 while this is set.
	/// </summary>
	bool moveUp;
	/// <summary>
	/// Besides lowering the shutter, this stops LateUpdate from ending the level while the scene is
	/// being left.
	/// </summary>
	bool moveDown;
	
	/// <summary>
	/// Set 2.5 s after Start; taps are ignored until then, because Update calls TapToStartActive
	/// only when this is true.
	/// </summary>
	bool shutterMovedUp;
	
	/// <summary>
	/// True while both triggers were set on the last check; parkingStartTime records when that run
	/// began, and clearing this flag restarts the delay.
	/// </summary>
	bool isEntered;
	float parkingStartTime;

	public GUIText counterText;
	
	/// <summary>
	/// Indexed by the saved "carId" value, so the array must have an entry for every id that can be
	/// saved.
	/// </summary>
	public GameObject[] cars;

	private GoogleMobileAds.Api.BannerView bannerView;
	private GoogleMobileAds.Api.InterstitialAd interstitial;

public GameObject adContent;




	
	void Start ()
	{

 
		PlayerPrefs.GetInt("lastloadedLevel",Application.loadedLevel);
		PlayerPrefs.Save();
		
		// WaitForSeconds uses scaled time, so without this the shutter coroutine could never
		// finish if time was left frozen.
		Time.timeScale = 1.0f;
		stats = Communicator.GetInstance();



		cars[PlayerPrefs.GetInt("carId")].SetActive(true);


		//Setting Up the shutter
		loadingScreen.guiTexture.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		
		
		// A width of 960 px gives a font size of 100.
		counterText.fontSize= (int)(Screen.width/9.6f);
		Light[] lights = FindObjectsOfType<Light>();
		Debug.Log(lights.Length);
		foreach(Light light in lights)
		{
			// Only enabled directional lights are changed; a "graphics" value of 0 turns shadows
			// off, and any other value gives hard shadows.
			if(light.enabled)
				if (light.type == LightType.Directional)
				{
					light.intensity = 0.5f;
					if(PlayerPrefs.GetInt("graphics")==0)
						light.shadows = LightShadows.None;
					else 
						light.shadows = LightShadows.Hard;
					
				}
		}
		
		PlayerPrefs.SetInt("lastPlayedLevel",Application.loadedLevel);
		PlayerPrefs.Save();
		
		
		// State 0 lets Update show the tap screen once the shutter is up.
		stats.gameState = 0;
		stats.level = level;
		
		// Buttons are squares one fifteenth of the screen width, so 1200 px gives 80 px.
		restartButton.pixelInset = new Rect(0, 0, Screen.width/15f, Screen.width/15f);
		restartOnScreenButton.pixelInset = new Rect(0, 0, Screen.width/15f, Screen.width/15f);
		restartOnScreenButton.transform.localPosition = new Vector3(0.92f, 0.76f, 0.1f);
		
		nextLevelButton.pixelInset = new Rect(0, 0, Screen.width/15f, Screen.width/15f);
		mainMenuButton.pixelInset = new Rect(0, 0, Screen.width/15f, Screen.width/15f);
		
		
		// At 1920 by 1080 the panel is 1024 by 864 pixels.
		missionEndScreen.pixelInset =  new Rect(0, 0, Screen.width/1.875f, Screen.height/1.25f);
		missionStars.pixelInset =  new Rect(0, 0, Screen.width/(3.7209f), Screen.height/(5.8181f));
		// Screen.width/24 is integer division, so 1000 px gives 41 before rounding.
		missionEndText.fontSize = Mathf.RoundToInt(Screen.width/24);
		missionEndTime.fontSize = Mathf.RoundToInt(Screen.width/24);
		tapToStartText.fontSize = Mathf.RoundToInt(Screen.width/15);
		
		tapToStartScreen.pixelInset = new Rect(0,0,Screen.width, Screen.height);
		
		damage_1.pixelInset =  new Rect(0, 0, Screen.width/24, Screen.height/13.33f);
		damage_2.pixelInset =  new Rect(0, 0, Screen.width/24, Screen.height/13.33f);
		damage_3.pixelInset =  new Rect(0, 0, Screen.width/24, Screen.height/13.33f);
		timeElapsed.fontSize = Mathf.RoundToInt(Screen.width/20);
		timeElapsed.transform.localPosition = new Vector3(0.01f, 0.84f,0.0f);
		changeCamera.pixelInset = new Rect(0, 0,Screen.width/15f, Screen.width/15f);
		changeCamera.transform.localPosition = new Vector3(0.8f, 0.76f,0.0f);
		


		// Assign and set postion for Level
		GameObject.Find("Level").guiText.fontSize = Mathf.RoundToInt(Screen.width/20);
		// Shows the scene index minus 1, so scene 2 reads "Level : 1".
		GameObject.Find("Level").guiText.text = "Level : "+(Application.loadedLevel-1);
		levelNumber = GameObject.Find("Level").guiText;
		levelNumber.transform.localPosition = new Vector3(0.01f, 0.77f,0.0f);
		// Hidden, like the pause controls and the HUD below, until TapToStartActive turns them on.
		levelNumber.gameObject.SetActive(false);
		
		
		//Pause button and Text
		pauseButton = GameObject.Find("PauseButton").guiTexture;	
		pauseButton.transform.localPosition=(new Vector3(0.44f,0.0f));
		pauseButton.pixelInset = new Rect(0, 0,Screen.width/15f, Screen.width/15f);
		pauseText = GameObject.Find("Paused").guiText;
		pauseText.fontSize = Mathf.RoundToInt(Screen.width/8);
		
		pauseButton.gameObject.SetActive(false);
		pauseText.gameObject.SetActive(false);
		
		HUD.SetActive(false);
		
		// After 2.5 s the coroutine marks the shutter up and freezes time until the tap.
		StartCoroutine (MoveShutterUp());
		
		adContent = GameObject.FindGameObjectWithTag("adsObject");

		CacheAllAds();
		

	}
	
	void Update ()
	{

		// Retried each frame while the ads object is missing; ads are cached as soon as it
		// appears.
		if(adContent == null)
		{
			adContent = GameObject.FindGameObjectWithTag("adsObject");
			if(adContent!=null)
			{
				CacheAllAds();
			}
		}




		if(cameraTarget == null)
		{
			cameraTarget = GameObject.Find("CameraTarget");
		}
		
		
		//Get Out of Pause By Touching the Screen
		if(stats.gameState == 5 && Input.touchCount > 0)
		{
			// Any touch anywhere resumes play and restores normal time.
			pauseText.gameObject.SetActive(false);
			stats.gameState = 1;
			Time.timeScale=1.0f;
		}
		
		
		if(stats.gameState == 0 && shutterMovedUp)
		{
			TapToStartActive();
		}
		
		
		
		/// Game mode for the level
		
		if (stats.gameState == 1)
		{
			
			//Functions to check triggers and if car has crashed
			CheckIfCarIsParked();
			// Runs in Update before LateUpdate, so the isEntered value it sets is the one
			// LateUpdate reads in the same frame.
			CheckIfCrashed();
			
			//Real timer changes to display timer 
			CalculateAndPrintTime();
			RestartOnScreenButtonActive();
			ChangeCameraButtonActive();
		}
		
		//A level is showing results
		if (stats.gameState == 4)
		{
			
			// Results buttons are checked only in state 4.
			GameEndButtonsTouchDetection();
		}
		
		//When the shutter is moving
		if (moveUp )
		{
			// At 0.4 units per second for 2.5 s the shutter moves exactly 1 unit, so starting from
			// y 0 it reaches y 1 just as MoveShutterUp freezes time. Time.deltaTime is 0 while
			// frozen, so the shutter does not move then.
			loadingScreen.transform.position = Vector3.MoveTowards(loadingScreen.transform.position, new Vector3(loadingScreen.transform.position.x,1,loadingScreen.transform.position.z), 0.4f* Time.deltaTime);
		}
		else if(moveDown)
		{
			loadingScreen.transform.position = Vector3.MoveTowards(loadingScreen.transform.position, new Vector3(loadingScreen.transform.position.x,0,loadingScreen.transform.position.z), 0.4f* Time.deltaTime);
		}
		
	
	}



	void LateUpdate () {
		
		
		
		///Condition for too slow
		if(startTime+timeLimit < Time.timeSinceLevelLoad && !stats.isTooSlow && !moveDown)
		{
			// isTooSlow is set first so that this block fires once and GameEndGuiActive shows "Too
			// Slow".
			stats.isTooSlow = true;
			stats.gameState = 4;
			GameEndGuiActive();
			Time.timeScale = 0;
		}
		
		
		// The state check stops a second CarParked call once the level has ended, since timeScale
		// 0 does not stop LateUpdate. Nor does a level end once the shutter goes down to leave it.
		if (isEntered && stats.gameState != 4 && !moveDown)
		{
			// With parking begun at 10.2 s and a 3 s delay, at 11.0 s this shows 2; the cast
			// truncates, so the last second shows 0.
			counterText.text = "" + (int)(parkingStartTime + parkingDelay - Time.timeSinceLevelLoad);
			counterText.gameObject.SetActive(true);
			
			if (parkingStartTime + parkingDelay < Time.timeSinceLevelLoad)
			{
				CarParked();
			}
		}
	}
	
	//When level is completed on any way show stars according to completion criteria.
	public void ShowGameEndMenu(bool isSuccess)
	{
		// Silences the skid and engine sounds by disabling their sources, then fills in and shows
		// the result panel.
		AudioSource skid = GameObject.Find("SkidSound").GetComponent<AudioSource >();
		AudioSource engine = GameObject.Find("EngineSound").GetComponent<AudioSource >();
		
		skid.enabled = false;
		engine.enabled = false;
		
		if (isSuccess)
		{
			missionEndText.text = "Complete";
			nextLevelButton.gameObject.SetActive(true);		
		}
		else if (!isSuccess)
		{
			missionEndText.text = "Failed";		
		}
		
		missionEndScreen.gameObject.SetActive(true);

		missionStars.gameObject.SetActive(true);
		missionEndText.gameObject.SetActive(true);
		missionEndTime.gameObject.SetActive(true);
		
		restartButton.gameObject.SetActive(true);
		mainMenuButton.gameObject.SetActive(true);
		nextLevelButton.gameObject.SetActive(true);
	}
	
	/// Result buttons for level end
	public void GameEndButtonsTouchDetection()
	{
		// Only the first touch is tested, and a button acts only when that touch ends over it.
		if (Input.touchCount > 0)
		{
			
			// Each branch returns after starting the shutter, so one touch cannot start two scene
			// loads.
			if(restartButton.HitTest(Input.GetTouch(0).position))
				if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				stats.DestroyInstance();
				StartCoroutine (MoveShutterDown(2));
				return;
			}
			
			if(mainMenuButton.HitTest(Input.GetTouch(0).position))
				if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				stats.DestroyInstance();
				
				StartCoroutine (MoveShutterDown(1));
				return;
			}
			
			if(nextLevelButton.HitTest(Input.GetTouch(0).position))
				if (Input.GetTouch(0).phase == TouchPhase.Ended  && !stats.isCrashed)
			{
				stats.DestroyInstance();
				// From scene index 40 the next-level button goes to scene 1 instead of a following
				// scene.
				if(Application.loadedLevel!=40)
					StartCoroutine (MoveShutterDown(3));
				else
					StartCoroutine (MoveShutterDown(1));
			}
			
		}
	}


	/// Parking conditions
	/// 1.Car Should be completely inside Parking area
	/// 2. Car should stay inside for some amount of time
	public void CarParked()
	{
		counterText.gameObject.SetActive(false);
		
		// Keeps the highest value reached: finishing scene 5 stores 6, unless 6 or more is already
		// saved.
		if(PlayerPrefs.GetInt("levelCompleted")< Application.loadedLevel + 1)
			PlayerPrefs.SetInt("levelCompleted",Application.loadedLevel + 1);
		
		PlayerPrefs.Save();
		
		stats.gameState = 4;
		GameEndGuiActive();
		Time.timeScale = 0;
	}
	
	// Passes the trigger value from respective scripts depending on the changed value
	public void CheckIfCarIsParked()
	{
		
		
		// Both triggers must be set together; the first such frame records the start time, and any
		// frame missing either one resets the wait and hides the counter.
		if(stats.isRearTriggered && stats.isFrontTriggered)
		{
			if (!isEntered)
			{
				
				parkingStartTime = Time.timeSinceLevelLoad;
				isEntered = true;
			}
			
		}
		else
		{
			isEntered = false;
			counterText.gameObject.SetActive(false);
		}
		
	}
	
	public void CheckIfCrashed()
	{
		// The else-if chain turns on at most one damage icon per frame, and a crash count above 3
		// turns on none.
		if(stats.crashCount == 1 && !damage_1.gameObject.activeSelf)
		{
			damage_1.gameObject.SetActive(true);
		}
		else if(stats.crashCount ==2  && !damage_2.gameObject.activeSelf)
		{
			damage_2.gameObject.SetActive(true);
		}
		else if(stats.crashCount == 3 && !damage_3.gameObject.activeSelf)
		{
			damage_3.gameObject.SetActive(true);
		}
		
		// A crash ends the level at once, with results shown and time frozen.
		if(stats.isCrashed)
		{
			stats.gameState = 4;
			GameEndGuiActive();
			Time.timeScale = 0;
		}
	}
	
	/// From start screen to game level screen 
	public void TapToStartActive()
	{
		
		// A touch or releasing the q key starts play.
		if (Input.touchCount > 0 || Input.GetKeyUp("q"))
		{
			stats.tapToStartPressed = true;
			stats.gameState = 1;
			tapToStartScreen.gameObject.SetActive(false);
			tapToStartText.gameObject.SetActive(false);
			timeElapsed.gameObject.SetActive(true);
			
			restartOnScreenButton.gameObject.SetActive(true);
			changeCamera.gameObject.SetActive(true);
			
			pauseButton.gameObject.SetActive(true);
			levelNumber.gameObject.SetActive(true);
			// Time.timeSinceLevelLoad stayed frozen since the shutter rose, so the countdown
			// starts from the moment of the tap.
			startTime = Time.timeSinceLevelLoad;
			
			Time.timeScale = 1;
			HUD.SetActive(true);
		}
	}
	
	/// Level Time countdown
	public void CalculateAndPrintTime()
	{
		
		
		// Minutes and whole seconds: 95.6 s left shows "1 : 35"; the seconds stay within 0 to 59.
		timeElapsed.text = "Time Left : "+ Mathf.FloorToInt((timeLimit+startTime - Time.timeSinceLevelLoad)/60) + " : " + Mathf.FloorToInt((timeLimit+startTime - Time.timeSinceLevelLoad )%60);
	}
	
	// GUI elements
	public void GameEndGuiActive()
	{
		
		// Shared end path for a crash, running out of time and a finished park.
		counterText.gameObject.SetActive(false);
		AudioSource skid = GameObject.Find("SkidSound").GetComponent<AudioSource >();
		AudioSource engine = GameObject.Find("EngineSound").GetComponent<AudioSource >();
		
		skid.enabled = false;
		engine.enabled = false;
		
		
		HUD.SetActive(false);
		
		missionEndScreen.gameObject.SetActive(true);
		// 75.4 s taken shows "1 : 15".
		missionEndTime.text = "Time Taken : "+ Mathf.FloorToInt((Time.timeSinceLevelLoad - startTime)/60 )+ " : " + Mathf.FloorToInt((Time.timeSinceLevelLoad- startTime) %60); 
		missionEndTime.gameObject.SetActive(true);
		
		
		// A star count outside 0 to 3 leaves the previous texture in place.
		if(stats.numberOfStars == 3)
		{
			missionStars.texture = stars[3];
		}
		else if(stats.numberOfStars == 2)
		{
			missionStars.texture = stars[2];
		}
		else if(stats.numberOfStars == 1)
		{
			missionStars.texture = stars[1];
		}
		else if(stats.numberOfStars == 0)
		{
			missionStars.texture = stars[0];
		}



		
		// Only an improvement is saved: with a saved best of 2 and a new count of 3, TotalStars
		// grows by 1 and the level key becomes 3. The key is "Stars" plus the scene name, and it
		// defaults to 0.
		if(!stats.isCrashed && !stats.isTooSlow && PlayerPrefs.GetInt("Stars"+Application.loadedLevelName,0) < stats.numberOfStars)
		{

			PlayerPrefs.SetInt("TotalStars", stats.numberOfStars - PlayerPrefs.GetInt("Stars"+Application.loadedLevelName,0) + PlayerPrefs.GetInt("TotalStars",0));


			PlayerPrefs.SetInt("Stars"+Application.loadedLevelName, stats.numberOfStars);
		}

		PlayerPrefs.Save();



		
		// A failure always shows zero stars, and saves none above.
		if(stats.isCrashed){
			missionEndText.text = "Crashed";
			ShowLevelFailedAd();
			// Each failure raises the saved fail count and writes the save file.
			stats.saveGame.failCount += 1; 
			stats.SaveDataToFile();
			missionStars.texture = stars[0];
		}
		else if(stats.isTooSlow)
		{
			missionEndText.text = "Too Slow";
			ShowLevelFailedAd();
			stats.saveGame.failCount += 1; 
			stats.SaveDataToFile();
			missionStars.texture = stars[0];
		}
		else
		{

			ShowLevelCompleteAd();
		}
		
		missionStars.gameObject.SetActive(true);
		missionEndText.gameObject.SetActive(true);
		restartButton.gameObject.SetActive(true);
		mainMenuButton.gameObject.SetActive(true);


		if(!stats.isCrashed && !stats.isTooSlow)
		{
			nextLevelButton.gameObject.SetActive(true);	
		}
		
		
		// Counted from level load rather than from the tap, and rounded up, so 42.1 s is stored as
		// 43.
		stats.completionTime = (int)Mathf.Ceil(Time.timeSinceLevelLoad);
		stats.SaveDataToFile();
	}
	
	// Handles restart and pause in game
	public void RestartOnScreenButtonActive()
	{
		
		if (Input.touchCount > 0)
		{
			
			if(restartOnScreenButton.HitTest(Input.GetTouch(0).position))
				if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				stats.DestroyInstance();
				StartCoroutine (MoveShutterDown(2));
			}
			
			if(pauseButton.HitTest(Input.GetTouch(0).position))
				if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				// State 5 stops the playing checks in Update; the resume check at the top of
				// Update handles the way back.
				stats.gameState = 5;
				pauseText.gameObject.SetActive(true);
				Time.timeScale=0;
			}
			
		}
	}
	
	//Switching the camera angle
	public void ChangeCameraButtonActive()
	{
		//Touch Changing the view
		if (Input.touchCount > 0)
		{
			
			if(changeCamera.HitTest(Input.GetTouch(0).position))
				if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				
				stats.currentCameraState+=1;
				
				// Cycles the views 0, 1, 2; past 2, as from the reverse view 3, it wraps to 0 before it
				// can be applied.
				if(stats.currentCameraState>=3)
					stats.currentCameraState= 0;
			}
		}
		
		//Keyboard Changing the view
		if (Input.GetKeyUp("e"))
		{
			
			stats.currentCameraState+=1;
			
			if(stats.currentCameraState>=3)
				stats.currentCameraState= 0;
		}
		
		
		// Applied on every playing frame: 1 turns the camera target to 90 degrees, 2 to -90 and 0
		// back to straight ahead.
		if(stats.currentCameraState==1)
			cameraTarget.transform.localEulerAngles  = new Vector3(0,90,0);
		else if(stats.currentCameraState ==2)
			cameraTarget.transform.localEulerAngles  = new Vector3(0,-90,0);
		else if(stats.currentCameraState ==3)
			cameraTarget.transform.localEulerAngles  = new Vector3(0,180,0);
		else if(stats.currentCameraState ==0)
			cameraTarget.transform.localEulerAngles  = new Vector3(0,0,0);
	}
	
	/// Intro - Outro Screen Movement
	
	IEnumerator MoveShutterUp()
	{
		moveUp=true;
		moveDown =false;
		
		// This wait runs in scaled time at the timeScale of 1 set in Start.
		yield return new WaitForSeconds(2.5f);
		shutterMovedUp = true;
		// Freezes play until TapToStartActive sets time back to 1.
		Time.timeScale = 0;
	}
	
	IEnumerator MoveShutterDown(int id)
	{
		// Results and pause leave time at 0; this restores it so the wait below can finish and the
		// shutter can move.
		Time.timeScale = 1f;
		Debug.Log(" Timescale " + Time.timeScale);
		moveUp=false;
		moveDown =true;
		
		yield return new WaitForSeconds(2.5f);
		
		
		// Id 1 loads scene index 1, id 2 reloads the current scene by name, and id 3 loads the
		// next index; any other id loads nothing.
		if(id==1)
		{
			Debug.Log("Loadlevel");
			Application.LoadLevel(1);
		}
		else if(id==2)
		{
			Debug.Log("Loadlevel Restart");
			Application.LoadLevel(Application.loadedLevelName);
		}
		else if(id==3)
		{
			Debug.Log("Loadlevel Next");
			
			Application.LoadLevel(Application.loadedLevel+1);
		}
	}

	/// <summary>
	/// When the ads object is missing, this call only looks it up; Update sends the cache message
	/// once it is found.
	/// </summary>
	public void CacheAllAds()
	{
		if(adContent!=null)
		{
			adContent.SendMessage("CacheInterstitialNew");
		}

		else
		{
			adContent = GameObject.FindGameObjectWithTag("adsObject");
		}
	}

	/// <summary>
	/// If the ads object is missing, no ad is shown for this result and only the lookup is retried.
	/// </summary>
	public void ShowLevelCompleteAd()
	{
		if(adContent!=null)
		{
			adContent.SendMessage("ShowAdsLevelComplete");
		}

		else
		{
			adContent = GameObject.FindGameObjectWithTag("adsObject");
		}
	}

	/// <summary>
	/// Same pattern as ShowLevelCompleteAd, sending the game-over message instead.
	/// </summary>
	public void ShowLevelFailedAd()
	{
		if(adContent!=null)
		{
			adContent.SendMessage("ShowAdsGameOver");
		}

		else
		{
			adContent = GameObject.FindGameObjectWithTag("adsObject");
		}
	}
}
[System.Serializable ]
public class GameStats
{

	public int totalNumberOfStars;
	public bool isInappDone;

	/// <summary>
	/// Holds one slot per level, 46 in all; failCount starts at 0.
	/// </summary>
	public int[] numberOfStars = new int[46];
	/// <summary>
	/// Built with the same length as numberOfStars, so one index selects a level in all three
	/// arrays.
	/// </summary>
	public int[] completionTime = new int[46];  
	public int[] levelStatus = new int[46];
	
	
	public int failCount = 0;


}
