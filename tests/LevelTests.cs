using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	public LevelTests() : base("CampScene") { }

	/// <summary>
	/// Looked up anew on each use, so it reads the menu of the scene loaded last.
	/// </summary>
	static CameraViewOptionMenu Angles { get { return Get<CameraViewOptionMenu>("HUD"); } }

	/// <summary>
	/// The axis stays at -1 until a test changes it; from a standstill this puts the truck in
	/// reverse.
	/// </summary>
	static void Reverse()
	{
		Input.axes["Vertical"] = -1;
		Frames(1);
	}

	/// <summary>
	/// Each row gives a level with the lorry's expected yaw and world position; the x angle of 270
	/// is the same in all three.
	/// </summary>
	[Theory]
	[InlineData(3, 90f, -56.54567f, 2.202208f, -105.2126f)]
	[InlineData(7, 180f, 12.35896f, 2.202208f, -48.00851f)]
	[InlineData(40, 177.9398f, -16.15618f, 2.245691f, -460.2073f)]
	public void LorryIsPlacedForItsLevel(int level, float turn, float x, float y, float z)
	{
		// Set before the reload so the scene picks lorry 2 when it starts.
		SmoothFollow.truckSwitch = 2;
		UserPrefs.currentLevel = level;
		Load("CampScene");
		Transform lorry = Find("Truck").transform;
		AssertNear(new Vector3(270, turn, 0), lorry.localEulerAngles);
		AssertNear(new Vector3(x, y, z), lorry.position);
		// The tagged empty-lorry object keeps a yaw of 270 whatever the level.
		Assert.Equal(new Vector3(0, 270, 0), GameObject.FindGameObjectWithTag("EmptyTruckLorry").transform.localEulerAngles);
	}

	[Fact]
	public void TruckIsHeldAtTheStartUntilTheThrottleDrivesTheRearWheels()
	{
		TruckDriveController drive = Get<TruckDriveController>("Truck");
		// Before any input the rear wheels get no drive and one is braked at 100, which holds the
		// truck.
		Assert.Equal(new[] { 0f, 100f }, new[] { drive.rearWheel1.motorTorque, drive.rearWheel2.brakeTorque });
		Input.axes["Vertical"] = 1;
		Frames(1);
		Assert.False(Steer.brake);
		// Full throttle gives each rear wheel 40 and lifts the brake.
		Assert.Equal(new[] { 40f, 40f, 0f }, new[] { drive.rearWheel1.motorTorque, drive.rearWheel2.motorTorque, drive.rearWheel1.brakeTorque });
	}

	[Fact]
	public void BackFromAStandstillReversesAndThePedalAgainstTheTravelBrakes()
	{
		TruckDriveController drive = Get<TruckDriveController>("Truck");
		Reverse();
		Assert.True(Steer.reverse);
		// Full reverse pedal gives -40, the forward torque with its sign turned.
		Assert.Equal(-40, drive.rearWheel1.motorTorque);
		// Moving backward at 3 a second, pressing forward works against the travel: the truck
		// stays in reverse and the wheel brakes at 100 with no drive.
		drive.rigidbody.velocity = new Vector3(0, 0, -3);
		Input.axes["Vertical"] = 1;
		Frames(1);
		Assert.True(Steer.reverse);
		Assert.Equal(new[] { 0f, 100f }, new[] { drive.rearWheel1.motorTorque, drive.rearWheel1.brakeTorque });
	}

	[Fact]
	public void SteeringTurnsTheFrontWheelsUpToTheLimitAndEasesBack()
	{
		TruckDriveController drive = Get<TruckDriveController>("Truck");
		Input.axes["Horizontal"] = -1;
		Frames(10);
		// Full left lock reaches -4 after 10 frames, 0.4 degrees a frame here.
		Assert.Equal(-4, drive.frontWheel1.steerAngle, 3);
		Assert.Equal(drive.frontWheel1.steerAngle, drive.frontWheel2.steerAngle);
		// The wheel model shows the angle as a yaw wrapped into 0 to 360, so -4 reads 356.
		Assert.Equal(356, drive.wheelFR.localEulerAngles.y, 3);
		Frames(60);
		// 70 frames at 0.4 would give -28, so -20 is the limit.
		Assert.Equal(-20, drive.frontWheel2.steerAngle);
		Input.axes["Horizontal"] = 0;
		Frames(1);
		// Letting go eases back at the same 0.4 a frame: -20 becomes -19.6.
		Assert.Equal(-19.6f, drive.frontWheel1.steerAngle, 3);
		Frames(60);
		// 60 more frames would carry -19.6 past zero, so the return stops at 0.
		Assert.Equal(0, drive.frontWheel2.steerAngle);
		Assert.Equal(0, drive.wheelFL.localEulerAngles.y, 3);
	}

	[Fact]
	public void PartialDeflectionGivesPartialThrottleAndSteering()
	{
		TruckDriveController drive = Get<TruckDriveController>("Truck");
		Input.axes["Vertical"] = 0.5f;
		Input.axes["Horizontal"] = 0.5f;
		Frames(10);
		// Half pedal gives half of the 40 that full throttle gives; half lock gives half of the 4
		// degrees that full lock reaches in 10 frames.
		Assert.Equal(new[] { 20f, 0f }, new[] { drive.rearWheel1.motorTorque, drive.rearWheel1.brakeTorque });
		Assert.Equal(2, drive.frontWheel1.steerAngle, 3);
	}

	[Fact]
	public void BeeperSoundsWhileReversing()
	{
		AudioSource beeper = Get<AudioSource>("ReverseSoundManager");
		Reverse();
		Assert.True(beeper.isPlaying);
		Assert.Equal(1, Count("[sound] ReverseSoundManager plays beeper"));
		Input.axes["Vertical"] = 1;
		// Going forward again stops the beeper.
		Frames(1);
		Assert.False(beeper.isPlaying);
	}

	[Fact]
	public void BeeperIsMutedWithSoundOffOrGameOverAndStoppedWhenPaused()
	{
		AudioSource beeper = Get<AudioSource>("ReverseSoundManager");
		UserPrefs.isSound = false;
		// With sound off the beeper stays silent and is muted while reversing.
		Reverse();
		Assert.False(beeper.isPlaying);
		Assert.True(beeper.mute);
		UserPrefs.isSound = true;
		// Turning sound back on takes effect on the next frame.
		Frames(1);
		Assert.True(beeper.isPlaying);
		Assert.False(beeper.mute);
		// Game over mutes the beeper even with sound on.
		PlayPref.gameState = GameStatus.gameOver;
		Frames(1);
		Assert.True(beeper.mute);
		PlayPref.gameState = GameStatus.normal;
		// Pausing the reverse sound stops the beeper and leaves it unmuted.
		ReverseSoundManager.isSoundPaused = true;
		Frames(1);
		Assert.False(beeper.mute);
		Assert.False(beeper.isPlaying);
	}

	[Fact]
	public void AngleButtonTurnsTheFocusPointAndTheFollowCameraTakesUpTheView()
	{
		// Index 0 clicks the first drawn angle button.
		Press("CameraViewOptionMenu cameraAngleBtn", 0);
		Assert.Equal(1, Angles.positionCheck);
		Assert.Equal(new Vector3(317, 42, 0), Find("CameraFocusPoint").transform.localEulerAngles);
		// Height and distance go into x and y only to reuse the three-decimal check of AssertNear.
		AssertNear(new Vector3(6.78f, 15.82f, 0), new Vector3(SmoothFollow.height, SmoothFollow.distance, 0));
		// 300 frames let the follow camera settle.
		Frames(300);
		// The first drawn entry now shows the angle button in its pressed style.
		Assert.Equal("CameraViewOptionMenu cameraAngleBtnPressed", GUILayout.drawn[0]);
		Transform focus = Find("CameraFocusPoint").transform, camera = Find("Main Camera").transform;
		// The settled camera sits the distance behind the focus point along its forward and the
		// height above it, and looks at the focus point.
		AssertNear(focus.position - focus.forward * 15.82f + Vector3.up * 6.78f, camera.position);
		AssertNear(Quaternion.LookRotation(focus.position - camera.position).eulerAngles, camera.rotation.eulerAngles);
	}

	/// <summary>
	/// The button is an index among the drawn angle buttons; the rows show button 1 turning the
	/// view differently for lorries 1 and 2, and button 4 bringing the camera in to a distance of
	/// 1.
	/// </summary>
	[Theory]
	[InlineData(1, 1, 0, 90, 6.78f, 15.82f)]
	[InlineData(2, 1, 0, 0, 6.78f, 15.82f)]
	[InlineData(1, 4, 0, 0, 10.69f, 1)]
	[InlineData(2, 8, 90, 240, 6.78f, 15.82f)]
	public void EachAngleHasItsPresetAndTheLorrysDiffer(int truck, int button, float x, float y, float height, float distance)
	{
		SmoothFollow.truckSwitch = truck;
		Load("CampScene");
		Press("CameraViewOptionMenu cameraAngleBtn", button);
		Assert.Equal(new Vector3(x, y, 0), Find("CameraFocusPoint").transform.localEulerAngles);
		AssertNear(new Vector3(height, distance, 0), new Vector3(SmoothFollow.height, SmoothFollow.distance, 0));
	}

	[Fact]
	public void FrontCameraButtonShowsTheCabViewAndAnAngleGoesBack()
	{
		Press("CameraViewOptionMenu cameraAngleBtn", 2);
		Press("CameraViewOptionMenu frontCameraButtonStyle");
		Assert.Equal("frontCameraPressed", Angles.frontCameraButtonStyle.normal.background.name);
		Assert.Equal(0, Angles.positionCheck);
		Assert.True(UserPrefs.isFrontCamera);
		Assert.True(Get<Camera>("FrontCamera").enabled);
		Assert.False(Get<Camera>("Main Camera").enabled);

		// Any angle button leaves the cab view and enables the follow camera again.
		Press("CameraViewOptionMenu cameraAngleBtn", 3);
		Assert.False(UserPrefs.isFrontCamera);
		Assert.False(Get<Camera>("FrontCamera").enabled);
		Assert.True(Get<Camera>("Main Camera").enabled);
	}

	[Fact]
	public void SettingsToggleSoundAndAccelerometerAndClose()
	{
		// Setting the state opens the settings dialog for the next frame's drawing.
		PlayPref.gameState = GameStatus.settings;
		Press("SettingMenu soundStyle");
		Assert.False(UserPrefs.isSound);
		Assert.True(Get<AudioSource>("SoundManager").mute);
		Press("SettingMenu soundStyle");
		Assert.True(UserPrefs.isSound);
		Assert.False(Get<AudioSource>("SoundManager").mute);
		Press("SettingMenu accelerometerStyle");
		Assert.True(UserPrefs.isAccelerometer);
		// Accelerometer on hides both steering wheel models.
		Assert.False(Get<Renderer>("CabSteering").enabled);
		Assert.False(Get<Renderer>("Steering").enabled);
		Press("SettingMenu accelerometerStyle");
		Assert.False(UserPrefs.isAccelerometer);
		// Off shows the outside wheel again; the cab wheel stays hidden while the follow camera is
		// in use.
		Assert.True(Get<Renderer>("Steering").enabled);
		Assert.False(Get<Renderer>("CabSteering").enabled);
		Press("SettingMenu closeBtnStyle");
		Assert.Equal(GameStatus.normal, PlayPref.gameState);
	}

	[Fact]
	public void SettingsStartFromThePrefsAndTheCabWheelComesBackWithTheFrontCamera()
	{
		// Prefs are set before the reload so the scene starts from them.
		UserPrefs.isSound = false;
		UserPrefs.isAccelerometer = true;
		UserPrefs.isFrontCamera = true;
		SmoothFollow.truckSwitch = 3;
		Load("CampScene");
		// Both wheels are hidden by hand so that anything shown afterwards comes from the toggle
		// alone.
		Get<Renderer>("CabSteering").enabled = false;
		Get<Renderer>("Steering").enabled = false;
		Assert.True(Get<AudioSource>("SoundManager").mute);
		PlayPref.gameState = GameStatus.settings;
		Press("SettingMenu accelerometerStyle");
		// With the front camera on, turning the accelerometer off shows the cab wheel and not the
		// outside one.
		Assert.True(Get<Renderer>("CabSteering").enabled);
		Assert.False(Get<Renderer>("Steering").enabled);
		// The sound button is drawn in its off look because the dialog starts from isSound.
		Assert.Equal("SettingMenu soundStyle [off] in settingDialogBg", GUILayout.drawn[11]);
	}

	[Fact]
	public void RateUsSkipGoesOnAndForgetsTheCount()
	{
		UserPrefs.rateUsCount = 3;
		PlayPref.gameState = GameStatus.rateUs;
		// Skip clears a count of 3 to 0 and goes on to level complete.
		Press("RateUsDialog skipBtn");
		Assert.Equal(GameStatus.levelComplete, PlayPref.gameState);
		Assert.Equal(0, UserPrefs.rateUsCount);
	}

	[Theory, InlineData(false, "[open] market://details?id="), InlineData(true, "[open] https://www.amazon.com/gp/mas/dl/android/")]
	public void RateUsOpensTheStorePageAndRemembersIt(bool amazon, string page)
	{
		UserPrefs.isAmazon = amazon;
		PlayPref.gameState = GameStatus.rateUs;
		Press("RateUsDialog rateUsBtn");
		// The page opened depends on isAmazon.
		Assert.Contains(page, log.ToString());
		Assert.Equal(GameStatus.levelComplete, PlayPref.gameState);
		// Rereading the saved prefs shows that the rated flag was saved.
		Restart();
		Assert.True(UserPrefs.rateUsCheck);
	}

	[Theory, InlineData(GameStatus.timeOver, "TimeOverMenu mainManuStyl in timeOverStyle"), InlineData(GameStatus.quit, "TimeOverMenu yesBtn in endDialogBg")]
	public void TimeOverMainMenuAndQuitYesGoToTheMenu(GameStatus dialog, string button)
	{
		PlayPref.gameState = dialog;
		Time.timeScale = 0;
		Press(button);
		// Press only matches the start of an entry, so this checks that the button pressed was the
		// one drawn in the named dialog background.
		Assert.Contains(button, GUILayout.drawn);
		Assert.Equal("MenuScene", Application.loadedLevelName);
		// The time scale that was paused at 0 is 1 again on leaving.
		Assert.Equal(1, Time.timeScale);
	}

	/// <summary>
	/// Levels 12 and 13 fall in different scenes and 25 in a third, so the scene follows from the
	/// level.
	/// </summary>
	[Theory, InlineData(12, "CampScene"), InlineData(13, "CityScene"), InlineData(25, "AirportScene")]
	public void RestartLoadsTheLevelsScene(int level, string scene)
	{
		UserPrefs.currentLevel = level;
		PlayPref.gameState = GameStatus.gameOver;
		Press("TimeOverMenu restartStyle");
		Assert.Contains("TimeOverMenu restartStyle in crashedStyle", GUILayout.drawn);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(GameStatus.normal, PlayPref.gameState);
	}

	[Fact]
	public void SkipBelowTheNewestLevelMovesOnAndSavesIt()
	{
		UserPrefs.currentLevel = 12;
		UserPrefs.maxUnlockLevel = 20;
		PlayPref.gameState = GameStatus.timeOver;
		// Below the highest unlocked level a skip is free: level 13 loads and is saved.
		Press("TimeOverMenu skipBtnStyl");
		Assert.Equal("CityScene", Application.loadedLevelName);
		Restart();
		Assert.Equal(13, UserPrefs.currentLevel);
	}

	[Fact]
	public void SkipAtTheLastLevelWithAllUnlockedGoesToTheMenu()
	{
		UserPrefs.currentLevel = UserPrefs.maxUnlockLevel = 36;
		PlayPref.gameState = GameStatus.gameOver;
		// At level 36 with everything unlocked, a skip goes to the menu.
		Press("TimeOverMenu skipBtnStyl");
		Assert.Equal("MenuScene", Application.loadedLevelName);
	}

	[Theory, InlineData(false, "[store] Google Play is not here: the purchase of skip_level did not go through"), InlineData(true, "purchaseFailedEvent: skip_level")]
	public void SkipAtTheNewestLevelAsksForThePurchaseWhichIsNotPaid(bool amazon, string answer)
	{
		UserPrefs.isAmazon = amazon;
		UserPrefs.currentLevel = UserPrefs.maxUnlockLevel = 5;
		PlayPref.gameState = GameStatus.timeOver;
		Press("TimeOverMenu skipBtnStyl");
		// The purchase is not paid, the level is kept and the scene is not reloaded: the one load
		// logged is the test's own start.
		Assert.Equal(1, Count(answer));
		Assert.Equal(5, UserPrefs.currentLevel);
		Assert.Equal(1, Count("[load] CampScene"));
	}

	[Fact]
	public void PaidSkipLevelUnlocksAndLoadsTheNextLevel()
	{
		UserPrefs.currentLevel = UserPrefs.maxUnlockLevel = 24;
		// Calls the purchase callback directly, as if the store had paid for the skip product.
		Get<TimeOverMenu>("HUD").purchaseSuccessfulEvent(new AmazonReceipt { sku = UserPrefs.skipLevelPkg });
		Frames(1);
		Assert.Equal("AirportScene", Application.loadedLevelName);
		Restart();
		// Both the current and the highest unlocked level become 25 and are saved.
		Assert.Equal(new[] { 25, 25 }, new[] { UserPrefs.currentLevel, UserPrefs.maxUnlockLevel });
	}

	[Fact]
	public void PurchaseRulesPastTheLastLevelOtherProductsAndInAppCompletion()
	{
		TimeOverMenu menu = Get<TimeOverMenu>("HUD");
		// A receipt for another product leaves both levels at their first value of 1.
		menu.purchaseSuccessfulEvent(new AmazonReceipt { sku = "another" });
		Assert.Equal(new[] { 1, 1 }, new[] { UserPrefs.currentLevel, UserPrefs.maxUnlockLevel });
		UserPrefs.isInAppComplete = true;
		PlayPref.gameState = GameStatus.timeOver;
		// The in-app completion flag turns a time-over dialog back into play on the next frame and
		// is cleared.
		Frames(1);
		Assert.False(UserPrefs.isInAppComplete);
		Assert.Equal(GameStatus.normal, PlayPref.gameState);
		UserPrefs.currentLevel = UserPrefs.maxUnlockLevel = 36;
		// At level 36 a paid skip goes to the menu.
		menu.purchaseSuccessfulEvent(new AmazonReceipt { sku = UserPrefs.skipLevelPkg });
		Frames(1);
		Assert.Equal("MenuScene", Application.loadedLevelName);
		AmazonIAP.initiatePurchaseRequest(UserPrefs.skipLevelPkg);
		// This later purchase request logs no failure event.
		Assert.Equal(0, Count("purchaseFailedEvent: skip_level"));
	}

	[Theory, InlineData(true), InlineData(false)]
	public void QuitNoReturnsToPlayWithSoundWhenItIsOn(bool sound)
	{
		UserPrefs.isSound = sound;
		// Both sources are muted first, so No must unmute them itself; it does so only with sound
		// on.
		Get<SoundManager>("SoundManager").muteSound();
		Get<ReverseSoundManager>("ReverseSoundManager").muteSound();
		PlayPref.gameState = GameStatus.quit;
		Time.timeScale = 0;
		Press("TimeOverMenu noBtn");
		Assert.Equal(GameStatus.normal, PlayPref.gameState);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(!sound, Get<AudioSource>("SoundManager").mute);
		Assert.Equal(!sound, Get<AudioSource>("ReverseSoundManager").mute);
	}

	[Fact]
	public void CollisionsAreLogged()
	{
		GameObject lot = Find("ParkingLot");
		// Collision and trigger messages are sent directly with the parking lot as the other
		// object; each handler prints its line once.
		Find("Truck").SendMessage("OnCollisionEnter", new Collision { gameObject = lot });
		Find("Truck").SendMessage("OnTriggerEnter", lot.AddComponent<Collider>());
		// The container's collision handler prints a line naming ParkingLot.
		Find("Container").SendMessage("OnCollisionEnter", new Collision { gameObject = lot });
		Assert.Equal(1, Count("i am in OnCollisionEnter Funtion of Truck MainBase"));
		Assert.Equal(1, Count("i am in OnTriggerEnter Funtion of Truck MainBase"));
		Assert.Equal(1, Count("i am in OnCollisionEnter Funtion ParkingLot"));
	}

	[Fact]
	public void SavedProgressIsReadBackAtTheNextStart()
	{
		UserPrefs.currentLevel = 9;
		UserPrefs.maxUnlockLevel = 14;
		UserPrefs.rateUsCount = 2;
		UserPrefs.rateUsCheck = true;
		UserPrefs.Save();
		// Setting the level to 1 after saving shows that the 9 read back comes from what was
		// saved, not from memory.
		UserPrefs.currentLevel = 1;
		Restart();
		Assert.Equal(new[] { 9, 14, 2 }, new[] { UserPrefs.currentLevel, UserPrefs.maxUnlockLevel, UserPrefs.rateUsCount });
		Assert.True(UserPrefs.rateUsCheck);
	}
}
