/*
 * Plays the archery scenes through Game.Start and Game.Run command strings, then checks what the
 * scenes leave behind: materials, positions, sound counts and score fields. The areas covered are
 * the intro and level-select menus, the character choice, the bow console, shooting and reloading,
 * arrow hits by surface, level advance and game over, the in-game dialogs, camera zoom and small
 * effects. Level1 and Shoot are the shared setup. Level1 puts the chosen character on GameMaster
 * in the intro scene before Level1 is loaded, relying on that value surviving the load. Shoot
 * wraps a single press of the fire input in frames.
 */
using UnityEngine;
using Xunit;

public class ArcheryTests
{
	/// <summary>
	/// Reads the "_Emission" entry that SetColor stored on the named object's material, which is
	/// how highlight states are told apart.
	/// </summary>
	static Color Emission(string name) { return Game.Get<Renderer>(name).material.colors["_Emission"]; }

	/// <summary>
	/// The default 2 keeps the plain "head" object, while 1 and 3 swap in other heads, as
	/// CharacterChoiceSwapsTheHeadAndTheMaterial checks.
	/// </summary>
	static Level1State Level1(int character = 2)
	{
		Game.Start("intro");
		Game.Get<master>("GameMaster").SL = character;
		Game.Run("load Level1", "frames 2");
		return new Level1State();
	}

	/// <summary>
	/// Fields are resolved when Level1 builds this object, after the two loading frames, so they
	/// refer to the objects of that load.
	/// </summary>
	class Level1State
	{
		public arrow Master = Game.Get<arrow>("masterarrow");
		public levelsMaster Levels = Game.Get<levelsMaster>("Levels");
	}

	/// <summary>
	/// A frame after the release lets the shot be spawned before the caller inspects it.
	/// </summary>
	static void Shoot() { Game.Run("hold Shoot Arrow", "frames 1", "release Shoot Arrow", "frames 1"); }

	[Fact]
	public void IntroFadesBeatsTheLogoSetsOutTheNamesAndAClickLoadsLevelSelect()
	{
		Game.Start("intro");
		Game.Run("frames 1");
		// Runs in stages: the text emission is checked after 1 and after 41 frames, the black
		// overlay's alpha after 300, and the names after 1100.
		Assert.Equal(Color.yellow, Emission("chooseText"));
		Game.Run("frames 40");
		Assert.Equal(Color.black, Emission("chooseText"));
		Game.Run("frames 259");
		Assert.True(Game.Get<GUITexture>("black").color.a < 0.5f);
		Game.Run("frames 800");
		Assert.True(Game.Get<black>("black").showNames);
		// Four plays of the logo's source are expected by frame 1100.
		Assert.Equal(4, Game.Get<AudioSource>("Logo").plays);
		Assert.True(Game.Get<Camera>("Main Camera").isOrthoGraphic);
		Assert.Equal(new Vector3(71, -5.5f, -5), Commands.Find("Giasu").transform.position);
		Assert.Equal(new Vector3(67, 9, 13), Commands.Find("BowsTitle").transform.position);
		// The same object name "black" is clicked in both scenes: from intro it leads to
		// levelSelect, and from levelSelect back to intro.
		Game.Run("click black", "frames 6");
		Assert.Equal("levelSelect", Application.loadedLevelName);
		Game.Run("frames 1", "click black", "frames 6");
		Assert.Equal("intro", Application.loadedLevelName);
	}

