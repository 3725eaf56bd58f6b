/*
 * Plays a level from the menu and checks its rules through Communicator, PlayerPrefs and the scene
 * objects. It covers the frozen start behind the shutter, the pedal, wheel, arrow and tilt inputs,
 * parking, crashes, the clock, and the end buttons. Scene numbers show that level n runs as scene
 * n + 1 and scene 1 is the menu. Game.Play and Game.Park drive the steps, and
 * Communicator.DestroyInstance forces the next GetInstance to reload from the save file.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void LevelWaitsBehindTheShutterUntilATapOrQ()
	{
		Game.Reset();
		PlayerPrefs.SetInt("TotalStars", 12);
		Program.Start();
		// With 12 total stars, the left arrow wraps from the first car to Car3. The two waits
		// cover the shutter going down and the level loading.
		Game.Run("click SetLevelId 1", "click LefttArrowPressedOnCarSelectWindow", "click MoveShutterDownOnButton", "wait 2.6", "wait 2.6");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Car3", Game.Get<CarControllerV1_8>().gameObject.name);
		Assert.False(Game.Shown("HUD") || Game.Shown("PauseButton"));
		// The level stays at timeScale 0 with its HUD hidden until a q key or tap starts it, one
		// frame later.
		Game.Run("key q", "wait 0.02");
		Assert.True(Game.Shown("HUD") && Game.Shown("TimeElapsed") && Game.Shown("PauseButton") && Game.Shown("RestartOnScreenButton") && Game.Shown("ChangeCamera"));
		Assert.Equal("Level : 1", Game.Text("Level"));
		Assert.Equal(256, GameObject.Find("BrakePaddle").guiTexture.pixelInset.width);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PedalsSetTheInputsAndTheGearFlipsReverse()
	{
		Game.Start();
		Game.Play(1);
		CarControllerV1_8 car = Game.Get<CarControllerV1_8>();
		Game.Run("drag 1760 187 1760 187 0.1");
		Assert.Equal(1, car.motorInput);
		// Holding the brake sets the handbrake and also drops the motor input back to 0.
		Game.Run("drag 1453 140 1453 140 0.1");
		Assert.True(car.andHandBrake);
		Assert.Equal(0, car.motorInput);
		// The gear tap toggles reverse. It clears the handbrake, switches the camera to state 3
		// and swaps the gear texture, and while reversing the race pedal gives -1.
		Game.Run("tap 1820 648");
		Assert.False(car.andHandBrake);
		Assert.True(car.reversing);
		Assert.Equal(3, Communicator.GetInstance().currentCameraState);
		Assert.Equal("reverse", GameObject.Find("Gear_Head_1").guiTexture.texture.name);
		Game.Run("drag 1760 187 1760 187 0.1");
		Assert.Equal(-1, car.motorInput);
		Game.Run("tap 1820 648");
		Assert.False(car.reversing);
		Assert.Equal(0, Communicator.GetInstance().currentCameraState);
		Assert.Equal("forward", GameObject.Find("Gear_Head_1").guiTexture.texture.name);
	}

	[Fact]
	public void ButtonsReadTheFirstTwoTouchesTillTheyEnd()
	{
		Game.Start();
		Game.Play(1);
		ButtonInput race = GameObject.Find("RacePaddle").GetComponent<ButtonInput>();
		ButtonInput brake = GameObject.Find("BrakePaddle").GetComponent<ButtonInput>();
		// Each tuple is one finger for a single frame. An Ended phase releases the race pedal on
		// the next frame.
		Touches((960, 700, TouchPhase.Stationary), (1760, 187, TouchPhase.Began));
		Assert.True(race.isActive);
		Touches((1453, 140, TouchPhase.Stationary), (1760, 187, TouchPhase.Ended));
		Assert.True(brake.isActive);
		Assert.False(race.isActive);
		// The race pedal is only the third touch here, and only the first two touches are read, so
		// both pedals stay inactive.
		Touches((960, 700, TouchPhase.Stationary), (960, 700, TouchPhase.Stationary), (1760, 187, TouchPhase.Stationary));
		Assert.False(race.isActive || brake.isActive);
	}

	[Fact]
	public void WheelTurnsWithTheFingerAndReturnsWhenLifted()
	{
		Game.Start();
		Game.Play(1);
		rotatingGuiTexture wheel = GameObject.Find("Steering").GetComponent<rotatingGuiTexture>();
		// Dragging from (390, 204) to (246, 60) turns the wheel 90 degrees. That becomes a steer
		// input of 90 × 0.0028 = 0.252.
		Game.Run("drag 390 204 246 60 0.2");
		Assert.Equal(90, wheel.angle, 1);
		Assert.Equal(90 * 0.0028f, Game.Get<CarControllerV1_8>().steerInput, 3);
		// A tap elsewhere is a new touch, which lifts the wheel finger and snaps both the angle
		// and the steer input back to 0.
		Game.Run("tap 960 700");
		Assert.Equal(0, wheel.angle);
		Assert.Equal(0, Game.Get<CarControllerV1_8>().steerInput);
	}

	[Fact]
	public void ArrowsAndTiltEaseTheSteeringAndTheModeIsKept()
	{
		Game.Start();
		Game.Play(1);
		CarControllerV1_8 car = Game.Get<CarControllerV1_8>();
		Game.Run("click ArrowsHandelingMode");
		Assert.False(Game.Shown("Steering"));
		Assert.True(Game.Shown("LeftArrow") && Game.Shown("RightArrow"));
		// One 0.02 s hold on the left arrow gives a steer input of -0.19.
		Game.Run("drag 608 452 608 452 0.02");
		Assert.Equal(-0.19f, car.steerInput, 3);
		Game.Run("tap 960 700");
		// After release the input eases toward zero rather than snapping: -0.19 × 0.729 ≈ -0.1385
		// here.
		Assert.Equal(-0.19f * 0.729f, car.steerInput, 3);
		// In tilt mode, a tilt of 0.5 held for 2 s brings the steer input to 0.8, and both the
		// arrows and the wheel stay hidden.
		Game.Run("tilt 0.5", "click AccelerometerHandelingMode", "wait 2");
		Assert.Equal(0.8f, car.steerInput, 2);
		Assert.False(Game.Shown("LeftArrow") || Game.Shown("Steering"));
		// The restart and tap-to-start sequence reloads the level. Handling mode 2 survives that
		// reload, and choosing the wheel stores 0 under HandelingMode.
		Game.Run("tap 1830 885", "wait 2.6", "wait 2.6", "tap 960 700", "wait 0.02");
		Assert.Equal(2, Game.Get<VehicleControlsHUD>().handlingMode);
		Assert.False(Game.Shown("LeftArrow") || Game.Shown("Steering"));
		Game.Run("click SteeringHaldelingMode");
		Assert.Equal(0, PlayerPrefs.GetInt("HandelingMode"));
		Assert.True(Game.Shown("Steering"));
	}

	[Fact]
	public void ParkingWithBothTriggersCompletesTheLevel()
	{
		Game.Start();
		Game.Play(1);
		// Holding both triggers for only 1 s does not finish the level, so the restart still lands
		// on TapToStartScreen.
		Game.Run("stats isFrontTriggered true", "stats isRearTriggered true", "wait 1", "tap 1830 885", "wait 2.6");
		Assert.True(Game.Shown("TapToStartScreen"));
		// Only the front trigger is held, so the counter never appears.
		Game.Run("wait 2.6", "tap 960 700", "stats isFrontTriggered true", "wait 1");
		Assert.False(Game.Shown("CounterText"));
		Game.Run("stats isRearTriggered true", "stats numberOfStars 2", "wait 0.5");
		// With both triggers held for 0.5 s, the counter shows the stars that were reported.
		Assert.Equal("2", Game.Text("CounterText"));
		// Clears earlier output so that the ad line below can only come from the level end.
		Game.Said();
		Game.Run("wait 2.6");
		Assert.Equal("Complete", Game.Text("MissionEndText"));
		Assert.Equal("stars2", GameObject.Find("MissionStars").guiTexture.texture.name);
		// Level 1 completed with 2 stars stores 2 as its best and as the total, and writes 3 into
		// levelCompleted.
		Assert.Equal(2, PlayerPrefs.GetInt("StarsLevel1"));
		Assert.Equal(2, PlayerPrefs.GetInt("TotalStars"));
		Assert.Equal(3, PlayerPrefs.GetInt("levelCompleted"));
		Assert.Contains("Show Ads Level Complete", Game.Said());
		Assert.True(Game.Shown("NextLevelButton"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void BestStarsRiseByTheImprovementOnlyAndLevelsStayUnlocked()
	{
		Game.Reset();
		PlayerPrefs.SetInt("StarsLevel1", 1);
		PlayerPrefs.SetInt("TotalStars", 5);
		PlayerPrefs.SetInt("levelCompleted", 7);
		Program.Start();
		Game.Play(1);
		// The best for level 1 goes from 1 to 3, so the total rises by the improvement of 2, from
		// 5 to 7. levelCompleted is not lowered from 7.
		Game.Park(3);
		Assert.Equal(3, PlayerPrefs.GetInt("StarsLevel1"));
		Assert.Equal(7, PlayerPrefs.GetInt("TotalStars"));
		Assert.Equal(7, PlayerPrefs.GetInt("levelCompleted"));
		Game.Run("tap 640 280", "wait 2.6", "wait 2.6", "tap 960 700");
		// Replaying with 2 stars, below the best of 3, changes nothing.
		Game.Park(2);
		Assert.Equal(3, PlayerPrefs.GetInt("StarsLevel1"));
		Assert.Equal(7, PlayerPrefs.GetInt("TotalStars"));
	}

	[Fact]
	public void CrashesShowDamageAndACrashFailsTheLevel()
	{
		Game.Start();
		Game.Play(1);
		// Each crashCount value shows its own damage overlay on the next frame.
		Game.Run("stats crashCount 1", "wait 0.02");
		Assert.True(Game.Shown("Damage1"));
		Assert.False(Game.Shown("Damage2"));
		Game.Run("stats crashCount 2", "wait 0.02");
		Assert.True(Game.Shown("Damage2"));
		Game.Said();
		// A crash ends the level as Crashed with zero stars, saves no stars and shows the
		// game-over ad.
		Game.Run("stats isCrashed true", "wait 0.02");
		Assert.Equal("Crashed", Game.Text("MissionEndText"));
		Assert.Equal("stars0", GameObject.Find("MissionStars").guiTexture.texture.name);
		Assert.Equal(0, PlayerPrefs.GetInt("StarsLevel1"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalStars"));
		Assert.Contains("Show Ads Game Over", Game.Said());
		Assert.False(Game.Shown("NextLevelButton"));
		// Reloading the instance from the save file proves that the fail count was written.
		Communicator.GetInstance().DestroyInstance();
		Assert.Equal(1, Communicator.GetInstance().saveGame.failCount);
		// With Next hidden, this tap reloads scene 2, the level that was just failed.
		Game.Run("tap 1216 280", "wait 2.6");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void ClockKeepsWholeSecondsAndRunningOutFailsTheLevel()
	{
		Game.Start();
		Game.Play(1);
		// 58.5 s used before a restart does not carry over, because the reloaded level shows 59
		// whole seconds left after 0.4 s.
		Game.Run("wait 58.5", "tap 1830 885", "wait 2.6");
		Assert.True(Game.Shown("TapToStartScreen"));
		Game.Run("wait 2.6", "tap 960 700", "wait 0.4");
		Assert.Equal("Time Left : 0 : 59", Game.Text("TimeElapsed"));
		// After 0.4 + 59.5 = 59.9 s the level is still running. At 60.0 s it ends as Too Slow,
		// with no stars and one saved fail.
		Game.Run("wait 59.5");
		Assert.False(Game.Shown("MissionEndText"));
		Game.Run("wait 0.1");
		Assert.Equal("Too Slow", Game.Text("MissionEndText"));
		Assert.Equal("stars0", GameObject.Find("MissionStars").guiTexture.texture.name);
		Assert.Equal(0, PlayerPrefs.GetInt("TotalStars"));
		Assert.Equal(1, Communicator.GetInstance().saveGame.failCount);
		Assert.False(Game.Shown("NextLevelButton"));
	}

	[Fact]
	public void EndButtonsGoNextRestartOrToTheMenuWithAFreshState()
	{
		Game.Start();
		Game.Play(1);
		Game.Park(3);
		// Next goes from scene 2 to scene 3 with a fresh Communicator, so no trigger is carried
		// over.
		Game.Run("tap 1216 280", "wait 2.6");
		Assert.Equal(3, Application.loadedLevel);
		Assert.False(Communicator.GetInstance().isFrontTriggered);
		Game.Run("wait 2.6", "tap 960 700");
		Game.Park(3);
		// Restart keeps scene 3, sets gameState back to 0 and clears the triggers. The last button
		// returns to the menu scene.
		Game.Run("tap 640 280", "wait 2.6");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(0, Communicator.GetInstance().gameState);
		Assert.False(Communicator.GetInstance().isRearTriggered);
		Game.Run("wait 2.6", "tap 960 700");
		Game.Park(3);
		Game.Run("tap 928 280", "wait 2.6");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void NextFromTheLastLevelGoesToTheMenu()
	{
		Game.Reset();
		// A levelCompleted of 40 unlocks level 39, which runs as scene 40. Next from that level
		// goes to the menu, scene 1.
		PlayerPrefs.SetInt("levelCompleted", 40);
		Program.Start();
		Game.Play(39);
		Assert.Equal(40, Application.loadedLevel);
		Game.Park(3);
		Game.Run("tap 1216 280", "wait 2.6");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void PauseHoldsTimeTillATouchAndTheCameraCyclesItsViews()
	{
		Game.Start();
		Game.Play(1);
		// Pausing sets timeScale to 0, and any touch resumes it.
		Game.Run("tap 909 64");
		Assert.True(Game.Shown("Paused"));
		Assert.Equal(0, Time.timeScale);
		Game.Run("tap 960 700");
		Assert.False(Game.Shown("Paused"));
		Assert.Equal(1, Time.timeScale);
		// The camera cycles through states 1, 2 and 0. State 1 turns CameraTarget to 90 degrees.
		Game.Run("tap 1600 885");
		Assert.Equal(1, Communicator.GetInstance().currentCameraState);
		Assert.Equal(90, GameObject.Find("CameraTarget").transform.localEulerAngles.y);
		Game.Run("key e");
		Assert.Equal(2, Communicator.GetInstance().currentCameraState);
		Game.Run("key e");
		Assert.Equal(0, Communicator.GetInstance().currentCameraState);
		// After the gear tap and one more key e, the target is back at 0 degrees.
		Game.Run("tap 1820 648", "key e");
		Assert.Equal(0, GameObject.Find("CameraTarget").transform.localEulerAngles.y);
		Communicator playing = Communicator.GetInstance();
		Game.Run("tap 1830 885", "wait 2.6");
		Assert.True(Game.Shown("TapToStartScreen"));
		// The restart replaces the Communicator instance, so references kept from the old run must
		// not be reused.
		Assert.NotSame(playing, Communicator.GetInstance());
	}

	[Fact]
	public void GameEndMenuShowsCompleteOrFailed()
	{
		Game.Start();
		Game.Play(1);
		Game.Run("click ShowGameEndMenu false");
		Assert.Equal("Failed", Game.Text("MissionEndText"));
		Assert.True(Game.Shown("MissionEndScreen") && Game.Shown("RestartButton") && Game.Shown("MainMenuButton"));
		Game.Run("click ShowGameEndMenu true");
		Assert.Equal("Complete", Game.Text("MissionEndText"));
		Assert.True(Game.Shown("NextLevelButton"));
	}

	[Fact]
	public void SaveDataRoundTripsAndDestroyInstanceGivesAFreshState()
	{
		Game.Reset();
		Communicator stats = Communicator.GetInstance();
		Assert.Equal(0, stats.saveGame.failCount);
		stats.saveGame.failCount = 2;
		stats.saveGame.numberOfStars[5] = 3;
		stats.isCrashed = true;
		stats.SaveDataToFile();
		stats.DestroyInstance();
		Communicator next = Communicator.GetInstance();
		Assert.NotSame(stats, next);
		Assert.Equal(2, next.saveGame.failCount);
		Assert.Equal(3, next.saveGame.numberOfStars[5]);
		Assert.False(next.isCrashed);
		Assert.Equal(3, next.numberOfStars);
	}

	/// <summary>
	/// Finger ids follow the tuple order. The touches are added and one frame is run, so each call
	/// is one frame of input.
	/// </summary>
	static void Touches(params (float x, float y, TouchPhase phase)[] fingers)
	{
		for (int i = 0; i < fingers.Length; i++)
		{
			Engine.touches.Add(new Touch { fingerId = i, position = new Vector2(fingers[i].x, fingers[i].y), phase = fingers[i].phase });
		}
		Engine.Frame();
	}
}
