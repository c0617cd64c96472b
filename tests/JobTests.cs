// One test a job of the game, played from Title through the example's scenes.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test gets a new instance, so GameTest's constructor resets the static engine and gives it
/// an empty prefs file. The assembly attribute in GameTest runs the tests one at a time because
/// they all share that static state.
/// </summary>
public class JobTests : GameTest
{
	[Fact]
	public void TitleMakesManagersOnceAndAnimates()
	{
		// Thirteen seconds lets the title animations reach the resting values checked below.
		Do("wait 13");
		Assert.Equal(-50f, O("bottomButtons").transform.position.z);
		Assert.Equal(3.1f, O("title logo").transform.localScale.x, 3);
		Assert.True(O("titleText(Clone)").renderer.material.color.a < 0.01f);
		// Loading Title again must not add a second GameManager or AudioManager or restart the
		// title music, which is why each is counted once after the reload.
		Engine.LoadScene("Title");
		Do("wait 1");
		Assert.Single(Engine.AllObjects, g => g.name == "GameManager");
		Assert.Single(Engine.AllObjects, g => g.name == "AudioManager");
		Assert.Equal(1, Count("sound: titleMusic"));
	}

	[Fact]
	public void PlayLoadsProgressThenMain()
	{
		// Saved(3) gives all 30 levels three stars, and LevelStars[30] checks that the last entry
		// of the save was read back.
		PlayerPrefs.SetString("saveGame", Saved(3));
		Do("wait 0.5", "tap play", "wait 0.5");
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.Equal(3, GM.LevelStars[30]);
	}