	[Fact]
	public void MenuItemsShowWithTheNamesAndPlayLightsAndLoadsLevel1()
	{
		Game.Start("intro");
		Game.Run("frames 1");
		// The play item stays hidden in the first frame while the title shows, and it is only
		// enabled once the names are out.
		Assert.False(Game.Get<Renderer>("play").enabled);
		Assert.True(Game.Get<Renderer>("title").enabled);
		Game.Run("frames 1100", "over play");
		Assert.True(Game.Get<Renderer>("play").enabled);
		Assert.Equal(Color.yellow, Emission("play"));
		Game.Run("out play");
		Assert.Equal(Color.black, Emission("play"));
		Game.Run("click play");
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void ChoosingACharacterSpinsItLightsItsNameAndTheChoiceSurvivesLoads()
	{
		Game.Start("levelSelect");
		Game.Run("over Susil", "frames 10");
		// Hovering for ten frames is expected to turn the character past 9 degrees of yaw.
		Assert.True(Commands.Find("Susil").transform.eulerAngles.y > 9);
		Game.Run("click Susil");
		Assert.Equal(Color.yellow, Emission("SusilName"));
		Assert.Equal(Color.black, Emission("GiasuName"));
		Game.Run("load Level1", "frames 1");
		// Clicking Susil in levelSelect must leave SL at 4 after Level1 loads, which is the value
		// Level1(4) would set directly.
		Assert.Equal(4, Game.Get<master>("GameMaster").SL);
	}

	[Fact]
	public void CharacterChoiceSwapsTheHeadAndTheMaterial()
	{
		Level1(1);
		// Character 1 brings in a "ghead" clone and the silver material and removes "head".
		// Character 3 brings in "nhead" and copper. Character 2 keeps "head".
		Assert.NotNull(Player.objects.Find(o => o.name == "ghead(Clone)"));
		Assert.Null(Player.objects.Find(o => o.name == "head"));
		Assert.Equal("silver", Game.Get<Renderer>("character").material.name);
		Level1(3);
		Assert.NotNull(Player.objects.Find(o => o.name == "nhead(Clone)"));
		Assert.Equal("copper", Game.Get<Renderer>("character").material.name);
		Level1(2);
		Assert.NotNull(Player.objects.Find(o => o.name == "head"));
	}

	[Fact]
	public void ConsoleRaisesAndLowersStrengthAndArmsByMouseAndKeys()
	{
		Level1State game = Level1();
		// Five frames with button1 held raise strength by one step, to 6. One press of Decrease
		// Strength brings it back to 5. Across those two values aspeed moves by 5 (13 to 8).
		Game.Run("down button1", "frames 5", "up button1");
		Assert.Equal(6, Game.Get<arrowConsole>("button1").bowstren);
		Assert.Equal(13, game.Master.aspeed);
		Assert.Equal(1.1f, Commands.Find("bow").transform.localScale.x, 3);
		Assert.Equal(1, Game.Get<AudioSource>("console").plays);
		Game.Run("hold Decrease Strength", "frames 1", "release Decrease Strength");
		Assert.Equal(5, Game.Get<arrowConsole>("button1").bowstren);
		Assert.Equal(8, game.Master.aspeed);
		// The key and the mouse button each add one to armsrotat, giving 7. Bow Down then takes
		// one off.
		Game.Run("hold Bow Up", "frames 1", "release Bow Up", "down button3", "frames 1", "up button3");
		Assert.Equal(7, Game.Get<arrowConsole>("button3").armsrotat);
		Game.Run("hold Bow Down", "frames 1", "release Bow Down");
		Assert.Equal(6, Game.Get<arrowConsole>("button3").armsrotat);
		Game.Run("over button4");
		// Hover and out swap the material by name between "Hover" and "Idle".
		Assert.Equal("Hover", Game.Get<Renderer>("button4").material.name);
		Game.Run("out button4");
		Assert.Equal("Idle", Game.Get<Renderer>("button4").material.name);
	}

	[Fact]
	public void StrengthStaysWithin0And35AndArmsWithin0And25()
	{
		Level1();
		// 400 frames of holding far exceeds the range, so the asserted values are the clamps: 35
		// and 25 at the top, and 0 and 0 at the bottom with button5 and button4 held down.
		Game.Run("hold Increase Strength", "hold Bow Up", "frames 400", "release Increase Strength", "release Bow Up");
		Assert.Equal(35, Game.Get<arrowConsole>("button1").bowstren);
		Assert.Equal(25, Game.Get<arrowConsole>("button3").armsrotat);
		Game.Run("down button5", "down button4", "frames 400");
		Assert.Equal(0, Game.Get<arrowConsole>("button1").bowstren);
		Assert.Equal(0, Game.Get<arrowConsole>("button3").armsrotat);
	}

	[Fact]
	public void ShootingFiresAnArrowForwardAndReloads()
	{
		Level1State game = Level1();
		Shoot();
		Rigidbody shot = Game.Get<Rigidbody>("ArrowPrefab(Clone)");
		// The arrow leaves along negative x at about 8, within one decimal.
		Assert.Equal(-8, shot.velocity.x, 1);
		Assert.Equal(5, game.Master.arrowsleft);
		Assert.Equal(1, Game.Get<AudioSource>("bow").plays);
		// The arrows meter is expected at -20.76 with five arrows left.
		Assert.Equal(-20.76f, Commands.Find("arrowsmeter").transform.localPosition.x, 2);
		Assert.True(game.Master.reloadstart);
		Game.Run("frames 100");
		Assert.False(game.Master.reloadstart);
		// After the 100-frame reload clears reloadstart, clicking button2 also fires, dropping the
		// count to 4.
		Game.Run("click button2", "frames 1");
		Assert.Equal(4, game.Master.arrowsleft);
		Game.Run("frames 100");
		// Halving the time scale must not block the next shot, which takes the count to 3.
		Time.timeScale = 0.5f;
		Shoot();
		Assert.Equal(3, game.Master.arrowsleft);
	}

	[Fact]
	public void NoShotWhileReloadingOrWithNoArrows()
	{
		Level1State game = Level1();
		Shoot();
		// The second Shoot and the button2 click come during the reload and are both ignored,
		// leaving 5.
		Shoot();
		Game.Run("click button2", "frames 1");
		Assert.Equal(5, game.Master.arrowsleft);
		Game.Run("frames 100");
		// With no arrows left, neither input fires, so the single clone from the first shot is the
		// only arrow.
		game.Master.arrowsleft = 0;
		Shoot();
		Game.Run("click button2", "frames 1");
		Assert.Equal(0, game.Master.arrowsleft);
		Assert.Single(Player.objects.FindAll(o => o.name == "ArrowPrefab(Clone)"));
	}

	[Fact]
	public void ArrowsFaceTheirFlightSoundAndScoreByRing()
	{
		Level1State game = Level1();
		Shoot();
		// The arrow's sound has not played on release and is expected to have played once within
		// the next 11 frames.
		Assert.Equal(0, Game.Get<AudioSource>("ArrowPrefab(Clone)").plays);
		Game.Run("frames 11");
		Assert.Equal(1, Game.Get<AudioSource>("ArrowPrefab(Clone)").plays);
		// A positive pitch means the nose has turned down along the flight.
		Assert.True(Commands.Find("ArrowPrefab(Clone)").transform.eulerAngles.x > 0);
		// A ring3 hit scores 2, moves the score meter to -12.58, plays the target sound, removes
		// the arrow's collider and parents the arrow to the ring.
		Game.Run("hit ArrowPrefab(Clone) ring3", "frames 1");
		Assert.Equal(2, game.Levels.thislevelScore);
		Assert.Equal(-12.58f, Commands.Find("scoreMeter").transform.localPosition.x, 2);
		Assert.Equal(1, Game.Get<AudioSource>("target").plays);
		Assert.Null(Game.Get<Collider>("ArrowPrefab(Clone)"));
		Assert.Equal("ring3", Commands.Find("ArrowPrefab(Clone)").transform.parent.name);
		Game.Run("frames 100");
		Shoot();
		// A wood hit makes the arrow kinematic and plays the Levels source. A ground hit plays the
		// ground source and sets arrhitcheck instead.
		Game.Run("hit ArrowPrefab(Clone) wood", "frames 1");
		Assert.True(Game.Get<Rigidbody>("ArrowPrefab(Clone)").isKinematic);
		Assert.Equal(1, Game.Get<AudioSource>("Levels").plays);
		Game.Run("frames 100");
		Shoot();
		Game.Run("hit ArrowPrefab(Clone) ground");
		Assert.Equal(1, Game.Get<AudioSource>("ground").plays);
		Assert.True(game.Master.arrhitcheck);
	}

	[Fact]
	public void PaddlesSwingAndKeepArrowsThatStayLoose()
	{
		Level1State game = Level1();
		Shoot();
		// A paddle hit parents the arrow to the paddle and removes its Rigidbody, so it turns with
		// the paddle.
		Game.Run("hit ArrowPrefab(Clone) paddle", "frames 1");
		Assert.Equal("paddle", Commands.Find("ArrowPrefab(Clone)").transform.parent.name);
		Assert.Null(Game.Get<Rigidbody>("ArrowPrefab(Clone)"));
		Assert.Equal(1, Game.Get<AudioSource>("Levels").plays);
		game.Levels.paddle1.GetComponent<paddle>().rotateOn = true;
		game.Levels.target.GetComponent<target>().rotateOn = true;
		Game.Run("frames 30");
		// After 30 frames both are at 15 degrees. Twenty frames later the paddle is at 5, which
		// fits half a degree a frame turning back at 15. swingdir is expected to go from 3 to 1
		// over the same span.
		Assert.Equal(15, game.Levels.paddle1.transform.eulerAngles.x, 1);
		Assert.Equal(15, game.Levels.target.transform.eulerAngles.y, 1);
		Assert.Equal(3, game.Levels.target.GetComponent<target>().swingdir);
		Game.Run("frames 20");
		Assert.Equal(5, game.Levels.paddle1.transform.eulerAngles.x, 1);
		Assert.Equal(1, game.Levels.target.GetComponent<target>().swingdir);
	}

	[Fact]
	public void ALevelScoreOver23AdvancesAndClearsTheArrowsBelowItRepeats()
	{
		Level1State game = Level1();
		// Six ring1 hits total 24, so 4 each. That is over 23, so the level advances to 2, the
		// arrows reset to 6 and the stuck arrows are cleared.
		for (int i = 0; i < 6; i++)
		{
			Shoot();
			Game.Run("hit ArrowPrefab(Clone) ring1", "frames 100");
		}
		Assert.Equal(2, game.Levels.level);
		Assert.Equal(24, game.Levels.totalScore);
		Assert.Equal(6, game.Master.arrowsleft);
		Assert.Null(Player.objects.Find(o => o.name == "ArrowPrefab(Clone)"));
		Assert.Equal(new Vector3(-30, 5.7f, -6.2f), game.Levels.targFrame.transform.localPosition);
		Assert.Equal(0.28f, game.Levels.levelnum.mainTextureOffset.x);
		// Five ring1 hits and one ground hit total 20, under 24. The level repeats: totalScore
		// stays at the previous 24, thislevelScore returns to 0, and levelIntro is moved into
		// view.
		for (int i = 0; i < 6; i++)
		{
			Shoot();
			Game.Run(i < 5 ? "hit ArrowPrefab(Clone) ring1" : "hit ArrowPrefab(Clone) ground", "frames 100");
		}
		Assert.Equal(2, game.Levels.level);
		Assert.Equal(24, game.Levels.totalScore);
		Assert.Equal(0, game.Levels.thislevelScore);
		Assert.Equal(new Vector3(-0.15f, 10, -2), game.Levels.levelIntro.transform.localPosition);
	}

	[Fact]
	public void Level7IsGameOverWithTheFinalScoreDigitsAndABlockedConsole()
	{
		Level1State game = Level1();
		// Forcing an advance from level 6 reaches 7, the game-over state, within 26 frames.
		game.Levels.level = 6;
		game.Levels.totalScore = 123;
		game.Levels.advanceLevel = true;
		Game.Run("frames 26");
		Assert.Equal(7, game.Levels.level);
		Assert.Equal(1, Game.Get<AudioSource>("gameover").plays);
		Assert.True(Game.Get<score>("scoreinfo").gameover);
		Assert.Equal(new Vector3(51, -19, -24), game.Levels.consoleBlocker.transform.localPosition);
		// The digits 1, 2 and 3 of 123 are expected at x offsets 0, 1/8 and 2/8. The vectors are
		// compared through ToString, so equality is on the formatted text rather than exact
		// floats.
		Assert.Equal(new Vector2(0, 0.5f).ToString(), Game.Get<Renderer>("hunds").material.mainTextureOffset.ToString());
		Assert.Equal(new Vector2(1 / 8f, 0.5f).ToString(), Game.Get<Renderer>("tens").material.mainTextureOffset.ToString());
		Assert.Equal(new Vector2(2 / 8f, 0.5f).ToString(), Game.Get<Renderer>("ones").material.mainTextureOffset.ToString());
	}

	[Fact]
	public void MenusOpenAndAnswerTheQuitRestartAndInfoDialogs()
	{
		Level1State game = Level1();
		// The quit dialog moves "restart" to y -10, and "no" moves it back to -30. Through the
		// restart button, "yes" sets repeatLevel and empties the quiver.
		Game.Run("click quitButton");
		Assert.Equal(new Vector3(-35, -10, -3), Commands.Find("restart").transform.localPosition);
		Assert.False(Game.Get<Restart>("yes").level);
		Game.Run("click no");
		Assert.Equal(new Vector3(-35, -30, -3), Commands.Find("restart").transform.localPosition);
		Game.Run("click restartButton", "click yes");
		Assert.True(game.Levels.repeatLevel);
		Assert.Equal(0, game.Master.arrowsleft);
		// Opening info after backing out of quit leaves "restart" hidden. Clicking the info panel
		// moves it to x -100, and the Info key brings it back.
		Game.Run("click quitButton", "click back", "click infoButton");
		Assert.Equal(new Vector3(-35, -30, -3), Commands.Find("restart").transform.localPosition);
		Assert.Equal(new Vector3(-0.6f, 10.7f, -7), Commands.Find("info").transform.localPosition);
		Game.Run("click info");
		Assert.Equal(new Vector3(-100, 0, 0), Commands.Find("info").transform.localPosition);
		Game.Run("hold Info", "frames 1", "release Info");
		Assert.Equal(new Vector3(-0.6f, 10.7f, -7), Commands.Find("info").transform.localPosition);
		Game.Run("click fullscreenButton", "over quitButton");
		Assert.True(Screen.fullScreen);
		// Hovering quitButton is expected to set the material alpha to 100.
		Assert.Equal(100, Game.Get<Renderer>("quitButton").material.color.a);
		Game.Run("click levelIntro");
		Assert.Equal(0.5f, game.Levels.levelIntro.renderer.material.mainTextureOffset.y);
		// At level 7 quitButton loads intro directly. At other levels it needs "yes", which is
		// checked on a fresh Level1.
		game.Levels.level = 7;
		Game.Run("click quitButton");
		Assert.Equal("intro", Application.loadedLevelName);
		Level1();
		Game.Run("click quitButton", "click yes");
		Assert.Equal("intro", Application.loadedLevelName);
	}

	[Fact]
	public void CameraZoomFollowsTheScreenAndTheKeys()
	{
		Level1();
		Game.Run("frames 1");
		Assert.Equal(15, Game.Get<Camera>("Main Camera").orthographicSize);
		// Zoom starts at 15, goes to 17.8 after two frames of "=" on a 1920x1080 screen, and goes
		// to 10.2 after two frames of "-" on 1024x768.
		Game.Run("screen 1920 1080", "hold =", "frames 2", "release =");
		Assert.Equal(17.8f, Game.Get<Camera>("Main Camera").orthographicSize, 3);
		Game.Run("screen 1024 768", "hold [-]", "frames 2");
		Assert.Equal(10.2f, Game.Get<Camera>("Main Camera").orthographicSize, 3);
	}

	[Fact]
	public void ConsoleSoundFollowsAudioclip()
	{
		Level1();
		// The clip name is expected to follow the number as "click" plus audioclip.
		Game.Get<consoleAudioMaster>("console").audioclip = 3;
		Game.Run("frames 1");
		Assert.Equal("click3", Game.Get<AudioSource>("console").clip.name);
	}

	[Fact]
	public void FlutterStepsTheTextureEveryTenthOfASecond()
	{
		Level1();
		// Sixteen frames are expected to step the flag's offset to 0.75.
		Game.Run("frames 16");
		Assert.Equal(0.75f, Game.Get<Renderer>("flag").material.mainTextureOffset.x, 3);
	}

	[Fact]
	public void AProjectileHitSpawnsTheImpactTurnedToTheNormal()
	{
		Level1();
		// The projectile spawned at x 3 hits the ground and leaves one impact at (3, -7.5, 0)
		// facing up. The following wood-to-ground hit must not add a second impact.
		Game.Run("spawn proj 3 0 0", "hit proj(Clone) ground", "hit wood ground");
		GameObject impact = Commands.Find("impact(Clone)");
		Assert.Equal(new Vector3(3, -7.5f, 0), impact.transform.position);
		Assert.Equal(Vector3.up, impact.transform.up);
		Assert.Single(Player.objects.FindAll(o => o.name == "impact(Clone)"));
	}
}
