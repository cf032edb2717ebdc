// The game's scenes, built in code since engine scenes are not written: objects named as the
// scripts look them up, inspector fields filled, blank textures for the art. The screen is
// 1024 x 768; positions are fractions of it, pixel insets are laid out for 1024 pixels wide.
using System;
using System.Linq;
using RacingGameKit;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The order is the build order that Application.loadedLevel and LoadLevel(int) index, so
	/// LoadLevel(1) opens "levels".
	/// </summary>
	public static readonly string[] names = { "new menu", "levels", "garage 3", "testmenu" };

	/// <summary>Starts the player on a scene; platform is an Application.platform name, or null.</summary>
	public static void Open(string scene, string platform = null)
	{
		// scenes and build must be set before Boot, whose Load looks the scene up in scenes and
		// calls build.
		Host.scenes = names;
		Host.build = Build;
		Host.Boot(scene);
		// Set after the scene is built but before any script runs, since AddComponent calls
		// nothing and Start waits for the first frame; an unknown name throws.
		Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), platform ?? "LinuxPlayer");
	}

	/// <summary>Stands for the physics engine: the bike's velocity and its wheels' rpm for that speed.</summary>
	public static void Speed(float kmh)
	{
		// Converts to metres per second along x: 36 km/h gives 10 m/s.
		float metres = kmh / 3.6f;
		GameObject.FindWithTag("Player").rigidbody.velocity = new Vector3(metres, 0, 0);
		// rpm is revolutions per second times 60: at 10 m/s with radius 0.5 m, 10 / 3.14 * 60
		// gives about 191.
		foreach (WheelCollider wheel in Wheels())
			wheel.rpm = (float)(metres / (2 * Math.PI * wheel.radius) * 60);
	}

	/// <summary>Stands for the physics engine: whether the wheels touch the ground.</summary>
	public static void Ground(bool on)
	{
		foreach (WheelCollider wheel in Wheels())
			wheel.isGrounded = on;
	}

	static WheelCollider[] Wheels()
	{
		// Includes inactive objects; no scene built here adds a WheelCollider, so only those the
		// scripts add are found, and with none Speed only sets the velocity.
		return Host.objects.SelectMany(o => o.GetComponents(typeof(WheelCollider))).Cast<WheelCollider>().ToArray();
	}

	static void Build(string scene)
	{
		switch (scene)
		{
			case "new menu": Menu(); break;
			case "levels": Levels(); break;
			case "garage 3": Garage(); break;
			case "testmenu": TestMenu(); break;
			// For an unknown name, the old scene is already destroyed, loadedLevel is -1 from
			// Array.IndexOf, and nothing new is built.
			default: Debug.Log("Level '" + scene + "' couldn't be loaded because it has not been added to the build settings."); break;
		}
	}

	/// <summary>
	/// The parent is set first because its setter keeps the world position; the localPosition that
	/// follows then makes x and y relative to the parent.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject o = new GameObject(name);
		if (parent != null)
			o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}

	/// <summary>
	/// x and y are screen fractions and width and height pixels, with the inset at the origin: PLAY
	/// at 0.05, 0.5 covers pixels from (51.2, 384), 344 wide.
	/// </summary>
	static GUITexture Gui(string name, float x, float y, float width, float height, GameObject parent = null)
	{
		GUITexture texture = Make(name, parent, x, y).AddComponent<GUITexture>();
		texture.pixelInset = new Rect(0, 0, width, height);
		texture.texture = new Texture { name = name };
		return texture;
	}

	/// <summary>
	/// A settings panel (Msettings or settings: the same fields), the sound on, and its buttons
	/// where Msettings' Checking slides them.
	/// </summary>
	static void SettingsPanel(GameObject panel, dynamic settings)
	{
		// Msettings and settings share no type, so the fields are set through dynamic; a field
		// missing from either class throws only when that scene is built.
		settings.test = true;
		settings.on = new Texture { name = "on" };
		settings.off1 = new Texture { name = "off" };
		Gui("sett", 0.45f, 0.65f, 100, 50, panel);
		Gui("content", 0.56f, 0.65f, 100, 50, panel);
		Gui("off", 0.45f, 0.09f, 100, 50, panel);
		Gui("moref", 0.56f, 0.09f, 100, 50, panel);
		Gui("fb", 0.67f, 0.13f, 100, 50, panel);
		Gui("back", 0.45f, 0.53f, 100, 50, panel);
	}

	static void Menu()
	{
		GUITexture background = Gui("Background", 0, 0, 0, 0);
		background.gameObject.AddComponent<FullScreen>().Image = background;
		Make("tex");
		GameObject menu = Make("Menu");
		menu.AddComponent<texresize>();
		GameObject title = Gui("new title", 0.2f, 0.78f, 642, 291).gameObject;
		Gui("box-1", 0.75f, 0.1f, 256, 512);
		Gui("PLAY", 0.05f, 0.5f, 344, 47);
		Gui("MORE", 0.05f, 0.4f, 344, 47).enabled = false;
		Gui("SETTINGS", 0.05f, 0.3f, 344, 47).enabled = false;

		NewMenu showcase = Make("Showcase").AddComponent<NewMenu>();
		showcase.g1 = Make("g1", null, 0.3f, 0.2f).transform;
		showcase.g2 = Make("g2", null, 0.6f, 0.2f).transform;
		showcase.y1 = Make("y1", null, 0.3f, 0.3f).transform;
		showcase.y2 = Make("y2", null, 0.6f, 0.3f).transform;
		showcase.greenBike = Make("greenBike");
		showcase.yellowBike = Make("yellowBike");

		GameObject panel = Make("lsettings");
		Msettings settings = panel.AddComponent<Msettings>();
		settings.Menu = menu;
		settings.mholder = menu;
		settings.lsettings = panel;
		settings.mtitle = title;
		SettingsPanel(panel, settings);

		Make("GameServices").AddComponent<GSConfig>();
		// Spaced 0.12 of the width, about 123 pixels, so the 100-pixel buttons leave gaps of about
		// 23.
		Store_RS store = Make("Store").AddComponent<Store_RS>();
		store.Btn_Buy_NoAds = Gui("Btn_Buy_NoAds", 0.05f, 0.05f, 100, 40);
		store.Btn_Buy_UnLckAllTrucks = Gui("Btn_Buy_UnLckAllTrucks", 0.17f, 0.05f, 100, 40);
		store.Btn_Buy_UnLckLvlnTrucks = Gui("Btn_Buy_UnLckLvlnTrucks", 0.29f, 0.05f, 100, 40);
	}

	static void Levels()
	{
		GameObject screen = Make("levelscreen");
		LevelSelect select = screen.AddComponent<LevelSelect>();
		// The level buttons, lbox and lMOREGAMES are children of "swipe", so moving it moves them
		// all together.
		select.swipecontrol = Make("swipe", screen);
		select.speed = 0.05f;
		// L1 starts at 0.1 and each next one 0.22 further: L4 ends at 928 pixels, and L5 starts at
		// 1004, so only L1 to L4 fit until the row moves.
		for (int i = 1; i <= 10; i++)
			Gui("L" + i, 0.1f + 0.22f * (i - 1), 0.4f, 150, 60, select.swipecontrol);
		Gui("lbox", 0.05f, 0.85f, 900, 80, select.swipecontrol);
		Gui("lMOREGAMES", 0.1f, 0.08f, 150, 50, select.swipecontrol);

		GameObject holder = Make("settingsholder");
		select.settingsholder = holder;
		settings settings = holder.AddComponent<settings>();
		settings.lsettings = screen;
		settings.hold = screen;
		SettingsPanel(holder, settings);
	}

	static void Garage()
	{
		GameObject bike = Make("Bike");
		// The tag lets Speed find the bike through FindWithTag.
		bike.tag = "Player";
		bike.AddComponent<Rigidbody>();
		bike.AddComponent<AudioSource>();
		MyAI ai = bike.AddComponent<MyAI>();
		ai.wheelDrive = JWheelDrive.Back;
		ai.AutomaticWheelRadius = false;
		ai.wheelRadius = 0.3f;
		ai.axleFront = Make("FrontAxle", bike, 0.7f, 0.3f).transform;
		ai.wheelFront = Make("FrontWheel", ai.axleFront.gameObject).transform;
		ai.axlelBack = Make("BackAxle", bike, -0.7f, 0.3f).transform;
		ai.wheelBack = Make("BackWheel", ai.axlelBack.gameObject).transform;
		ai.bikeSteer = Make("Steer", bike, 0.5f, 0.8f).transform;
		ai.switchGear = Make("GearSound", bike).AddComponent<AudioSource>();
		ai.brakeLights = new[] { Make("BrakeLight", bike).AddComponent<Light>() };
		ai.brakeSound = new AudioClip { name = "brake" };
		ai.brakeParticle = Make("BrakeSmoke");
		ai.brakeParticle.AddComponent<ParticleEmitter>();

		GameObject camera = Make("Camera");
		camera.AddComponent<Race_Camera>().target = Make("_CameraTarget", bike).transform;
		camera.AddComponent<Mycamera>().AirEffect = Make("AirEffect", camera);
		Gui("pause", 0, 0, 60, 60);
		// At x = 2 the children sit two screen widths to the right, PAUSE at 2.35 * 1024 = 2406
		// pixels, off screen until Pausemenu moves.
		GameObject pausemenu = Make("Pausemenu", null, 2, 0);
		Gui("PAUSE", 0.35f, 0.7f, 300, 80, pausemenu);
		Gui("HOME", 0.25f, 0.45f, 120, 60, pausemenu);
		Gui("REPLAY", 0.45f, 0.45f, 120, 60, pausemenu);
		Gui("CLOSE", 0.65f, 0.45f, 120, 60, pausemenu);
		Gui("more gam", 0.45f, 0.25f, 120, 60, pausemenu);

		Make("FINISH").AddComponent<AudioSource>();
		Make("RoyalRider", null, 5, 0).tag = "royalrider";
		Make("Wall").AddComponent<wall>();
	}

	static void TestMenu()
	{
		testmenu menu = Make("testmenu").AddComponent<testmenu>();
		// Every level leads to "garage 3", the only race scene built here.
		menu.level1 = menu.level2 = menu.level3 = menu.level4 = menu.level5 = menu.level6 = "garage 3";
		menu.t1 = new Texture { name = "background" };
	}
}
