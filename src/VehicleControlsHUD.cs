/*
 * Reads touch-button states from the on-screen HUD each frame and writes them into the player's
 * car controller. The race paddle sets motor input, the brake paddle sets the handbrake, and a
 * gear button toggles between forward and reverse, which also switches the shared camera state and
 * the gear texture. Start finds any unassigned HUD pieces by name, sizes them relative to the
 * screen, and applies the handling mode saved in PlayerPrefs. The three mode methods show the
 * matching steering controls, move the brake and gear buttons, and save the choice, so Update's
 * steering branch follows whichever method ran last.
 */
using UnityEngine;

public class VehicleControlsHUD : MonoBehaviour
{

	/// <summary>
	/// Shared singleton whose currentCameraState is set to 3 on reverse and 0 on forward.
	/// </summary>
	private Communicator stats;
	public GameObject player;
	public GameObject miniGun; //The minigun GameObject
	
	public GUITexture race;
	public GUITexture brake;
	public GUITexture gear;
	public Texture[] gearTextures;
	public GameObject steering;
	public GUITexture leftArrow;
	public GUITexture rightArrow;
	public int handlingMode;
	/// <summary>
	/// 1 means forward and -1 means reverse; it multiplies the motor input and flips when the gear
	/// button is released.
	/// </summary>
	public int direction = 1;

	void Start ()
	{

		stats=Communicator.GetInstance();
		player = GameObject.FindGameObjectWithTag ("Player");
		if(steering == null)
		{
			steering = GameObject.Find("Steering");
		}
		if (brake == null)
		{
			brake=GameObject.Find("BrakePaddle").GetComponent<GUITexture>();
		}
		// Sizes scale with the screen, so on a 1920x1080 screen the brake inset is 256 by 216
		// pixels.
		brake.pixelInset = new Rect(0,0,Screen.width / 7.5f,Screen.height / 5f);
		
		if (gear==null)
		{
			gear=GameObject.Find("Gear_Head_1").GetComponent<GUITexture>();
		}
		gear.pixelInset = new Rect(0,0,Screen.width / 13.15f,Screen.height / 5f);
		
		if (race==null)
		{
			race=GameObject.Find("RacePaddle").GetComponent<GUITexture>();
		}
		race.pixelInset = new Rect(0,0,Screen.width / 7.5f,Screen.height / 3.47f);
		// Both arrows are sized square from the screen width, giving 256 by 256 on a 1920-wide
		// screen.
		if(leftArrow != null)
		{
			leftArrow.pixelInset = new Rect(0,0,Screen.width / 7.5f,Screen.width / 7.5f);
			rightArrow.pixelInset = new Rect(0,0,Screen.width / 7.5f,Screen.width / 7.5f);
		}
		
		// A stored value other than 0, 1 or 2 calls no mode method, and Update then writes no
		// steer input.
		handlingMode = PlayerPrefs.GetInt("HandelingMode",0);
		if(handlingMode == 0)
		{
			SteeringHaldelingMode();
		}
		else if(handlingMode == 1)
		{
			ArrowsHandelingMode();
		}
		else if(handlingMode == 2)
		{
			AccelerometerHandelingMode();
		}
		
	}

	void Update ()
	{
		if(player == null)
		{
			player = GameObject.FindGameObjectWithTag ("Player");
		}
		// With two or more touches, only the second touch starts a gear change; the branch below
		// handles a single touch.
		if (Input.touchCount > 1)
		{
			if(gear.HitTest (Input.GetTouch(1).position) && player != null)
				{
					if(Input.GetTouch(1).phase == TouchPhase.Ended)
					{
			
						if(direction == 1)
						{
					//When the car goes into reverse, the camera turns to look back too
							gear.texture = gearTextures [1];
							stats.currentCameraState = 3;
							player.GetComponent<CarControllerV1_8> ().reversing = true;
						}else
						{	
							if(gear.HitTest (Input.GetTouch(0).position) && Input.GetTouch(0).phase == TouchPhase.Ended)
							{
								if(direction == 1)
								{
								gear.texture = gearTextures [1];
								stats.currentCameraState = 3;
								player.GetComponent<CarControllerV1_8> ().reversing = true;
								}else
								{	
								gear.texture = gearTextures [0];
								stats.currentCameraState = 0;
								player.GetComponent<CarControllerV1_8> ().reversing = false;
								}
								direction = direction * -1;
							}
							else
							{
								gear.texture = gearTextures [0];
								stats.currentCameraState = 0;
								player.GetComponent<CarControllerV1_8> ().reversing = false;
							}
						}
						direction = direction * -1;
					}
				}
		}else if(Input.touchCount > 0)
		{
			if(gear.HitTest (Input.GetTouch(0).position) && player != null)
			{
				// Acting only on TouchPhase.Ended makes one tap toggle once, not on every frame
				// the finger stays down.
				if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					if(direction == 1)
					{
						gear.texture = gearTextures [1];
						stats.currentCameraState = 3;
						player.GetComponent<CarControllerV1_8> ().reversing = true;
					}else
					{
						gear.texture = gearTextures [0];
						stats.currentCameraState = 0;
						player.GetComponent<CarControllerV1_8> ().reversing = false;
					}
				direction = direction * -1;
				}
			}
		}
		
