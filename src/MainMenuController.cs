/*
 * Runs a touch-driven main menu with two states: the main buttons (0) and the level list (1).
 * Releases on the play and back buttons switch between them. Start sets the light's shadows from
 * the saved graphics setting and sizes the buttons as fractions of the screen.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {


	private Communicator stats;

	public GUITexture play ;
	public GUITexture rate;
	public GUITexture moreGames;
	public GUITexture removeAds;

	public GUITexture mainMenuGUI;
	public Light directional;

	public GameObject levels;
	public GUITexture backButton;
	private int gameState = 0;
	public GUITexture background;
	private GoogleMobileAds.Api.BannerView bannerView;

	public GameObject cars;

	void Awake(){



	}

	// Use this for initialization
	void Start () {

		Time.timeScale = 1;
		directional.intensity = 0.4f;
		directional.color = new Color(0.9725f, 0.8588f, 0.5725f);
		directional.shadowStrength = 1.0f;
		// A saved graphics value of 0, or no saved value, turns shadows off; any other value gives
		// hard shadows.
		if (PlayerPrefs.GetInt ("graphics", 0) == 0) {
			directional.shadows = LightShadows.None;
		} else {
		
			directional.shadows = LightShadows.Hard;
		}
	

		stats = Communicator.GetInstance ();
	

		if (!stats.saveGame.isInappDone) {
			// Sizes are fractions of the screen; at 1920x1080 this comes to about 398 by 160
			// pixels.
			play.pixelInset = new Rect (0, 0, (Screen.width )/ 4.8192f, (Screen.height)/ 6.751f);
		
		}
		rate.pixelInset = new Rect (0, 0, (Screen.width)/ 4.8192f, (Screen.height)/ 6.751f);
		moreGames.pixelInset = new Rect (0, 0, (Screen.width)/ 4.8192f, (Screen.height)/ 6.751f);
		removeAds.pixelInset = new Rect (0, 0, (Screen.width)/ 7.5f, (Screen.width)/ 7.5f);
	
		if (stats.saveGame.isInappDone) {
			removeAds.texture= null;
		
		}
	
		// The height divides an int by an int, so it is truncated: a width of 1000 gives 66.67
		// wide but 66 high.
		backButton.pixelInset = new Rect (0, 0, (Screen.width) / 15f, (Screen.width) / 15);

	}
	
	// Update is called once per frame
	void Update () {
	



	}

	void LateUpdate(){
		if (Input.touchCount > 0)
		{


			// Both checks run in the same frame, so after a release on play sets state 1, the back
			// button is tested with that same touch.
			if (gameState == 0) {
				MainMenuButtonActive ();
			}

			if (gameState == 1) {
				BackButtonActive ();
			}
		}


	}
	void MainMenuButtonActive()
	{
		
		// The reverse of BackButtonActive: a release on play opens the level list.
		if(play.HitTest(  Input.GetTouch(0).position  ) )
		{
			// Acts only on release, and only the first touch is examined.
			if(Input.GetTouch(0).phase == TouchPhase.Ended )
			{
				play.gameObject.SetActive (false);
				levels.SetActive(true);
				backButton.gameObject.SetActive (true);
				mainMenuGUI.gameObject.SetActive(false);

				gameState = 1;
				
			}
		}
	}
	void BackButtonActive()
	{
		
		if(backButton.HitTest(  Input.GetTouch(0).position  ) )
		{
			if(Input.GetTouch(0).phase == TouchPhase.Ended )
			{
				play.gameObject.SetActive (true);
				levels.SetActive(false);
				backButton.gameObject.SetActive (false);
				mainMenuGUI.gameObject.SetActive(true);
				removeAds.gameObject.SetActive(false);

				gameState = 0;
				
			}
		}
		
		
		
	}

	public void SetGraphics()
	{
		if (PlayerPrefs.GetInt ("graphics", 0) == 0) {
			directional.shadows = LightShadows.None;
		} else {
			
			directional.shadows = LightShadows.Hard;
		}
		
	}

	public void QuitGame()
	{
		Application.Quit ();
	}

	
}
