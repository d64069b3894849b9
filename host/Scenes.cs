// The scenes, built in code from what the scripts find by name or tag and the fields they use. Art is blank:
// materials, clips, textures and meshes hold no pixels or samples.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	// The scene started with is scene 0; the rest follow in the build list.
	public static void Start(string first)
	{
		// The order here is the build order that level numbers refer to, and the keys are the
		// names that "load" accepts.
		var all = new List<KeyValuePair<string, Action>>
		{
			new KeyValuePair<string, Action>("intro", Menu),
			new KeyValuePair<string, Action>("levelSelect", Menu),
			new KeyValuePair<string, Action>("Level1", Level1),
			new KeyValuePair<string, Action>("Brim", Brim),
		};
		int index = all.FindIndex(s => s.Key == first);
		// An unknown first scene throws before Player is started.
		if (index < 0)
			throw new ArgumentException("no scene " + first);
		all.Insert(0, all[index]);
		// The chosen scene is copied to the front and its old entry, now one place later, is
		// removed. For "Level1" at index 2, the list becomes Level1, intro, levelSelect, Level1,
		// Brim, and then Level1, intro, levelSelect, Brim.
		all.RemoveAt(index + 1);
		Player.Start(all);
	}

	static GameObject Make(string name, float x, float y, float z, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent)
			go.transform.parent = parent.transform;
		// The position is set after parenting, so x, y and z are relative to the parent when one
		// is given.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static Material Paint(GameObject go, string material)
	{
		go.AddComponent<Renderer>().material = new Material(material);
		// The return value is whatever material the renderer reports, which is read back after the
		// assignment.
		return go.renderer.material;
	}

	static GameObject Sound(GameObject go, string clip)
	{
		// The clip carries only a name and has no samples.
		go.AddComponent<AudioSource>().clip = new AudioClip { name = clip };
		return go;
	}

	static GameObject Box(GameObject go, float x, float y, float z)
	{
		go.AddComponent<BoxCollider>().size = new Vector3(x, y, z);
		return go;
	}

	static GameObject Prefab(GameObject go)
	{
		// The object is registered with Player as a prefab, which is how "spawn" finds it by name.
		// Components added after this call are on the same registered object.
		Player.MakePrefab(go);
		return go;
	}

	// intro and levelSelect: the logo sequence, the characters to choose and the menu items.
	static void Menu()
	{
		GameObject camera = Make("Main Camera", 0, 1.5f, -11.65f);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		// A GameMaster is made only when none is found by name, so the menu scenes share one while
		// it remains.
		if (!GameObject.Find("GameMaster"))
			Make("GameMaster", 0, 0, 0).AddComponent<master>();

		black screen = Sound(Make("black", 0.5f, 0.5f, 0), "beat").AddComponent<black>();
		screen.gameObject.AddComponent<GUITexture>();
		screen.CameraObject = camera;
		screen.Logo = Sound(Make("Logo", 0, 0, 0), "logo");
		screen.chooseText = Make("chooseText", 100, 8, -5);
		Paint(screen.chooseText, "chooseText");
		screen.blocker = Make("blocker", 100, 0, -10);
		screen.BowsTitle = Make("BowsTitle", 0, 30, 13);

		string[] characters = { "Giasu", "Mizen", "Netik", "Susil" };
		GameObject[] names = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// The name plates sit at x 70, 84, 98 and 112.
			names[i] = Make(characters[i] + "Name", 70 + 14 * i, -12, -5);
			Paint(names[i], characters[i] + "Name");
		}
		for (int i = 0; i < 4; i++)
		{
			// The models sit at x 200, 214, 228 and 242, each with a 2 by 4 by 2 box.
			rotate model = Make(characters[i], 200 + 14 * i, -5.5f, -5).AddComponent<rotate>();
			Box(model.gameObject, 2, 4, 2);
			model.SLval = i + 1;
			model.gamemaster = GameObject.Find("GameMaster");
			model.SLname = names[i];
			// The three other name plates go in cyclic order. For Susil (i = 3), other is Giasu,
			// other1 is Mizen and other2 is Netik.
			model.other = names[(i + 1) % 4];
			model.other1 = names[(i + 2) % 4];
			model.other2 = names[(i + 3) % 4];
			// Each model goes into the black field named after its character. If no such field
			// exists, GetField returns null and the call throws.
			typeof(black).GetField(characters[i]).SetValue(screen, model.gameObject);
		}

		string[] items = { "title", "play", "credits" };
		// These values go to each item's @object field in order: title 10, play 2, credits 1.
		int[] numbers = { 10, 2, 1 };
		for (int i = 0; i < 3; i++)
		{
			// The items are stacked at y 4, 1 and -2.
			introGUI item = Make(items[i], 100, 4 - 3 * i, -5).AddComponent<introGUI>();
			Paint(item.gameObject, items[i]);
			item.@object = numbers[i];
			item.CameraObject = camera;
			item.blackScreen = screen.gameObject;
		}
	}

	// Level1: the archer and its console, the target and its obstacles, the meters, the menus and the score digits.
	static void Level1()
	{
		GameObject camera = Make("Main Camera", 0, 0, -20);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().isOrthoGraphic = true;
		camera.AddComponent<CameraZoom>();

		levelsMaster levels = Sound(Make("Levels", 0, 0, 0), "wood").AddComponent<levelsMaster>();
		GameObject levelNumber = Make("levelNumber", 20, 12, -2);
		levels.levelnum = Paint(levelNumber, "levelnum");
		levels.targFrame = Sound(Make("targFrame", -24, 5.7f, -5), "spin");
		levels.wall1 = Box(Make("wood", 5.5f, 35, -1), 1, 6, 1);
		Box(Make("boundarywall", -40, 0, -5), 1, 40, 10);
		Box(Sound(Make("ground", 0, -8, 0), "ground"), 100, 1, 20).AddComponent<ProjectileImpact>().prefab1 = Prefab(Make("impact", 0, 0, 0));
		Prefab(Box(Make("proj", 0, 0, 0), 1, 1, 1)).AddComponent<Rigidbody>();
		// Each paddle is also its own swing object. Both are named "paddle", so name lookups in
		// Commands find the later one, at x -3.5.
		levels.paddle2 = levels.paddleswing2 = Box(Make("paddle", 14, 38, -9), 1, 4, 1);
		levels.paddle2.AddComponent<paddle>();
		levels.paddle1 = levels.paddleswing1 = Box(Make("paddle", -3.5f, 38, -8.5f), 1, 4, 1);
		levels.paddle1.AddComponent<paddle>();
		levels.target = Sound(Make("target", -24, 5.7f, -5), "target");
		levels.target.AddComponent<target>();
		for (int i = 1; i <= 4; i++)
			Box(Make("ring" + i, 0, 0, -0.1f * i, levels.target), 2 * (5 - i), 2 * (5 - i), 0.1f).AddComponent<targetrings>();
		Make("scoreMeter", -12.9f, -10.4f, -1.9f);
		levels.gameover = Sound(Make("gameover", -100, 12.45f, -2), "gameover");
		levels.consoleBlocker = Make("consoleBlocker", 100, -19, -24);
		levels.levelIntro = Make("levelIntro", -100.15f, 10, -2);
		Paint(levels.levelIntro, "levelIntro");

		score digits = Make("scoreinfo", 0, -20, 0).AddComponent<score>();
		digits.levelMaster = levels.gameObject;
		// The digits sit left to right at x -2, 0 and 2.
		digits.hundsG = Paint(Make("hunds", -2, -20, 0), "hunds");
		digits.tensG = Paint(Make("tens", 0, -20, 0), "tens");
		digits.onesG = Paint(Make("ones", 2, -20, 0), "ones");
		levels.scoreinfo = digits.gameObject;

		GameObject character = Make("character", -6, 0, -1);
		headswitch heads = character.AddComponent<headswitch>();
		heads.head = Make("head", 0, 3, 0, character);
		heads.ghead = Prefab(Make("ghead", 0, 0, 0));
		heads.nhead = Prefab(Make("nhead", 0, 0, 0));
		heads.shead = Prefab(Make("shead", 0, 0, 0));
		Paint(character, "body");
		matchange look = character.AddComponent<matchange>();
		// These materials are only handed to matchange; none is put on a renderer here.
		look.silver = new Material("silver");
		look.copper = new Material("copper");
		look.bronze = new Material("bronze");

		arrow master = Make("masterarrow", -5.67f, 1.32f, -1.1f).AddComponent<arrow>();
		// The arrow's forward is turned to point along minus x.
		master.transform.rotation = Quaternion.Euler(0, -90, 0);
		GameObject shot = Prefab(Box(Sound(Make("ArrowPrefab", 0, 0, 0), "whoosh"), 0.2f, 0.2f, 2));
		shot.AddComponent<arrowhit>();
		master.ArrowPrefab = shot.AddComponent<Rigidbody>();
		master.bow = Sound(Make("bow", -4.67f, 1.84f, -0.6f), "bow");
		master.bowstring1 = Make("bowstring1", 0, 0, 0, master.bow);
		master.bowstring2 = Make("bowstring2", 0, 0, 0, master.bow);
		master.arms = Make("arms", -6, 2, -1);
		master.rightarm = Make("rightarm", 0, 0, 0, master.arms);
		master.arrowsmeter = Make("arrowsmeter", -19.26f, -10.4f, -1.9f);
		master.pointsmeter = GameObject.Find("scoreMeter");
		master.console = Sound(Make("console", 10, -12, -2), "console");
		consoleAudioMaster sounds = master.console.AddComponent<consoleAudioMaster>();
		sounds.Clip1 = new AudioClip { name = "click1" };
		sounds.Clip2 = new AudioClip { name = "click2" };
		sounds.Clip3 = new AudioClip { name = "click3" };
		sounds.Clip4 = new AudioClip { name = "click4" };

		// Buttons 4 and 5 step the other way: their number and sizes are negative.
		arrowConsole[] buttons = new arrowConsole[6];
		// All five buttons share these two Material objects, so a change to one shows on every
		// button that uses it.
		Material idle = new Material("Idle"), hover = new Material("Hover");
		for (int i = 1; i <= 5; i++)
		{
			// Slot 0 stays empty, so button numbers match indices. The buttons sit at x 8, 10, 12,
			// 14 and 16.
			arrowConsole b = buttons[i] = Box(Make("button" + i, 6 + 2 * i, -12, -2), 1.5f, 1.5f, 1).AddComponent<arrowConsole>();
			b.gameObject.AddComponent<Renderer>().material = idle;
			b.button = i;
			// Button 2 gets 5 and 0.1; button 4 gets -5 and -0.1.
			b.number = i >= 4 ? -5 : 5;
			b.sizenumber = b.sizenumber1 = i >= 4 ? -0.1f : 0.1f;
			b.masterarrow = master.gameObject;
			b.bow = master.bow;
			b.IdleMaterial = idle;
			b.HoverMaterial = hover;
			b.arms = master.arms;
			b.rightarm = master.rightarm;
			b.arrowsmeter = master.arrowsmeter;
			b.console = master.console;
		}
		// This is a separate loop because every button must exist before buttons 1 and 3 can be
		// handed to all of them.
		for (int i = 1; i <= 5; i++)
		{
			buttons[i].bowstrup = buttons[1].gameObject;
			buttons[i].bowup = buttons[3].gameObject;
		}
		master.bowstrup = buttons[1].gameObject;
		master.bowup = buttons[3].gameObject;

		GameObject dialog = Make("restart", -35, -30, -3);
		Paint(dialog, "restartDialog");
		GameObject dialogText = Make("restarttext", 0, 0, -0.1f, dialog);
		Paint(dialogText, "restarttext");
		string[] answers = { "back", "yes", "no" };
		for (int i = 0; i < 3; i++)
		{
			// back, yes and no sit at x -1, 0 and 1 under the dialog and get button numbers 0, 1
			// and 2.
			Restart answer = Box(Make(answers[i], i - 1, -2, -0.1f, dialog), 1, 1, 1).AddComponent<Restart>();
			Paint(answer.gameObject, answers[i]);
			answer.button = i;
			answer.restart = dialog;
			answer.levelMaster = levels.gameObject;
			answer.arrowMaster = master.gameObject;
		}
		// The level intro uses Restart with button -1 and gets no arrowMaster.
		Restart intro = levels.levelIntro.AddComponent<Restart>();
		intro.button = -1;
		intro.restart = levels.levelIntro;
		intro.levelMaster = levels.gameObject;

		string[] menu = { "quitButton", "restartButton", "infoButton", "info", "", "", "fullscreenButton" };
		// Empty entries are skipped, so resetnum takes only 1, 2, 3, 4 and 7, at y 11, 10, 9, 8
		// and 5.
		for (int i = 1; i <= 7; i++)
			if (menu[i - 1] != "")
			{
				reset item = Box(Make(menu[i - 1], 20, 12 - i, -2), 1, 1, 1).AddComponent<reset>();
				Paint(item.gameObject, menu[i - 1]);
				item.resetnum = i;
				item.restart = dialog;
				item.restarttext = dialogText;
				// This finds the yes answer made above, so the dialog has to be built before this
				// loop.
				item.yes = GameObject.Find("yes");
				item.levelMaster = levels.gameObject;
			}
		GameObject.Find("infoButton").GetComponent<reset>().info = GameObject.Find("info");
		// The loop placed info at (20, 8, -2); it is moved out to x -100 only after infoButton has
		// been linked to it.
		GameObject.Find("info").transform.localPosition = new Vector3(-100, 0, 0);

		Paint(Make("flag", -30, 12, 0), "flag");
		GameObject.Find("flag").AddComponent<Flutter>();
	}

	// A buggy with its wheels, folded wing, buoyancy points and rockets.
	static GameObject Buggy(string name, float x, bool isBot, GameObject rocket, GameObject rocketSnipe)
	{
		GameObject car = Box(Make(name, x, 0.5f, 0), 2, 1, 3);
		car.tag = "Player";
		// Gravity is off for the buggy body.
		car.AddComponent<Rigidbody>().useGravity = false;
		// The NetworkView is what Rocket calls setPoint on when one of this buggy's rockets hits
		// another buggy.
		car.AddComponent<NetworkView>();
		VehicleBuggy buggy = car.AddComponent<VehicleBuggy>();
		buggy.isBot = isBot;
		buggy.centerOfMass = new Vector3(0, -1, 0);
		buggy.frontWheelSteering = true;
		buggy.frontWheelDrive = true;
		buggy.rearWheelDrive = true;
		buggy.minSteeringAngle = 10;
		buggy.maxSteeringAngle = 30;
		buggy.highSpeed = 40;
		buggy.motorDrag = 1;
		buggy.maxAcceleration = 20;
		buggy.maxMotorSpeed = 30;
		buggy.minTorque = 150;
		buggy.maxTorque = 300;
		buggy.buttonStyle = new GUIStyle { name = "speed" };
		// The wheels sit at x ±1, one unit down, at z 1.2 in front and -1.2 behind.
		buggy.wheelFL = Make("wheelFL", -1, -1, 1.2f, car).AddComponent<Wheel>().transform;
		buggy.wheelFR = Make("wheelFR", 1, -1, 1.2f, car).AddComponent<Wheel>().transform;
		buggy.wheelBL = Make("wheelBL", -1, -1, -1.2f, car).AddComponent<Wheel>().transform;
		buggy.wheelBR = Make("wheelBR", 1, -1, -1.2f, car).AddComponent<Wheel>().transform;
		buggy.wing = Make("wing", 0, 0.5f, 0, car);
		Mesh mesh = new Mesh { name = "wing" };
		// The wing is a flat 6 by 2 quad whose four normals all point up.
		mesh.vertices = new[] { new Vector3(-3, 0, -1), new Vector3(-3, 0, 1), new Vector3(3, 0, -1), new Vector3(3, 0, 1) };
		mesh.normals = new[] { Vector3.up, Vector3.up, Vector3.up, Vector3.up };
		Make("wingMesh", 0, 0, 0, buggy.wing).AddComponent<MeshFilter>().mesh = mesh;
		for (int i = 0; i < 4; i++)
			Make("float" + i, i % 2 == 0 ? -1 : 1, -1, i < 2 ? 1.5f : -1.5f, car).tag = "BouyancyPoint";
		// Both buggies share the same two rocket prefabs.
		buggy.rocket = rocket;
		buggy.rocketSnipe = rocketSnipe;
		return car;
	}

	static GameObject Rocket(string name)
	{
		GameObject rocket = Prefab(Box(Make(name, 0, 0, 0), 0.3f, 0.3f, 1));
		// Gravity is off; Rocket sets the velocity along its forward every fixed step.
		rocket.AddComponent<Rigidbody>().useGravity = false;
		rocket.AddComponent<Rocket>();
		return rocket;
	}

	// Brim: two buggies (the player, the quarry at the start, and a bot), the camera and its buttons, settings, water, a boat.
	static void Brim()
	{
		GameObject rocket = Rocket("rocket"), rocketSnipe = Rocket("rocketSnipe");
		// The bot is built first at x 20, and the player at x 0.
		Buggy("Bot", 20, true, rocket, rocketSnipe);
		GameObject player = Buggy("Buggy", 0, false, rocket, rocketSnipe);
		player.GetComponent<VehicleBuggy>().isIt = 1;
		GameObject ride = Make("RideCamera", 0, 1.5f, 0, player);

		GameObject camera = Make("Main Camera", 0, 3, -8);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		FollowCamera follow = camera.AddComponent<FollowCamera>();
		follow.target = player.transform;
		follow.ridepos = ride.transform;
		camera.AddComponent<Pause>().buttonY = 40;
		camera.AddComponent<Fullscreen>();
		camera.AddComponent<FpsCounter>().buttonY = 70;
		GameObject cursor = Make("Cursor", 0, 0, 0);
		cursor.AddComponent<GUITexture>();
		cursor.AddComponent<CustomCursor>();

		RenderSettings.skybox = new Material("stars");
		RenderSettings.fog = true;
		RenderingSettings settings = Sound(Make("RenderingSettings", 0, 0, 0), "music").AddComponent<RenderingSettings>();
		// The music field gets the AudioSource that Sound put on this object.
		settings.gameMusic = settings.audio;
		settings.buttonSize = new Vector2(120, 20);
		settings.buttonPosition = new Vector2(10, 100);
		GUIStyle close = new GUIStyle { name = "close_button" };
		close.normal.background = new Texture2D(16, 16);
		settings.skin = new GUISkin { customStyles = new[] { close } };
		Make("MiniMap", 0, 100, 0).AddComponent<Camera>();
		Make("Terrain", 0, 0, 0).AddComponent<Terrain>();
		Make("Messaging", 0, 0, 0).AddComponent<Messaging>();
		Make("Sparks", 0, 0, 0).AddComponent<ParticleEmitter>();
		Make("Trail", 0, 0, 0, player).AddComponent<TrailRenderer>();

		GameObject water = Box(Make("Water", 0, -5, 60), 40, 10, 40);
		water.collider.isTrigger = true;
		// Layer 4 is Unity's built-in Water layer.
		water.layer = 4;
		water.tag = "BouyantLiquid";
		water.AddComponent<WaterBouyancy>();
		Box(Make("Crate", 5, 3, 60), 1, 1, 1).AddComponent<Rigidbody>().mass = 500;

		GameObject boat = Box(Make("Boat", -5, 0, 60), 2, 1, 4);
		boat.AddComponent<Rigidbody>().mass = 10;
		VehicleBouyancy hull = boat.AddComponent<VehicleBouyancy>();
		hull.moveForceFactor = 100;
		hull.floatUpWhileMoving = 0.1f;
		hull.waterDrag = 5;
		hull.floatGravity = 150;
		hull.speedForWake = 5;
		hull.yVelocityForRipples = 2;
		string[] tags = { "dm", "d", "m" };
		hull.massPoints = new Transform[6];
		for (int i = 0; i < 6; i++)
		{
			// The points run in pairs from front to back: (∓1, 0, 2), (∓1, 0, 0) and (∓1, 0, -2).
			// Each pair is tagged dm, d and m in turn.
			hull.massPoints[i] = Make("point" + i, i % 2 == 0 ? -1 : 1, 0, 2 - 2 * (i / 2), boat).transform;
			hull.massPoints[i].gameObject.tag = tags[i / 2];
		}
		ParticleEmitter[] emitters = new ParticleEmitter[4];
		string[] kinds = { "ripples", "waves", "edge1", "edge2" };
		for (int i = 0; i < 4; i++)
		{
			emitters[i] = Make(kinds[i], 0, 0, 0, boat).AddComponent<ParticleEmitter>();
			// The four emitters emit 10, 20, 30 and 40.
			emitters[i].maxEmission = emitters[i].minEmission = 10 * (i + 1);
			emitters[i].localVelocity = emitters[i].rndVelocity = new Vector3(1, 0, -2);
		}
		hull.ripples = emitters[0];
		hull.waves = emitters[1];
		hull.edge1 = emitters[2];
		hull.edge2 = emitters[3];
		hull.wake = Make("wake", 0, 0, -2, boat).transform;

		Prefab(Make("RadialBlast", 0, 0, 0)).AddComponent<RadialBlast>();
		Prefab(Make("HeavyRadialBlast", 0, 0, 0)).AddComponent<HeavyRadialBlast>();
		Sound(Make("Loop", 0, 0, 0), "loop").AddComponent<smartLoop>().loopLength = 2;
		Make("Restart", 0, 0, 0).AddComponent<Restart>();
	}
}
