/*
 * Builds the game's scenes and prefabs as plain objects for the host to run. Register stores four
 * prefabs with Resources, which takes them out of the scene. It also maps each scene name to a
 * method that Application.Frame calls once a load has cleared the old objects. MenuScene copies
 * the TruckMenu prefab into the scene, and the three level scenes share LevelScene. LevelScene
 * reads SmoothFollow.truckSwitch when it runs, so the field's value at load time picks the truck;
 * Register has to run before the first load's frame.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's scenes and prefabs, laid out in code as the editor would have saved them. Names and tags are the
/// ones that the scripts look up; there is no art, so textures and clips are blank and named after their use.
/// </summary>
public static class Layout
{
	public static void Register()
	{
		TruckMenu();
		Episode();
		Prefab("MainMenu", "MainMenu");
		Prefab("Level", "Level");
		// The methods are stored, not the objects they build, so every load calls the method again
		// and lays out fresh objects.
		Application.scenes["MenuScene"] = MenuScene;
		foreach (string scene in new[] { "CampScene", "CityScene", "AirportScene" }) Application.scenes[scene] = LevelScene;
	}

	static GameObject Make(string name, GameObject parent, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// The object is made at the root, then Resources.Add takes it out of GameObject.roots, so
	/// neither it nor the children that Make puts under it are in a scene until they are copied in.
	/// </summary>
	static GameObject Prefab(string path, string tag)
	{
		GameObject prefab = Make(path, null, tag);
		Resources.Add(path, prefab);
		return prefab;
	}

	/// <summary>
	/// Assets with no content, only a name, which is what the sound lines and the host's button
	/// list print.
	/// </summary>
	static T Blank<T>(string name) where T : Object, new() { return new T { name = name }; }

	// The truck carousel: the buttons sit in the draggable panel before the grid, so that the grid's script is
	// the last to take the panel's drag-release hook; BtnSelect sits outside it.
	static void TruckMenu()
	{
		GameObject menu = Prefab("TruckMenu", "TruckMenu");
		GameObject panel = Make("Panel", menu);
		panel.AddComponent<UIPanel>().clipRange = new Vector4(0, 0, 900, 400);
		panel.AddComponent<UIDraggablePanel>();
		Make("BtnBackLevel", panel).AddComponent<ZoomCenterChild>();
		GameObject grid = Make("Grid", panel);
		grid.AddComponent<ZoomCenterChild>();
		for (int i = 1; i <= 3; i++)
		{
			GameObject item = Make("Item" + i, grid);
			// The items sit at x = -300, 0 and 300, so Item2 is at the centre of the 900-wide clip
			// window.
			item.transform.localPosition = new Vector3(300 * (i - 2), 0, 0);
			Make("Sprite", item).AddComponent<UISprite>();
		}
		GameObject settings = Make("SettingPanel", menu);
		foreach (string spec in new[] { "AccelerationPanel", "HandlingPanel", "TopSpeedPanel" })
			Make("Slider", Make(spec, settings)).AddComponent<UISlider>();
		Make("BtnSelect", menu).AddComponent<ZoomCenterChild>();
	}

	static void Episode()
	{
		GameObject episode = Prefab("Episode", "Episode");
		string[,] groups = { { "EpisodeStoneAge", "BtnStoneAge", "LabelStoneAge" }, { "EpisodeDesertStorm", "BtnDesertStorm", "LabelDesertSorm" }, { "EpisodeJungleRun", "BtnJungleRun", "LabelJungleRun" } };
		for (int i = 0; i < 3; i++)
		{
			GameObject group = Make(groups[i, 0], episode);
			Make(groups[i, 1], group).AddComponent<EpisodeScript>();
			Make(groups[i, 2], group).AddComponent<UILabel>();
			// Only the second and third groups get a lock sprite.
			if (i > 0) Make("Sprite (Lock)", group).AddComponent<UISprite>();
		}
		Make("BtnBack", episode).AddComponent<EpisodeScript>();
	}

	static void MenuScene()
	{
		NGUITools.AddChild(Make("Anchor", null, "Anchor"), (GameObject)Resources.Load("TruckMenu"));
		GameObject sound = Make("GameSound", null);
		sound.AddComponent<AudioSource>();
		sound.AddComponent<GameSound>().clickSound = Blank<AudioClip>("click");
	}

	// One layout for the three level scenes, with the truck that SmoothFollow.truckSwitch names.
	static void LevelScene()
	{
		GameObject hud = Make("HUD", null);
		Hud cameras = hud.AddComponent<Hud>();
		CameraViewOptionMenu angles = hud.AddComponent<CameraViewOptionMenu>();
		angles.frontCameraButtonTexture = Blank<Texture2D>("frontCamera");
		angles.frontCameraButtonPressedTexture = Blank<Texture2D>("frontCameraPressed");
		SettingMenu settings = hud.AddComponent<SettingMenu>();
		settings.onTexture = Blank<Texture2D>("on");
		settings.offTexture = Blank<Texture2D>("off");
		hud.AddComponent<RateUsDialog>();
		hud.AddComponent<TimeOverMenu>();

		GameObject music = Make("SoundManager", null);
		music.AddComponent<AudioSource>().clip = Blank<AudioClip>("music");
		music.AddComponent<SoundManager>();
		GameObject beeper = Make("ReverseSoundManager", null);
		AudioClip beep = Blank<AudioClip>("beeper");
		beeper.AddComponent<AudioSource>().clip = beep;
		beeper.AddComponent<ReverseSoundManager>().truckBackingUpSound = beep;
		Make("Steering", null, "Steering").AddComponent<Renderer>();
		Make("ParkingLot", null, "MainBase");

		// truckSwitch 1 to 3 becomes index 0 to 2. For 2 the index is 1, so the truck gets
		// LorryTruckPostion and the tags EmptyTruckLorry and SteeringFrontLorry. A value outside 1
		// to 3 throws on the array lookups below.
		int truck = SmoothFollow.truckSwitch - 1;
		GameObject body = Make("Truck", null);
		body.AddComponent<Rigidbody>();
		TruckDriveController drive = body.AddComponent<TruckDriveController>();
		// Every public WheelCollider or Transform field of the drive controller gets a child named
		// after the field, so all the wheels are set before its Start and FixedUpdate run.
		foreach (FieldInfo f in typeof(TruckDriveController).GetFields())
			if (f.FieldType == typeof(WheelCollider)) f.SetValue(drive, Make(f.Name, body).AddComponent<WheelCollider>());
			else if (f.FieldType == typeof(Transform)) f.SetValue(drive, Make(f.Name, body).transform);
		body.AddComponent<TruckCollide>();
		if (truck == 1) body.AddComponent<LorryTruckPostion>();
		Make("Container", body).AddComponent<TruckContainerCollision>();
		GameObject focus = Make("CameraFocusPoint", body, new[] { "EmptyTurckVolvo", "EmptyTruckLorry", "EmptyTruckOilTanker" }[truck]);
		Make("CabSteering", body, new[] { "SteeringFrontContainer", "SteeringFrontLorry", "SteeringFrontOil" }[truck]).AddComponent<Renderer>();
		cameras.frontCamera = Make("FrontCamera", body).AddComponent<Camera>();
		// The level opens on the follow camera, and Hud.switchCamera turns the two cameras on and
		// off.
		cameras.frontCamera.enabled = false;

		GameObject follow = Make("Main Camera", null);
		cameras.followCamera = follow.AddComponent<Camera>();
		follow.AddComponent<SmoothFollow>().target = focus.transform;
	}
}