	[Fact]
	public void SoundToggleMutesAndIsKept()
	{
		// A mute is stored as the "audio" pref set to -1. Boot restarts from Title with prefs
		// kept, so the game starts muted again, and a second tap unmutes it.
		Do("wait 0.5", "tap audioButtonTitle");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(-1, PlayerPrefs.GetInt("audio"));
		Assert.False(On("hud left sound on"));
		Boot();
		Do("wait 0.5");
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(On("hud left sound on"));
		Do("tap audioButtonTitle");
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void CreditsOpenFourToThreeAndClose()
	{
		Do("wait 0.5", "tap creditsButton");
		Rect r = O("creditsAndroidGUI").guiTexture.pixelInset;
		// An 800 by 600 inset centred on its origin is the four-to-three credits panel.
		Assert.Equal((-400f, -300f, 800f, 600f), (r.x, r.y, r.width, r.height));
		Do("tap closeCredits", "wait 0.1");
		Assert.Null(O("creditsAndroid(Clone)"));
	}

	[Fact]
	public void SwipeSlidesOneBox()
	{
		// One swipe of 100 pixels to the left moves the slider to x -20 and selects box 2. A swipe
		// of 100 to the right, started on a planet, brings it back to 0 and box 1.
		Do("wait 0.5", "tap play", "wait 1", "drag -100 0 levelSelectBG", "wait 1");
		Assert.Equal(-20f, O("sunSlider").transform.position.x, 3);
		Assert.Equal(2, GM.boxSelected);
		Do("drag 100 0 planet3", "wait 1");
		Assert.Equal(0f, O("sunSlider").transform.position.x, 3);
		Assert.Equal(1, GM.boxSelected);
	}

	[Fact]
	public void TapOnUnlockedPlanetLoadsItsLevel()
	{
		// No save is set here. Neither the tap on planet2 nor a drag that starts on planet1 loads
		// a level; only a plain tap on planet1 loads Level1_1.
		Do("wait 0.5", "tap play", "wait 2", "tap planet2", "drag 0 60 planet1", "wait 0.5");
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.Equal(0.05f, O("planet10").transform.localScale.x, 3);
		Do("tap planet1", "wait 0.5");
		Assert.Equal("Level1_1", Application.loadedLevelName);
		Assert.Equal((1, 1), (GM.currentBox, GM.currentLevel));
	}

	[Fact]
	public void BackReloadsMainOnceAndQuitSaves()
	{
		Do("wait 0.5", "tap play", "wait 1");
		// boxGrow is set by hand so the test can show that Back clears it. The count of 2 is one
		// load of Main from play and one from Back.
		GM.boxGrow = 3;
		Do("tap buttonBack", "wait 0.5");
		Assert.Equal(2, Count("load: Main"));
		Assert.Equal(0, GM.boxGrow);
		Assert.False(PlayerPrefs.HasKey("saveGame"));
		Do("quit");
		// Quit writes the save even though none existed: a leading 0, then 0 stars for each of the
		// 30 levels.
		Assert.Equal("0" + string.Concat(Enumerable.Repeat("|0", 30)), PlayerPrefs.GetString("saveGame"));
	}

	[Fact]
	public void LevelStartZoomsSwingsHudCalibratesAndShowsAd()
	{
		// The tilt is given before the level so that the level start calibrates on it. The vector
		// (0.6, 0, -0.8) has length 1, so the calibrated reading is (0, 0, -1).
		Do("tilt 0.6 0 -0.8");
		Level();
		Assert.Equal(10f, Camera.main.orthographicSize);
		Assert.True(Heard("levelStartSound"));
		Assert.Equal(180f, O("hud_bottom").transform.localEulerAngles.y, 1);
		Assert.Equal(-1f, (GM.calibrationQuat * Input.acceleration).z, 3);
		Assert.Equal("ad: shown", Engine.Events.Last(e => e.StartsWith("ad:")));
		Do("wait 7");
		Assert.Equal("ad: removed", Engine.Events.Last(e => e.StartsWith("ad:")));
	}

	[Fact]
	public void TiltPushesShipAndCalibrateZeroesIt()
	{
		Level();
		Launch("100 0");
		// After 0.3 seconds of flight, a tilt of 0.6 on y shows up as a force of 6 on the ship's
		// ConstantForce. Calibrating from the left menu then brings the force to about zero.
		Do("wait 0.3", "tilt 0 0.6 -0.8", "wait 0.05");
		Assert.Equal(6f, Ship.constantForce.force.y, 2);
		Do("tap hud left arrow", "wait 0.1", "tap hud left quit bubble");
		Assert.True(Ship.constantForce.force.magnitude < 0.01f);
	}

	[Fact]
	public void DragLaunchesAndNudgeCostsFuel()
	{
		Level();
		Launch("100 0");
		Do("wait 0.3");
		Assert.False(LM.inPlanet);
		Assert.True(Ship.rigidbody.velocity.x > 5);
		float fuel = LM.fuel;
		Launch("0 100");
		// The range allows a little drain on top of the nudge's cost of 10.
		Assert.InRange(fuel - LM.fuel, 10f, 10.5f);
		Assert.True(Ship.rigidbody.velocity.y > 5);
		Assert.True(Heard("nudgeSound"));
		Assert.NotNull(O("nudgeFuelLoss(Clone)"));
	}

	[Fact]
	public void FuelDrainsGaugeFollowsAndAlarmsUnderTen()
	{
		Level();
		Do("wait 1");
		// Fuel stays at 100 while the ship sits on its planet and drains only in flight. The
		// gauge's y scale is fuel / 100 * 0.3125, so 99.2 fuel gives about 0.31.
		Assert.Equal(100f, LM.fuel);
		Launch("100 0");
		Do("wait 0.6");
		Assert.InRange(100f - LM.fuel, 0.5f, 1f);
		Assert.Equal(LM.fuel / 100 * 0.3125f, O("gaugeParent").transform.localScale.y, 2);
		Assert.False(Camera.main.audio.isPlaying);
		// Fuel just under 10 starts the alarm on the camera's audio and turns the fuel bubble red,
		// which the test checks as green below 0.2.
		LM.fuel = 9.9f;
		Do("wait 0.1");
		Assert.True(Camera.main.audio.isPlaying);
		Assert.True(O("hud bottom fuel bubble").renderer.material.color.g < 0.2f);
	}

	[Fact]
	public void PinchZoomsBetweenFiveAndTwenty()
	{
		Level();
		// The zoom is clamped to 5 and 20, and the ship's touch radius follows it as size / 5: 1
		// at size 5 and 4 at size 20. Two pinches of -180 are more than enough to reach the upper
		// limit.
		Do("pinch 200");
		Assert.Equal(5f, Camera.main.orthographicSize);
		Assert.Equal(1f, O("spaceshipClick").GetComponent<SphereCollider>().radius, 3);
		Do("pinch -180", "pinch -180");
		Assert.Equal(20f, Camera.main.orthographicSize);
		Assert.Equal(4f, O("spaceshipClick").GetComponent<SphereCollider>().radius, 3);
		Assert.Equal(6.4f, O("hud_top").transform.localScale.x, 3);
	}

	[Fact]
	public void LandingRefuelsAndPicksUpFriend()
	{
		// A launch to the right lands on planet 1 at (8, 0, 0) within 3 seconds, and that landing
		// also shows one more ad.
		Level();
		int ads = Count("ad: shown");
		Launch("100 0");
		Do("wait 3");
		Assert.Equal((1, 100f, 1), (LM.lastPlanetVisited, LM.fuel, LM.pickedUpFriends));
		Assert.Equal(new Vector3(8, 0, 0), Ship.transform.position);
		Assert.True(Heard("friendPickupSound"));
		Assert.True(On("star gold1"));
		Assert.False(On("arrow1"));
		Assert.Equal(ads + 1, Count("ad: shown"));
	}

	[Fact]
	public void PickupsFillChargesAndTicks()
	{
		Level();
		// Fuel is set to 40 so the test can see the fuel pickup refill it; some drain keeps the
		// result between 85 and 90.
		Launch("-100 0");
		LM.fuel = 40;
		Do("wait 1.6");
		Assert.Equal((1, 1, 1, 3, 5), (LM.cloakCharge, LM.mapCharge, LM.splosionCharge, LM.lives, LM.shieldCharge));
		Assert.InRange(LM.fuel, 85f, 90f);
		Assert.True(On("hud top cloak on 1"));
		Assert.False(On("hud top cloak on 2"));
		Assert.True(On("hud top fire on 1"));
		Assert.Null(O("pickup_cloak"));
		Assert.NotNull(O("pickup_life"));
	}

	[Fact]
	public void CloakSpendsChargeAndWearsOff()
	{
		Level();
		Launch("-100 0");
		// The cloak charge spent here is the one picked up in the first 0.6 seconds of this
		// leftward flight. 14 seconds is long enough for the cloak to wear off.
		Do("wait 0.6", "tap cloakButton");
		Assert.Equal((0, true), (LM.cloakCharge, LM.cloaked));
		Assert.Equal(0.4f, O("ship").renderer.material.color.a, 3);
		Assert.True(Heard("cloakSound"));
		Do("wait 14");
		Assert.False(LM.cloaked);
		Assert.Equal(1f, O("ship").renderer.material.color.a);
	}

	[Fact]
	public void MapZoomsOutAndCloseRestores()
	{
		Level();
		Launch("-100 0");
		Do("wait 0.6");
		// A second tap while the map zooms out spends nothing and keeps the play zoom to restore.
		LM.mapCharge = 2;
		Do("tap mapButton", "wait 0.05", "tap mapButton", "wait 0.5");
		Assert.Equal((1, true, 0f), (LM.mapCharge, GM.mapOn, Time.timeScale));
		Assert.Equal(25f, Camera.main.orthographicSize, 3);
		Assert.True(On("you are here"));
		Do("tap closeMap");
		// Closing the map restores the play zoom of 10 and unpauses time.
		Assert.Equal((false, 1f, 10f), (GM.mapOn, Time.timeScale, Camera.main.orthographicSize));
		Assert.False(On("you are here"));
		// A level left from the left menu with the map open starts again with the map closed.
		Do("tap mapButton", "wait 0.5", "tap hud left arrow", "wait 0.1", "tap restart", "wait 0.5");
		Assert.False(GM.mapOn);
	}

	[Fact]
	public void LeftMenuPausesAndRestartReloads()
	{
		Level();
		// The left arrow toggles the menu, and time is paused only while the menu is open. Restart
		// makes the second load of Level1_2, which Level() loaded first.
		Do("tap hud left arrow", "wait 0.1");
		Assert.Equal((true, 0f), (LM.leftMenuIsOpen, Time.timeScale));
		Do("tap hud left arrow", "wait 0.1");
		Assert.Equal((false, 1f), (LM.leftMenuIsOpen, Time.timeScale));
		Do("tap hud left arrow", "wait 0.1", "tap restart", "wait 0.2");
		Assert.Equal(2, Count("load: Level1_2"));
	}

	[Fact]
	public void SunHitCostsShieldBar()
	{
		Level();
		// Hitting the sun costs one of five shield bars but no life.
		Launch("0 -100");
		Do("wait 1");
		Assert.Equal((4, 3), (LM.shieldCharge, LM.lives));
		Assert.True(On("hud bottom shield bar 4"));
		Assert.False(On("hud bottom shield bar 5"));
		Assert.True(Heard("shieldHitSound"));
		Assert.NotNull(O("sunSplode(Clone)"));
	}

	[Fact]
	public void BlackHolePullsSlowsAndKills()
	{
		Level();
		// The black hole slows time to 0.3 and shakes the camera before it kills the ship, taking
		// lives from 3 to 2.
		Launch("-100 -100");
		Do("wait 0.9");
		Assert.Equal(0.3f, Time.timeScale, 3);
		Assert.True(LM.shaking);
		Assert.True(Heard("blackHoleSound"));
		Do("wait 2");
		Assert.Equal((2, true), (LM.lives, LM.hasDied));
	}

	/// <summary>
	/// Each case sets how much the bounce multiplies the launch speed and what it scores: the
	/// galaxy bumper triples the speed and gives 100, a wall adds a tenth, and a star bumper keeps
	/// the speed.
	/// </summary>
	[Theory]
	[InlineData("100 100", "galaxyBounce1", 3f, 100f)]
	[InlineData("-100 0", "wallBounceSound1", 1.1f, 0f)]
	[InlineData("-100 100", "starBounce1", 1f, 0f)]
	public void BumpersAndWallsBounceWithSound(string drag, string sound, float speedUp, float score)
	{
		Level();
		Launch(drag);
		float speed = Ship.rigidbody.velocity.magnitude;
		// Steps of 0.017 seconds are taken until the bounce sound is heard, for at most 200 steps
		// (3.4 seconds), so the speed is read just after the bounce.
		for (int i = 0; i < 200 && !Heard(sound); i++)
		{
			Do("wait 0.017");
		}
		Assert.True(Heard(sound));
		Assert.Equal(speed * speedUp, Ship.rigidbody.velocity.magnitude, 1);
		Assert.Equal(score, LM.levelScore);
	}

	[Fact]
	public void AsteroidsRunTheirLaneRespawnAndOrbit()
	{
		Level();
		// The three asteroid clones settle in their lane at x 11 to 12 and move up at 5. A y that
		// drops over a second means a rock was put back at the start of the lane.
		GameObject[] rocks = Engine.AllObjects.Where(g => g.name.StartsWith("asteroid") && g.name.EndsWith("(Clone)")).ToArray();
		Assert.Equal(3, rocks.Length);
		Vector3 orbit = O("asteroidOrbit").transform.position;
		Do("wait 4");
		Assert.All(rocks, r => Assert.InRange(r.transform.position.x, 11f, 12f));
		Assert.All(rocks, r => Assert.Equal(new Vector3(0, 5, 0), r.rigidbody.velocity));
		Assert.NotEqual(orbit, O("asteroidOrbit").transform.position);
		bool respawned = false;
		for (int i = 0; i < 10; i++)
		{
			float[] was = rocks.Select(r => r.transform.position.y).ToArray();
			Do("wait 1");
			respawned |= rocks.Where((r, k) => r.transform.position.y < was[k]).Any();
		}
		Assert.True(respawned);
		O("asteroidOrbit").GetComponent<asteroidOrbit>().DestroyAsteroid();
		Do("wait 0.1");
		// Destroying the orbiting asteroid scores 200 and removes its orbiter.
		Assert.Equal(200f, LM.levelScore);
		Assert.NotNull(O("score200(Clone)"));
		Assert.Null(O("asteroidOrbiter"));
	}

	[Fact]
	public void StickyWeldsOnAndDiesOnLanding()
	{
		Level();
		// A launch down and to the right gets the sticky stuck on the ship. Landing after the
		// launch up and to the left destroys it for 500 and stops its sound.
		Launch("100 -100");
		Do("wait 0.6");
		Assert.True(O("stickyTrigger").GetComponent<stickyTrigger>().isStuck);
		Assert.True(O("stickyStuckSound").audio.isPlaying);
		Launch("-100 100");
		Do("wait 2");
		Assert.Null(O("stickyBigPrefab"));
		Assert.Equal(500f, LM.levelScore);
		Assert.NotNull(O("score500(Clone)"));
		Assert.False(O("stickyStuckSound").audio.isPlaying);
	}

	[Fact]
	public void EnemySquadSpawnsLockedOnAndScores()
	{
		Level();
		Launch("100 0");
		// The squad of two spawns once the ship leaves planet 1, and each enemy moves at 8 to 12.
		// Destroying both scores 1600 in all, and it drops planet_2's shield and makes its
		// collider a trigger.
		Do("wait 3");
		Launch("100 0");
		Do("wait 0.3");
		GameObject[] squad = Engine.AllObjects.Where(g => g.name == "enemy").ToArray();
		Assert.Equal(2, squad.Length);
		Assert.True(O("enemyNearSound").audio.isPlaying);
		Assert.All(squad, e => Assert.InRange(e.rigidbody.velocity.magnitude, 7.99f, 12.01f));
		foreach (GameObject e in squad)
		{
			e.GetComponent<enemy>().destroyEnemyTrigger();
		}
		Do("wait 0.1");
		Assert.Equal(1600f, LM.levelScore);
		Assert.False(O("enemyNearSound").audio.isPlaying);
		Assert.False(O("planet_2").transform.Find("planetShield").renderer.enabled);
		Assert.True(O("planet_2").collider.isTrigger);
	}

	[Fact]
	public void FlailFollowsShipThenParks()
	{
		Level();
		Launch("-100 0");
		// At 1.7 seconds the flail sits exactly on the ship. After 25 more seconds it is parked at
		// y 500.
		Do("wait 1.7");
		Assert.Equal(Ship.transform.position, O("spaceFlail1").transform.position);
		Do("wait 25");
		Assert.Equal(500f, O("spaceFlail1").transform.position.y);
	}

	[Fact]
	public void WormholeCarriesShipToItsPair()
	{
		Level();
		Launch("100 0");
		Do("wait 3");
		Launch("0 100");
		// An upward launch from planet 1 goes through the wormhole and comes out near x -12 on the
		// z = 0 plane. The sound plays only once.
		Do("wait 1.2");
		Vector3 p = Ship.transform.position;
		Assert.InRange(p.x, -12.5f, -11.5f);
		Assert.Equal(0f, p.z);
		Assert.False(LM.worming);
		Assert.Equal(1, Count("sound: wormholeSound"));
	}

	[Fact]
	public void StormShortsOutScanner()
	{
		Level();
		Launch("100 0");
		Do("wait 3");
		// A short push down from planet 1 enters the storm and turns on camera2. Flying out and
		// waiting 8 seconds turns it off again, restores the main camera's full culling mask of -1
		// and plays the static at least six times.
		Launch("0 -60");
		Do("wait 0.55");
		Assert.True(Heard("eStormEnter"));
		Assert.True(O("camera2").active);
		Launch("0 100");
		Do("wait 8");
		Assert.False(O("camera2").active);
		Assert.Equal(-1, Camera.main.cullingMask);
		Assert.True(Count("sound: eStormStatic") >= 6);
	}

	[Fact]
	public void EndPlanetAwardsStarsBonusesAndSaves()
	{
		Level();
		// Flying up from the start planet passes Level1_2 with 2 stars and 60000 points. The save
		// reads "0|1|2|1|": level 1 and level 3 keep the star from Level(), and level 2 now has 2.
		Launch("0 100");
		Do("wait 3");
		Assert.True(LM.passedLevel);
		Assert.Equal((2, 60000f, 60000f), (GM.LevelStars[2], LM.levelScore, GM.PlayerScores[2]));
		Assert.True(On("hud end good job"));
		Assert.True(On("hud end new high score"));
		Assert.True(Heard("passSound"));
		Assert.StartsWith("0|1|2|1|", PlayerPrefs.GetString("saveGame"));
		// A score of 60000 needs the thousands comma.
		Assert.True(O("scoreTotal").transform.Find("comma 1000").renderer.enabled);
	}

	/// <summary>
	/// planet2 leads straight to Level1_3, while planet10 goes through Interim and back to Main.
	/// </summary>
	[Theory]
	[InlineData("planet2", "Level1_3", "Level1_3")]
	[InlineData("planet10", "Interim", "Main")]
	public void NextGoesOnOrThroughInterim(string planet, string via, string scene)
	{
		Level(planet);
		Launch("0 100");
		Do("wait 3", "tap nextLevel", "wait 0.5");
		Assert.Contains("load: " + via, Engine.Events);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void CutscenesStepOnTapsThenPlayResumes()
	{
		Level("planet1");
		// The first level opens on a cutscene with time stopped. Time resumes at 1 with the play
		// zoom of 10 only after the last picture is tapped.
		Assert.Equal(0f, Time.timeScale);
		Do("tap cutScenePic1", "tap cutScenePic2", "tap cutScenePic2b", "wait 2");
		Assert.True(Heard("cellVibrate2"));
		Assert.Null(O("cutScenePic2b"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(10f, Camera.main.orthographicSize);
	}

	/// <summary>
	/// The pop-up prefab is chosen by amount; 800 has none of its own, so it uses scoreOther. Only
	/// one score clone may appear.
	/// </summary>
	[Theory]
	[InlineData(100f, "score100")]
	[InlineData(400f, "score400")]
	[InlineData(700f, "score700")]
	[InlineData(800f, "scoreOther")]
	public void ScorePopFollowsAmount(float amount, string pop)
	{
		Level();
		LM.UpdateScore(amount, Vector3.zero);
		Assert.Equal(amount, LM.levelScore);
		Assert.Single(Engine.AllObjects, g => g.name.StartsWith("score") && g.name.EndsWith("(Clone)"));
		Assert.NotNull(O(pop + "(Clone)"));
	}

	[Fact]
	public void ProgressRoundTripsThroughPrefs()
	{
		Level();
		Launch("0 100");
		Do("wait 3");
		// Boot keeps the prefs, so stars, the best score and the tutComplete value of 6 set by
		// Level() come back when play is tapped.
		Boot();
		Do("wait 0.5", "tap play");
		Assert.Equal((1, 2, 60000f, 6), (GM.LevelStars[1], GM.LevelStars[2], GM.PlayerScores[2], GM.tutComplete));
	}

	[Fact]
	public void AudioManagerRotatesSourcesAndGuardsLoops()
	{
		Do("wait 0.5");
		AudioManager am = AudioManager.instance;
		for (int i = 0; i < 4; i++)
		{
			am.playWallBounceSound();
		}
		string[] walls = Engine.Events.Where(e => e.StartsWith("sound: wall")).ToArray();
		// Wall bounce sounds cycle through three sources: 1, 2, 3, then 1 again. Looping sounds
		// are not restarted while they play, and an argument of 0 stops the low-shield sound.
		Assert.Equal(new[] { "1", "2", "3", "1" }, walls.Select(e => e.Substring(e.Length - 1)));
		am.playTitleMusic(1);
		am.playLowShieldSound(1);
		am.playLowShieldSound(1);
		Assert.Equal((1, 1), (Count("sound: titleMusic"), Count("sound: lowShieldSound")));
		am.playLowShieldSound(0);
		Assert.False(O("lowShieldSound").audio.isPlaying);
	}

	[Fact]
	public void ReadoutsShowDeviceCameraAndGauge()
	{
		Level();
		// With no device commands in Boot, the readouts show the default device: not Honeycomb,
		// 800 by 480, and the camera at z -50. The second gauge's y scale is fuel / 100 * 5.
		Assert.Equal("Is NOT Honeycomb.", O("_OS").guiText.text);
		Assert.Equal("800w X 480h", O("_ScreenOr").guiText.text);
		Assert.Equal("0 , 0 , -50", O("CameraAng").guiText.text);
		Assert.Equal(LM.fuel / 100 * 5, O("fuelGauge").transform.localScale.y, 3);
	}

	[Fact]
	public void EffectsFadeAndPicsArmWhenSeen()
	{
		Do("wait 0.5", "tap spaceBunny");
		Assert.Equal(3f, O("spaceBunny").transform.position.z);
		Level();
		Assert.True(O("starCollider").active);
		// Only asteroid colliders below y 400 are active at the level start.
		Assert.All(Engine.AllObjects.Where(g => g.name == "asteroidCollider"), c => Assert.Equal(c.transform.position.y < 400, c.active));
		Launch("100 0");
		Do("wait 0.3");
		Launch("0 100");
		Assert.NotNull(O("nudgeFuelLoss(Clone)"));
		// The star field sits at half the camera's x, and the nudge effect is gone after 2.2
		// seconds.
		Assert.Equal(Camera.main.transform.position.x / 2, O("space_stars").transform.position.x, 2);
		Do("wait 2.2");
		Assert.Null(O("nudgeFuelLoss(Clone)"));
	}
}
