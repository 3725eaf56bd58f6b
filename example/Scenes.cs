// The scenes, as the Unity editor would hold them: each set-up creates the objects of its scene
// and wires the fields, names and tags that the scripts use. Art is a blank Texture with a name.
// Objects that the scripts show start hidden.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Install()
	{
		// Index 0 is left null and 1 to 40 are filled, since Engine.Load reads the name by build
		// index. Index 1 is MainMenu, and each index i from 2 on is Level(i - 1), so index 2 is
		// Level1 and index 40 is Level39.
		Engine.sceneNames = new string[41];
		Engine.sceneNames[1] = "MainMenu";
		for (int i = 2; i <= 40; i++)
		{
			Engine.sceneNames[i] = "Level" + (i - 1);
		}
		// Engine.Load calls this between setting and clearing its loading flag, so the SetActive
		// calls made during set-up wake nothing. Every index other than 1 builds a level scene.
		Engine.setUpScene = index =>
		{
			if (index == 1)
				MainMenu();
			else
				Level(index);
		};
	}

	static void MainMenu()
	{
		// The ads object keeps itself across loads, so it is made only once.
		if (GameObject.FindGameObjectWithTag("adsObject") == null)
		{
			GameObject ads = Make("Ads");
			ads.tag = "adsObject";
			ads.AddComponent<GoogleMobileAdsDemoScript>();
		}
		Make("Music").AddComponent<AudioSource>();
		GameObject camera = Make("Main Camera");
		// Camera.main looks the camera up by this tag.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();

		GameObject mainMenuPanel = Make("MainMenuPanel");
		// An inactive object, and every child made under it, stays out of GameObject.Find and
		// FindObjectsOfType, and its behaviours get no Awake, until SetActive(true) is called on
		// that object.
		GameObject levelMenuPanel = Make("LevelMenuPanel", false);
		GameObject carSelectWindow = Make("CarSelectWindow", false);
		GameObject menu = Make("Menu");
		menu.AddComponent<AudioSource>().clip = new AudioClip("click");
		MenuScript script = menu.AddComponent<MenuScript>();
		script.mainMenuPanel = mainMenuPanel;
		script.levelMenuPanel = levelMenuPanel;
		script.volumeSlider = Make("VolumeSlider", true, mainMenuPanel).AddComponent<Slider>();
		script.subLevelScreens = new[] { Make("SubLevelScreen1", true, levelMenuPanel), Make("SubLevelScreen2", false, levelMenuPanel) };
		// Three root objects, turned into their Transforms; only Car1 starts active.
		script.cameraPositions = new[] { Make("Car1"), Make("Car2", false), Make("Car3", false) }.Select(car => car.transform).ToArray();
		script.starsRequired = new[] { 0, 6, 12 };
		script.carSelectWindow = carSelectWindow;
		script.playButton = Make("PlayButton", true, carSelectWindow);
		script.starsRequiredText = Make("StarsRequiredText", false, carSelectWindow).AddComponent<Text>();
		script.starImage = Make("StarImage", false, carSelectWindow).AddComponent<Image>();
		script.rewardVideoButton = Make("RewardVideoButton", false, carSelectWindow);
		// Each scene makes its own LoadingScreen. This one is not kept by DontDestroyOnLoad, so
		// Engine.Load drops it with the rest of the menu.
		script.loadingScreen = Button("LoadingScreen", 0, 0).gameObject;
		script.getFreeStarsText = Make("GetFreeStarsText", false, mainMenuPanel);
		script.getFreeStarsText.AddComponent<Text>().text = "Get free stars";
		script.facebooklike = Make("FacebookLike", false, mainMenuPanel);
		script.twitterlike = Make("TwitterLike", false, mainMenuPanel);
		script.googlelike = Make("GoogleLike", false, mainMenuPanel);
		script.rateWindow = Make("RateWindow", false);

		MainMenuController controller = Make("MainMenuController").AddComponent<MainMenuController>();
		controller.play = Button("Play", 0.1f, 0.1f);
		controller.rate = Button("Rate", 0.4f, 0.1f);
		controller.moreGames = Button("MoreGames", 0.7f, 0.1f);
		controller.removeAds = Button("RemoveAds", 0.85f, 0.7f);
		controller.mainMenuGUI = Button("MainMenuGUI", 0.3f, 0.45f);
		// The object sits at screen fraction (0.3, 0.45) on a 1920x1080 screen, so GetScreenRect
		// gives x 0.3*1920 = 576, y 0.45*1080 = 486, and size 768x300.
		controller.mainMenuGUI.pixelInset = new Rect(0, 0, 768, 300);
		controller.backButton = Button("BackButton", 0.02f, 0.85f, false);
		controller.background = Button("Background", 0, 0);
		// The screen size is read at set-up, so the inset is 1920x1080 from the origin and HitTest
		// is true for any point on screen.
		controller.background.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		controller.directional = DirectionalLight();
		// This is the same panel object as MenuScript.levelMenuPanel, so both scripts act on one
		// panel.
		controller.levels = levelMenuPanel;
	}

	static void Level(int index)
	{
		// The controls come before VehicleControlsHUD, so it reads the buttons of this frame.
		GameObject hud = Make("HUD", false);
		GUITexture race = Button("RacePaddle", 0.85f, 0.03f, true, hud);
		race.gameObject.AddComponent<ButtonInput>();
		GUITexture brake = Button("BrakePaddle", 0.69f, 0.03f, true, hud);
		brake.gameObject.AddComponent<ButtonInput>();
		GUITexture steering = Button("Steering", 0.05f, 0.05f, true, hud);
		// At fraction (0.05, 0.05) the wheel's rect starts at 96, 54. With this 300x300 inset, its
		// centre, which rotatingGuiTexture measures the finger's angle around, is 246, 204.
		steering.pixelInset = new Rect(0, 0, 300, 300);
		steering.gameObject.AddComponent<rotatingGuiTexture>();
		GUITexture leftArrow = Button("LeftArrow", 0.25f, 0.3f, true, hud);
		leftArrow.gameObject.AddComponent<ButtonInput>();
		GUITexture rightArrow = Button("RightArrow", 0.4f, 0.3f, true, hud);
		rightArrow.gameObject.AddComponent<ButtonInput>();
		VehicleControlsHUD controls = Make("VehicleControls", true, hud).AddComponent<VehicleControlsHUD>();
		controls.race = race;
		controls.brake = brake;
		controls.gearTextures = new[] { new Texture("forward"), new Texture("reverse") };
		controls.gear = Button("Gear_Head_1", 0.91f, 0.5f, true, hud);
		// Index 0, the forward texture, is the starting gear picture.
		controls.gear.texture = controls.gearTextures[0];
		controls.steering = steering.gameObject;
		controls.leftArrow = leftArrow;
		controls.rightArrow = rightArrow;

		GameController game = Make("GameController").AddComponent<GameController>();
		// Scene index 2, named Level1, gives level 1.
		game.level = index - 1;
		game.timeLimit = 60;
		game.parkingDelay = 3;
		game.HUD = hud;
		game.restartButton = Button("RestartButton", 0.3f, 0.2f, false);
		game.mainMenuButton = Button("MainMenuButton", 0.45f, 0.2f, false);
		game.nextLevelButton = Button("NextLevelButton", 0.6f, 0.2f, false);
		game.missionEndScreen = Button("MissionEndScreen", 0.23f, 0.1f, false);
		game.missionEndText = Label("MissionEndText", "Complete", 0.4f, 0.85f, false);
		game.missionStars = Button("MissionStars", 0.37f, 0.6f, false);
		game.missionEndTime = Label("MissionEndTime", "", 0.4f, 0.5f, false);
		game.tapToStartScreen = Button("TapToStartScreen", 0, 0);
		game.tapToStartText = Label("TapToStartText", "Tap to start", 0.4f, 0.5f, true);
		game.timeElapsed = Label("TimeElapsed", "", 0, 0, false);
		game.damage_1 = Button("Damage1", 0.3f, 0.9f, false);
		game.damage_2 = Button("Damage2", 0.35f, 0.9f, false);
		game.damage_3 = Button("Damage3", 0.4f, 0.9f, false);
		game.restartOnScreenButton = Button("RestartOnScreenButton", 0, 0, false);
		game.changeCamera = Button("ChangeCamera", 0, 0, false);
		// Four textures, named stars0 to stars3.
		game.stars = Enumerable.Range(0, 4).Select(stars => new Texture("stars" + stars)).ToArray();
		game.cameraTarget = Make("CameraTarget");
		game.pauseButton = Button("PauseButton", 0, 0);
		game.pauseText = Label("Paused", "Paused", 0.35f, 0.5f, true);
		game.levelNumber = Label("Level", "", 0, 0, true);
		game.loadingScreen = Button("LoadingScreen", 0, 0).gameObject;
		game.counterText = Label("CounterText", "", 0.48f, 0.5f, false);
		// Car1 to Car3 all start inactive, so FindGameObjectWithTag("Player") finds none of them
		// until one is activated, and then it finds the first active one in creation order.
		game.cars = Enumerable.Range(1, 3).Select(id => Make("Car" + id, false)).ToArray();
		foreach (GameObject car in game.cars)
		{
			car.tag = "Player";
			car.AddComponent<CarControllerV1_8>();
		}
		Make("SkidSound").AddComponent<AudioSource>();
		Make("EngineSound").AddComponent<AudioSource>();
		// This light is not handed to GameController; Show in Program prints the shadows of each
		// active directional light.
		DirectionalLight();
	}

	/// <summary>
	/// The new object joins Engine.objects at once, so the scene holds objects in creation order,
	/// which is the order in which Frame calls their behaviours. SetActive(true) on a fresh object,
	/// already active, calls nothing.
	/// </summary>
	static GameObject Make(string name, bool active = true, GameObject parent = null)
	{
		GameObject made = new GameObject(name);
		made.SetActive(active);
		if (parent != null)
		{
			// The parent is set after SetActive, so a child made active under an inactive parent
			// is active only in itself until the parent is shown.
			made.transform.parent = parent.transform;
		}
		return made;
	}

	static GUITexture Button(string name, float x, float y, bool active = true, GameObject parent = null)
	{
		// No pixelInset is set, so the rect from GetScreenRect has zero width and height. HitTest,
		// which needs x < x + width, is false for every point until a caller sets an inset, as
		// MainMenuGUI, Background and Steering get.
		GUITexture texture = Make(name, active, parent).AddComponent<GUITexture>();
		// The position is in screen fractions: 0.85 is 0.85 * 1920 = 1632 pixels across. For a
		// child of HUD it is added to HUD's position, which is the origin.
		texture.transform.localPosition = new Vector3(x, y, 0);
		texture.texture = new Texture(name);
		return texture;
	}

	static GUIText Label(string name, string text, float x, float y, bool active)
	{
		// Labels are always root objects, since no parent is passed.
		GUIText label = Make(name, active).AddComponent<GUIText>();
		label.transform.localPosition = new Vector3(x, y, 0);
		label.text = text;
		return label;
	}

	static Light DirectionalLight()
	{
		Light light = Make("Directional Light").AddComponent<Light>();
		// Light defaults to Point in these classes, so the type is set here for Show to list the
		// light's shadows.
		light.type = LightType.Directional;
		return light;
	}
}
