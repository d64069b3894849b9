/*
 * Drives the Brim scene with scripted axes, held inputs, GUI clicks, contacts and spawns, then
 * checks the buggy, the bot, rockets, water, blasts and the camera. The GUI tests look for strings
 * in Player.drawn, whose checked entries begin with the control kind ("button", "label",
 * "window"), so they test the text the HUD draws each frame. Network calls go through the stub
 * NetworkView, which reaches only the view's own object for All and AllBuffered. Tests that pass
 * the same temp file to Game.Start twice check that settings stored in the first run are read back
 * in the second. The 50 FPS the HUD reports is the rate behind the frame counts used for timings
 * here.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class BrimTests
{
	/// <summary>
	/// Looked up again on each access, because Game.Start and level reloads replace the objects.
	/// </summary>
	static VehicleBuggy Buggy { get { return Game.Get<VehicleBuggy>("Buggy"); } }
	static VehicleBuggy Bot { get { return Game.Get<VehicleBuggy>("Bot"); } }
	static int Count(string name) { return Player.objects.FindAll(o => o.name == name).Count; }

	[Fact]
	public void ThrottleAndSteeringDriveTheBuggyAndTheButtonShowsTheSpeed()
	{
		Game.Start("Brim");
		Game.Run("frames 1");
		Assert.Contains("button Static", Player.drawn);
		Game.Run("axis Vertical 1", "frames 100");
		Assert.True(Buggy.rigidbody.velocity.z > 5);
		// The label is speed times two, rounded: 10 units a second would show "20 MPH".
		Assert.Contains("button " + Mathf.RoundToInt(Buggy.rigidbody.velocity.magnitude * 2) + " MPH", Player.drawn);
		Game.Run("axis Horizontal 1", "frames 20");
		Assert.True(Buggy.transform.eulerAngles.y > 10);
		// Wheel.FixedUpdate pushes back against sideways velocity at each wheel, so after turning
		// more than 10 degrees the velocity must still lie within 10 degrees of the buggy's
		// forward.
		Assert.True(Vector3.Dot(Buggy.rigidbody.velocity.normalized, Buggy.transform.forward) > Mathf.Cos(10 * Mathf.Deg2Rad));
		float released = Buggy.rigidbody.velocity.magnitude;
		Game.Run("axis Horizontal 0", "axis Vertical 0");
		// While coasting, speed must never exceed the value at release. The first drawn control
		// must stay the speed button, showing either MPH or "Static".
		for (int i = 0; i < 20; i++)
		{
			Game.Run("frames 10");
			Assert.True(Buggy.rigidbody.velocity.magnitude <= released);
			Assert.Matches("^button ([0-9]+ MPH|Static)$", Player.drawn[0]);
		}
		// Holding Fire3 for 60 frames with no throttle is expected to stop the buggy exactly.
		Game.Run("hold Fire3", "frames 60");
		Assert.Equal(Vector3.zero, Buggy.rigidbody.velocity);
		Assert.Contains("button Static", Player.drawn);
	}

	[Fact]
	public void BrakesHoldOnlyWithNoThrottle()
	{
		Game.Start("Brim");
		// Brakes stay off while the throttle is held, even with Fire3 down. They come on in the
		// first frame without throttle and show "Skidding (".
		Game.Run("axis Vertical 1", "hold Fire3", "frames 50");
		Assert.False(Buggy.brakes);
		Game.Run("axis Vertical 0", "frames 1");
		Assert.True(Buggy.brakes);
		Assert.StartsWith("button Skidding (", Player.drawn[0]);
		Game.Run("frames 150");
		Assert.Equal(Vector3.zero, Buggy.rigidbody.velocity);
		// After Fire3 is released, holding Snipe is still expected to keep the brakes on.
		Game.Run("release Fire3", "hold Snipe", "frames 1");
		Assert.True(Buggy.brakes);
	}

	[Fact]
	public void JumpOpensTheWingsFliesAndTwistsTheWingAndLettingGoFoldsThem()
	{
		Game.Start("Brim");
		Game.Run("frames 1");
		Assert.False(Buggy.wing.active);
		Game.Run("hold Jump", "frames 5");
		Assert.True(Buggy.wing.active);
		// Opening the wings pitches the buggy up. Vertex 1 stays near z 0 while unfolding and
		// drops below y 0 under throttle.
		Assert.True(Buggy.rigidbody.angularVelocity.x > 0);
		Vector3[] unfolding = Game.Get<MeshFilter>("wingMesh").mesh.vertices;
		Assert.True(Mathf.Abs(unfolding[1].z) < 1);
		Game.Run("axis Vertical 1", "frames 40");
		Assert.True(Game.Get<MeshFilter>("wingMesh").mesh.vertices[1].y < 0);
		Game.Run("release Jump", "frames 30");
		Assert.False(Buggy.flyInput);
		Assert.False(Buggy.wing.active);
	}

	[Fact]
	public void WaterLiftsAFloatingBuggyOnlyBelowTheSurfaceAndItSteersThere()
	{
		Game.Start("Brim");
		// At y 0.5 the buggy is below the surface and gets lift. At y 5 with velocity cleared, one
		// frame must leave vertical velocity at exactly 0, showing no lift above the surface.
		Buggy.transform.position = new Vector3(0, 0.5f, 60);
		Game.Run("enter Buggy Water", "frames 1");
		Assert.True(Buggy.floating);
		Assert.True(Buggy.rigidbody.velocity.y > 0);
		Buggy.transform.position = new Vector3(0, 5, 60);
		Buggy.rigidbody.velocity = Vector3.zero;
		Game.Run("frames 1");
		Assert.Equal(0, Buggy.rigidbody.velocity.y);
		Game.Run("axis Vertical 1", "axis Horizontal 1", "frames 5");
		// On water, throttle and steering are expected to reach over 20 along z and a yaw between
		// 1 and 90 within five frames.
		Assert.True(Buggy.rigidbody.velocity.z > 20);
		Assert.InRange(Buggy.transform.eulerAngles.y, 1, 90);
		Game.Run("leave Buggy Water");
		Assert.False(Buggy.floating);
	}

	[Fact]
	public void RocketHittingAnotherBuggyGivesItsLauncherAPoint()
	{
		Game.Start("Brim");
		// Fifteen frames after choosing LaserTag, one Fire1 frame launches a rocket owned by the
		// buggy.
		Game.Run("gui LaserTag", "frames 15", "hold Fire1", "frames 1");
		Assert.Equal(Buggy.gameObject, Game.Get<Rocket>("rocket(Clone)").launchedBy);
		// Rocket.OnCollisionEnter sends setPoint through the launcher's view with AllBuffered,
		// which the stub delivers locally. The launcher gains the point, the bot gains none, and
		// the rocket is destroyed.
		Game.Run("hit rocket(Clone) Bot", "frames 1");
		Assert.Equal(1, Buggy.laserHits);
		Assert.Equal(0, Bot.laserHits);
		Assert.Equal(0, Count("rocket(Clone)"));
	}

	[Fact]
	public void RocketsFireEveryQuarterSecondAndSnipeRocketsEveryTwoSeconds()
	{
		Game.Start("Brim");
		// The bot is disabled so that only the player's rockets are counted.
		Bot.enabled = false;
		Game.Run("hold Fire1", "frames 50");
		// Fire1 held alone gives no rockets here, unlike the LaserTag run above.
		Assert.Equal(0, Count("rocket(Clone)"));
		Game.Run("hold Fire2", "frames 50");
		// At 50 frames a second, 50 frames of Fire2 are one second, so a quarter-second interval
		// gives 4 rockets. Likewise 200 frames of Snipe are four seconds, giving 2 snipe rockets,
		// with the camera narrowed to 10 degrees.
		Assert.Equal(4, Count("rocket(Clone)"));
		Game.Run("hold Snipe", "frames 200");
		Assert.Equal(2, Count("rocketSnipe(Clone)"));
		Assert.Equal(10, Game.Get<Camera>("Main Camera").fieldOfView);
	}

	[Fact]
	public void BotsChaseTheQuarryFlyWhenSlowFireOnceASecondAndTheQuarryWanders()
	{
		Game.Start("Brim");
		// Puts a layer-8 box ahead of the bot's path. After 60 frames the bot is expected to be
		// steering fully at -1.
		GameObject wall = new GameObject("Wall") { layer = 8 };
		wall.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		wall.transform.position = new Vector3(0, 2.3f, -4);
		Game.Run("frames 60");
		Assert.Equal(Buggy.gameObject, Bot.enemy);
		Assert.Equal(-1, Bot.steeringInput);
		Game.Run("frames 100");
		Assert.True(Vector3.Distance(Bot.transform.position, Buggy.transform.position) < 20);
		Assert.Equal(1, Bot.motorInput);
		Assert.True(Bot.flyInput);
		// Three bot rockets in 160 frames, or 3.2 seconds, match one a second.
		Assert.Equal(3, Player.objects.FindAll(o => o.name == "rocket(Clone)" && o.GetComponent<Rocket>().launchedBy == Bot.gameObject).Count);
		// Making the bot the quarry and clearing its enemy checks that it picks the buggy again
		// and that its steering stays in range.
		Bot.isIt = 1;
		Buggy.isIt = 0;
		Bot.enemy = null;
		Game.Run("frames 60");
		Assert.Equal(Buggy.gameObject, Bot.enemy);
		Assert.InRange(Bot.steeringInput, -1, 1);
	}

	[Fact]
	public void TheQuarryPassesTheTagByAHitAtMostEveryThreeSeconds()
	{
		Game.Start("Brim");
		// Two hundred frames, or four seconds, pass before the first hit, so the tag can move. The
		// immediate hit back is refused, and 200 more frames let it pass again.
		Game.Run("frames 200", "hit Buggy Bot", "frames 1");
		Assert.Equal(1, Bot.isIt);
		Assert.Equal(0, Buggy.isIt);
		Assert.Equal(1, Bot.laserHits);
		Assert.Contains("label Bot is now the quarry!", Player.drawn);
		Game.Run("hit Bot Buggy");
		Assert.Equal(1, Bot.isIt);
		Game.Run("frames 200", "hit Bot Buggy");
		Assert.Equal(1, Buggy.isIt);
	}

	[Fact]
	public void NetworkCallsSetTheQuarryPointsBotNameAndSerializePingAndItTime()
	{
		Game.Start("Brim");
		VehicleBuggy Buggy = BrimTests.Buggy, Bot = BrimTests.Bot;
		// setQuarry sent through the bot's view with "Buggy" is expected to make the bot the
		// quarry and leave the buggy at -1 points. AllBuffered setPoint then raises the buggy to
		// 0, and the Others call reaches nothing in the stub.
		Bot.networkView.RPC("setQuarry", RPCMode.All, "Buggy");
		Assert.Equal(1, Bot.isIt);
		Assert.Equal(0, Buggy.isIt);
		Assert.Equal(-1, Buggy.laserHits);
		Buggy.networkView.RPC("setPoint", RPCMode.AllBuffered);
		Buggy.networkView.RPC("setPoint", RPCMode.Others);
		Assert.Equal(0, Buggy.laserHits);
		Buggy.networkView.RPC("setBot", RPCMode.All, new NetworkViewID(), "chase");
		Assert.True(Buggy.isBot);
		Buggy.networkView.RPC("setVehicleName", RPCMode.All, new NetworkViewID(), "Racer");
		Assert.Equal("Racer", Buggy.name);
		// One stream is written by the buggy and then, after isWriting is cleared, read by the
		// bot. Values come back in write order, so the bot gets 42 and 7. Reading without clearing
		// isWriting would append instead.
		BitStream stream = new BitStream();
		Buggy.ping = 42;
		Buggy.itTime = 7;
		Buggy.OnSerializeNetworkView(stream, new NetworkMessageInfo());
		stream.isWriting = false;
		Bot.OnSerializeNetworkView(stream, new NetworkMessageInfo());
		Assert.Equal(42, Bot.ping);
		Assert.Equal(7, Bot.itTime);
	}

	[Fact]
	public void CameraButtonsSetTheModeAndTheModeIsRestoredOnTheNextRun()
	{
		string prefs = Path.GetTempFileName();
		Game.Start("Brim", prefs);
		Game.Run("gui Chase", "frames 1");
		FollowCamera follow = Game.Get<FollowCamera>("Main Camera");
		Assert.Equal("chase", follow.mode);
		Buggy.transform.rotation = Quaternion.Euler(0, 90, 0);
		Game.Run("gui Follow", "frames 100");
		// Follow mode is expected to turn the camera to about the buggy's 90-degree yaw within 100
		// frames.
		Assert.InRange(follow.transform.eulerAngles.y, 85, 95);
		Game.Run("gui LaserTag", "frames 2");
		Assert.Equal("gunner", follow.mode);
		// LaserTag switches the mode to "gunner" and puts the camera on RideCamera.
		Assert.Equal(Commands.Find("RideCamera").transform.position, follow.transform.position);
		Game.Run("gui Observe", "frames 1", "gui RC", "frames 1");
		Assert.Equal(20, follow.distance);
		Game.Run("gui Chase", "frames 1");
		// Chase was the last mode chosen, so the second run on the same file is expected to start
		// in chase at distance 1.
		Game.Start("Brim", prefs);
		Game.Run("frames 2");
		Assert.Equal("chase", Game.Get<FollowCamera>("Main Camera").mode);
		Assert.Equal(1, Game.Get<FollowCamera>("Main Camera").distance);
	}

	[Fact]
	public void SettingsWindowTogglesAndPresetsAreAppliedSavedAndReadBack()
	{
		string prefs = Path.GetTempFileName();
		Game.Start("Brim", prefs);
		Game.Run("frames 1", "gui Game Settings:", "frames 2");
		Assert.Contains("window Settings: 50 FPS", Player.drawn);
		Game.Run("gui Play Music", "frames 1");
		Assert.Equal(0, Game.Get<AudioSource>("RenderingSettings").volume);
		// The Speed preset turns off the minimap, sparks, trail, fog, skybox and trees. After a
		// restart the minimap stays off and heightmapPixelError is 200, both read from the file.
		Game.Run("gui Speed", "frames 1");
		Assert.False(Game.Get<Camera>("MiniMap").enabled);
		Assert.False(Game.Get<ParticleEmitter>("Sparks").emit);
		Assert.False(Game.Get<TrailRenderer>("Trail").enabled);
		Assert.False(RenderSettings.fog);
		Assert.Null(RenderSettings.skybox);
		Assert.Equal(0, Terrain.activeTerrain.treeDistance);
		Game.Run("gui close_button", "frames 2");
		Assert.DoesNotContain("window Settings: 50 FPS", Player.drawn);
		Game.Start("Brim", prefs);
		Game.Run("frames 1");
		Assert.False(Game.Get<Camera>("MiniMap").enabled);
		Assert.Equal(200, Terrain.activeTerrain.heightmapPixelError);
		// Quality brings back the music volume, the trees, the "stars" skybox and the lightmap.
		Game.Run("gui Game Settings:", "frames 1", "gui Quality", "frames 1");
		Assert.Equal(1, Game.Get<AudioSource>("RenderingSettings").volume);
		Assert.Equal(500, Terrain.activeTerrain.treeDistance);
		Assert.Equal("stars", RenderSettings.skybox.name);
		Assert.True(Terrain.activeTerrain.useLightmap);
		// ">>" swaps the button row: "<<" appears and Follow is no longer drawn.
		Game.Run("gui >>", "frames 2");
		Assert.Contains("button <<", Player.drawn);
		Assert.DoesNotContain("button Follow", Player.drawn);
	}

	[Fact]
	public void PauseStopsTimeAndTheKeyResumesIt()
	{
		Game.Start("Brim");
		Game.Run("frames 1", "gui (P)ause", "frames 1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Game.Get<Pause>("Main Camera").paused);
		// One frame of the Pause key brings timeScale back to 1.
		Game.Run("hold Pause", "frames 1");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void FullscreenButtonAndFpsCounter()
	{
		Game.Start("Brim");
		Game.Run("frames 1", "gui Fullscreen", "frames 1");
		Assert.True(Screen.fullScreen);
		// At 50 frames a second the counter reads "50.00 FPS", and the fullscreen button relabels
		// to "Exit Fullscreen".
		Assert.Contains("button 50.00 FPS", Player.drawn);
		Assert.Contains("button Exit Fullscreen", Player.drawn);
	}

	[Fact]
	public void BlastsPushBodiesAwayAndRemoveThemselvesAfterTwoSeconds()
	{
		Game.Start("Brim");
		Bot.enabled = false;
		// A blast 5 units behind on z pushes the buggy forward along z. Within 100 frames, two
		// seconds, it has removed itself, and a second blast at x 20 then pushes the bot.
		Game.Run("frames 1", "spawn HeavyRadialBlast 0 0.5 -5", "frames 1");
		Assert.True(Buggy.rigidbody.velocity.z > 0);
		Game.Run("frames 100");
		Assert.Equal(0, Count("HeavyRadialBlast(Clone)"));
		Game.Run("spawn RadialBlast 20 0.5 -5", "frames 1");
		Assert.True(Bot.rigidbody.velocity.z > 0);
	}

	[Fact]
	public void LoopReplaysItsClipAndTheCursorFollowsTheMouse()
	{
		Game.Start("Brim");
		Game.Run("mouse 300 200", "frames 101");
		// Over 101 frames the loop is expected to play twice.
		Assert.Equal(2, Game.Get<AudioSource>("Loop").plays);
		Assert.False(Screen.showCursor);
		// The cursor texture sits 25 pixels left and below the mouse: 300 gives 275, and 200 gives
		// 175.
		Assert.Equal(275, Game.Get<GUITexture>("Cursor").pixelInset.x);
		Assert.Equal(175, Game.Get<GUITexture>("Cursor").pixelInset.y);
	}

	[Fact]
	public void WaterLiftsBodiesBelowItsSurfaceUntilTheyLeave()
	{
		Game.Start("Brim");
		Rigidbody crate = Game.Get<Rigidbody>("Crate");
		// The crate first sinks, then rises after 60 more frames, and within 400 frames settles
		// between -0.3 and -0.1 at near-zero vertical speed. After it leaves the water it sinks
		// again.
		Game.Run("enter Crate Water", "frames 40");
		Assert.True(crate.velocity.y < 0);
		Game.Run("frames 60");
		Assert.True(crate.velocity.y > 0);
		Game.Run("frames 400");
		Assert.InRange(crate.position.y, -0.3f, -0.1f);
		Assert.InRange(crate.velocity.y, -0.2f, 0.2f);
		Game.Run("leave Crate Water", "frames 40");
		Assert.True(crate.velocity.y < 0);
	}

	[Fact]
	public void WaterKeepsABodyWhileAnyOfItsCollidersIsInAndLetsGoOfOneDestroyedInIt()
	{
		Game.Start("Brim");
		WaterBouyancy water = Game.Get<WaterBouyancy>("Water");
		Rigidbody crate = Game.Get<Rigidbody>("Crate");
		Collider second = crate.gameObject.AddComponent<BoxCollider>();
		Game.Run("enter Crate Water");
		// With two colliders inside, the exit of one keeps the crate lifted. Only when the second
		// collider exits is curBodies emptied.
		water.OnTriggerEnter(second);
		Game.Run("leave Crate Water", "frames 100");
		Assert.True(crate.position.y > -2);
		water.OnTriggerExit(second);
		Assert.Empty(water.curBodies);
		// A rocket destroyed by hitting the crate while inside the water must not be left in
		// curBodies.
		Game.Run("spawn rocket 0 -1 60", "enter rocket(Clone) Water", "frames 1", "hit rocket(Clone) Crate", "frames 2");
		Assert.Empty(water.curBodies);
	}

	[Fact]
	public void BoatMovesWithTheCameraAndItsWakeFollowsSpeed()
	{
		Game.Start("Brim");
		Game.Run("frames 50");
		// The wake emits nothing at rest. Under throttle, edge1 goes above 30 and the waves'
		// random velocity points backward past -2.
		Assert.Equal(0, Game.Get<ParticleEmitter>("edge1").maxEmission);
		Game.Run("axis Vertical 1", "frames 100");
		Assert.True(Game.Get<Rigidbody>("Boat").velocity.z > 5);
		Assert.True(Game.Get<ParticleEmitter>("edge1").maxEmission > 30);
		Assert.True(Game.Get<ParticleEmitter>("waves").rndVelocity.z < -2);
	}

	[Fact]
	public void RReloadsSceneZero()
	{
		Game.Start("Brim");
		// After the buggy has moved, "r" is expected to restore its start position (0, 0.5, 0) and
		// leave "Brim" as the loaded level.
		Game.Run("axis Vertical 1", "frames 50", "axis Vertical 0", "hold r", "frames 1");
		Assert.Equal(new Vector3(0, 0.5f, 0), Buggy.transform.position);
		Assert.Equal("Brim", Application.loadedLevelName);
	}
}