		// A held race paddle gives full motor input in the current direction, for example -1 in
		// reverse; releasing it sets 0.
		if(race.GetComponent<ButtonInput>().isActive && player != null)
		{
			player.GetComponent<CarControllerV1_8> ().motorInput = 1f * direction;
		}
		else if(!race.GetComponent<ButtonInput>().isActive && player != null)
		{
			player.GetComponent<CarControllerV1_8> ().motorInput = 0f;
		}
		if(brake.GetComponent<ButtonInput>().isActive && player != null)
		{
			player.GetComponent<CarControllerV1_8> ().andHandBrake = true;
		}
		else if(!brake.GetComponent<ButtonInput>().isActive && player != null)
		{
			player.GetComponent<CarControllerV1_8> ().andHandBrake = false;
		}
		if(handlingMode == 0 && player != null)
		{
			// The wheel angle is scaled by 0.0028, so an angle of 180 gives a steer input of
			// 0.504.
			player.GetComponent<CarControllerV1_8> ().steerInput = steering.GetComponent<rotatingGuiTexture>().angle *0.0028f;
		}else if(handlingMode == 1 && player != null)
		{
			if(leftArrow != null)
			{
				if(leftArrow.GetComponent<ButtonInput>().isActive)
				{
					// Each frame moves the steer input 10% of the way to its target, so from 0
					// toward -1 it reads -0.1, then -0.19. Left wins if both arrows are held, and
					// with neither held the input eases back to 0.
					player.GetComponent<CarControllerV1_8> ().steerInput = Mathf.Lerp(player.GetComponent<CarControllerV1_8> ().steerInput,-1,0.1f);
				}else if(rightArrow.GetComponent<ButtonInput>().isActive)
				{
					player.GetComponent<CarControllerV1_8> ().steerInput = Mathf.Lerp(player.GetComponent<CarControllerV1_8> ().steerInput,1,0.1f);
				}else if(!leftArrow.GetComponent<ButtonInput>().isActive && !rightArrow.GetComponent<ButtonInput>().isActive)
				{
					player.GetComponent<CarControllerV1_8> ().steerInput = Mathf.Lerp(player.GetComponent<CarControllerV1_8> ().steerInput,0,0.1f);
				}
			}
			
		}else if(handlingMode == 2 && player != null)
		{
			// Tilt x is scaled by 1.6, so a tilt of 0.5 targets 0.8, which is reached gradually by
			// the same 10% easing.
			player.GetComponent<CarControllerV1_8> ().steerInput = Mathf.Lerp(player.GetComponent<CarControllerV1_8> ().steerInput,Input.acceleration.x *1.6f,0.1f);
		}
		
	}
	
	public void SteeringHaldelingMode()
	{
		steering.gameObject.SetActive(true);
		if(leftArrow != null)
		{
			leftArrow.gameObject.SetActive(false);
			rightArrow.gameObject.SetActive(false);
		}
		
		brake.transform.localPosition = new Vector3(0.69f,0.03f,0);
		gear.transform.localPosition = new Vector3(0.91f,0.50f,0);
		
		// Saving under the key Start reads lets the next run restore this mode.
		PlayerPrefs.SetInt("HandelingMode",0);
		handlingMode = 0;
	}
	public void ArrowsHandelingMode()
	{
		steering.gameObject.SetActive(false);
		if(leftArrow != null)
		{
			leftArrow.gameObject.SetActive(true);
			rightArrow.gameObject.SetActive(true);
		}
		
		brake.transform.localPosition = new Vector3(0.69f,0.03f,0);
		gear.transform.localPosition = new Vector3(0.9f,0.65f,0);
		
		PlayerPrefs.SetInt("HandelingMode",1);
		handlingMode = 1;
	}
	
	public void AccelerometerHandelingMode()
	{
		steering.gameObject.SetActive(false);
		
		if(leftArrow != null)
		{
			leftArrow.gameObject.SetActive(false);
			rightArrow.gameObject.SetActive(false);
		}
		
		brake.transform.localPosition = new Vector3(0.69f,0.03f,0);
		gear.transform.localPosition = new Vector3(0.86f,0.38f,0);
		
		PlayerPrefs.SetInt("HandelingMode",2);
		handlingMode = 2;
	}
}
