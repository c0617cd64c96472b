// The rules, branches and error paths the jobs rest on.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	/// <summary>
	/// Reads the isActive flag of the levelPlanet component on the object named "planet" plus the
	/// number, so Active(2) looks at "planet2".
	/// </summary>
	static bool Active(int planet) => O("planet" + planet).GetComponent<levelPlanet>().isActive;

	/// <summary>
	/// Each row gives the public method, the field it changes, the HUD tick name prefix, the tick
	/// count, the amount added and the expected field value. Adding 9 to the splosion charge stops
	/// at its cap of 7, while adding -2 gives -2, so nothing floors it. The shield row with -9
	/// settles at 0, and the lives row with -4 reaches -1 from a full 3.
	/// </summary>
	[Theory]
	[InlineData("UpdateSplosionCharge", "splosionCharge", "hud top fire on ", 7, 9, 7)]
	[InlineData("UpdateSplosionCharge", "splosionCharge", "hud top fire on ", 7, -2, -2)]
	[InlineData("UpdateMapCharge", "mapCharge", "hud top map on ", 3, 5, 3)]
	[InlineData("UpdateCloakCharge", "cloakCharge", "hud top cloak on ", 3, 5, 3)]
	[InlineData("UpdateShieldCharge", "shieldCharge", "hud bottom shield bar ", 5, 3, 5)]
	[InlineData("UpdateShieldCharge", "shieldCharge", "hud bottom shield bar ", 5, -9, 0)]
	[InlineData("UpdateLives", "lives", "hud bottom life on ", 3, 2, 3)]
	[InlineData("UpdateLives", "lives", "hud bottom life on ", 3, -4, -1)]
	public void ChargesAreCappedOnlyShieldIsFloored(string method, string field, string tick, int ticks, int add, int value)
	{
		Level();
		// The method is found by name alone and called on the level manager with the amount boxed
		// into the argument array.
		typeof(LevelManager).GetMethod(method).Invoke(LM, new object[] { add });
		Assert.Equal(value, typeof(LevelManager).GetField(field).GetValue(LM));
		// Counts the lit ticks numbered 1 to ticks; for the splosion charge these are "hud top
		// fire on 1" to "hud top fire on 7".
		int shown = Enumerable.Range(1, ticks).Count(i => On(tick + i));
		// A negative value lights no ticks, so the -2 charge and -1 lives rows both expect zero
		// shown.
		Assert.Equal(Math.Max(value, 0), shown);
	}

	/// <summary>
	/// Rows map picked-up friends and death to stars, star bonus and end label. No friends gives 1
	/// star and 5000. Two friends with a death gives 3 stars and 20000. Two friends without a death
	/// gives 4 stars and 50000, the only perfect result.
	/// </summary>
	[Theory]
	[InlineData(0, false, 1, 5000f, "hud end well done")]
	[InlineData(1, false, 2, 10000f, "hud end good job")]
	[InlineData(2, true, 3, 20000f, "hud end excellent")]
	[InlineData(2, false, 4, 50000f, "hud end perfect")]
	public void StarsFollowFriendsAndPerfectNeedsNoDeath(int friends, bool died, int stars, float bonus, string label)
	{
		Level();
		// planet_3 loses its friend so that pickedUpFriends keeps the row's value through the
		// finish.
		O("planet_3").GetComponent<planet>().hasAFriend = false;
		LM.pickedUpFriends = friends;
		LM.hasDied = died;
		Launch("0 100");
		Do("wait 3");
		// Slot 2 of LevelStars holds this level's stars.
		Assert.Equal(stars, GM.LevelStars[2]);
		// The extra 50000 is the full time bonus for a prompt finish, as the time-bonus rows show.
		Assert.Equal(bonus + 50000f, LM.levelScore);
		Assert.True(On(label));
		Assert.Equal(stars == 4, On("perfect"));
	}

	/// <summary>
	/// Late seconds move startTime back, so the level reads as started earlier. Finishing on time
	/// gives the full 50000 and 200 seconds late gives none. At 60 seconds late the bonus is
	/// linear, and the 29000 to 31500 window allows for the flight time on top.
	/// </summary>
	[Theory]
	[InlineData(0f, 50000f, 50000f)]
	[InlineData(60f, 29000f, 31500f)]
	[InlineData(200f, 0f, 0f)]
	public void TimeBonusIsFullBeforeMinNoneAfterMaxLinearBetween(float late, float least, float most)
	{
		Level();
		LM.startTime -= late;
		Launch("0 100");
		Do("wait 3");
		// Removes the 10000 star bonus this finish earns, leaving only the time part.
		float time = LM.levelScore - 10000f;
		Assert.InRange(time, least, most);
		// The time part must already be a whole number.
		Assert.Equal(Mathf.Round(time), time);
	}

	[Fact]
	public void WorseFinishKeepsBestStarsAndHighScore()
	{
		// The leading field comes first, then thirty level fields. Level slot 2 holds 4 stars
		// here, so any finish of this level scores worse.
		PlayerPrefs.SetString("saveGame", "0|1|4" + string.Concat(Enumerable.Repeat("|1", 28)));
		PlayerPrefs.SetString("playerScores", "0|0|999999" + string.Concat(Enumerable.Repeat("|0", 28)));
		Level();
		Launch("0 100");
		Do("wait 3");
		// A worse finish leaves both the stored stars and the stored score in place.
		Assert.Equal((4, 999999f), (GM.LevelStars[2], GM.PlayerScores[2]));
		Assert.False(On("hud end new high score"));
		// The saved strings keep their old leading fields as well.
		Assert.StartsWith("0|1|4|1|", PlayerPrefs.GetString("saveGame"));
		Assert.StartsWith("0|0|999999|0|", PlayerPrefs.GetString("playerScores"));
	}

	[Fact]
	public void LoadGameOnEmptyPrefsGivesThirtyZeroLevels()
	{
		Do("wait 0.5", "tap play");
		// The arrays have 31 entries, index 0 plus the thirty levels.
		Assert.Equal((31, 31), (GM.LevelStars.Length, GM.PlayerScores.Length));
		Assert.All(GM.LevelStars, s => Assert.Equal(0, s));
		Assert.All(GM.PlayerScores, s => Assert.Equal(0f, s));
		Assert.Equal(0, GM.tutComplete);
	}

	[Fact]
	public void ShortSaveStringFailsAndStaysOnTitle()
	{
		// A save string with only three fields makes loading throw IndexOutOfRangeException, and
		// the scene stays on Title.
		PlayerPrefs.SetString("saveGame", "0|1|2");
		Do("wait 0.5", "tap play", "wait 0.5");
		Assert.Contains(Engine.Events, e => e.StartsWith("error: IndexOutOfRangeException"));
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void StarBouncePitchRisesWithinASecondAndResetsAfter()
	{
		Do("wait 1.5");
		// Pitches of successive bounces: they rise step by step, hold at 2, and the tenth drops
		// back to 1.
		float[] run = { 1f, 1.12246f, 1.25f, 1.33333f, 1.49677f, 1.66333f, 1.87166f, 2f, 2f, 1f };
		for (int i = 0; i < run.Length; i++)
		{
			// The extra 1.2 second wait puts more than a second between the ninth and tenth
			// bounce, which resets the pitch.
			if (i == 9)
			{
				Do("wait 1.2");
			}
			AudioManager.instance.playStarBounce();
			// Sources rotate through starBounce1, 2 and 3 as i % 3 + 1.
			Assert.Equal(run[i], O("starBounce" + (i % 3 + 1)).audio.pitch, 4);
			Do("wait 0.1");
		}
	}

	/// <summary>
	/// Each alarm keeps a count. Two starts and one stop leave 1, so the sound still plays and was
	/// started once. A second stop reaches 0 and silences it. The -5 that follows leaves the count
	/// at 0 rather than -5, because the next +1 plays the alarm again.
	/// </summary>
	[Theory]
	[InlineData("playEnemyNearSound", "enemyNearSound")]
	[InlineData("playStickyStuckSound", "stickyStuckSound")]
	public void AlarmsAreCountedAndFloorAtZero(string method, string sound)
	{
		Do("wait 0.5");
		// Binds the named instance method as an Action<int>, so it must take one int and return
		// nothing.
		Action<int> play = (Action<int>)Delegate.CreateDelegate(typeof(Action<int>), AudioManager.instance, method);
		AudioSource source = O(sound).audio;
		play(1);
		play(1);
		play(-1);
		Assert.True(source.isPlaying);
		Assert.Equal(1, Count("sound: " + sound));
		play(-1);
		Assert.False(source.isPlaying);
		play(-5);
		play(1);
		Assert.True(source.isPlaying);
	}

	[Fact]
	public void LevelsUnlockByThePreviousLevelAcrossBoxes()
	{
		// Only levels 1 and 10 have stars (2 each). All other levels have 0.
		PlayerPrefs.SetString("saveGame", "0" + string.Concat(Enumerable.Range(1, 30).Select(i => i == 1 || i == 10 ? "|2" : "|0")));
		Do("wait 0.5", "tap play", "wait 1");
		// Level 2 opens because level 1 has stars, and level 3 stays shut because level 2 has
		// none.
		Assert.Equal((true, true, false), (Active(1), Active(2), Active(3)));
		Do("drag -100 0 levelSelectBG", "wait 1");
		// In box two, planet1 is level 11 and opens from level 10 across the box boundary.
		// planet2, level 12, stays shut.
		Assert.Equal((true, false), (Active(1), Active(2)));
		Do("tap planet2", "wait 0.5");
		// Tapping the shut planet2 leaves Main loaded.
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void SwipesStopAtBoxOneAndBoxFour()
	{
		// Dragging right while in box one leaves the slider at x 0.
		Do("wait 0.5", "tap play", "wait 1", "drag 100 0 levelSelectBG", "wait 1");
		Assert.Equal((0f, 1), (O("sunSlider").transform.position.x, GM.boxSelected));
		for (int i = 0; i < 4; i++)
		{
			// Four left drags are one more than needed, so the last one checks the stop at box
			// four.
			Do("drag -100 0 levelSelectBG", "wait 1");
		}
		// Box four puts the slider at -60, and with no stars saved its first planet is shut.
		Assert.Equal((-60f, 4), (O("sunSlider").transform.position.x, GM.boxSelected));
		Assert.False(Active(1));
	}

	[Fact]
	public void HitAtZeroShieldKillsShipWhichComesBackAtLastPlanet()
	{
		Level();
		LM.UpdateShieldCharge(-5);
		Do("wait 0.1");
		Assert.True(O("lowShieldSound").audio.isPlaying);
		// At zero shield the bubble turns red, with green below 0.2.
		Assert.True(O("hud bottom shield bubble").renderer.material.color.g < 0.2f);
		Launch("0 -100");
		Do("wait 1");
		// A hit at zero shield costs a life and marks the ship dead instead of only draining
		// shield.
		Assert.Equal((0, 2, true), (LM.shieldCharge, LM.lives, LM.shipIsDead));
		Assert.False(On("ship"));
		Assert.False(On("hud bottom life on 3"));
		Assert.True(Heard("explosion"));
		Do("wait 2");
		// After the respawn the shield is full again at 5 and the ship is back on the level's
		// starting planet at the origin.
		Assert.Equal((5, false, true), (LM.shieldCharge, LM.shipIsDead, On("ship")));
		Assert.Equal(Vector3.zero, Ship.transform.position);
	}

	[Fact]
	public void DeathOnLastLifeShowsLevelFailed()
	{
		Level();
		// With one life left, the same death ends the level and offers no next button.
		LM.lives = 1;
		LM.UpdateShieldCharge(-5);
		Launch("0 -100");
		Do("wait 3");
		Assert.True(LM.endGameIsActive);
		Assert.True(On("hud end level failed"));
		Assert.False(On("hud end next"));
		Assert.True(Heard("loseSound"));
	}

	/// <summary>
	/// With fuel at 0 a launch in flight changes nothing. With 5.8 it nudges. Either way fuel ends
	/// between -0.05 and 0 and tilt thrust stays zero.
	/// </summary>
	[Theory]
	[InlineData(0f, false)]
	[InlineData(5.8f, true)]
	public void NudgeLeavesNoLessThanNoFuelAndWithoutFuelNoNudgeAndNoThrust(float fuel, bool nudges)
	{
		Level();
		Launch("100 0");
		Do("wait 0.3");
		LM.fuel = fuel;
		Vector3 v = Ship.rigidbody.velocity;
		// Tilt is set before the in-flight launch so that any thrust would show in constantForce.
		Do("tilt 0 0.6 -0.8");
		Launch("0 100");
		Assert.Equal(nudges, v != Ship.rigidbody.velocity);
		Assert.Equal(nudges, Heard("nudgeSound"));
		// The small negative margin allows for a float just under zero.
		Assert.InRange(LM.fuel, -0.05f, 0f);
		Assert.Equal(Vector3.zero, Ship.constantForce.force);
	}

	[Fact]
	public void TapOrSecondFingerDoesNotLaunch()
	{
		Level();
		// A tap with no drag leaves the ship on its planet.
		Do("tap spaceshipClick", "wait 0.3");
		Assert.True(LM.inPlanet);
		Vector2 c = new Vector2(400, 240);
		Vector2 m = c + new Vector2(100, 0);
		// Each touch set is stepped by exactly one frame: first finger down, then a drag with a
		// second finger starting, then release.
		Input.SetTouches(new Touch(0, c, TouchPhase.Began));
		Engine.Step(Host.FrameTime);
		Input.SetTouches(new Touch(0, m, TouchPhase.Moved), new Touch(1, c + new Vector2(0, 100), TouchPhase.Began));
		Engine.Step(Host.FrameTime);
		Input.SetTouches(new Touch(0, m, TouchPhase.Ended));
		Engine.Step(Host.FrameTime);
		// No arguments clears all touches.
		Input.SetTouches();
		Do("wait 0.3");
		Assert.True(LM.inPlanet);
		Assert.Equal(Vector3.zero, Ship.rigidbody.velocity);
	}

	[Fact]
	public void LeftPlanetOneExplodesAndShieldedPlanetTwoBounces()
	{
		Level();
		// The first launch lands on planet 1. The second leaves it, and it explodes and moves to z
		// 50.
		Launch("100 0");
		Do("wait 3");
		Launch("100 0");
		Do("wait 1");
		Assert.Equal(50f, O("planet_1").transform.position.z);
		Assert.NotNull(O("planetExplosion(Clone)"));
		Assert.True(Heard("explosion"));
		Assert.True(Heard("planetBounceSound"));
		// Bouncing off shielded planet 2 is not a visit, so the last planet visited stays 1.
		Assert.Equal(1, LM.lastPlanetVisited);
	}

	[Fact]
	public void LandingBreaksTheEnemiesLock()
	{
		Level();
		Launch("100 0");
		Do("wait 3");
		Launch("100 0");
		Do("wait 0.3");
		// Shortly after leaving planet 1 an enemy has locked on.
		Assert.True(O("enemyTrigger").GetComponent<enemyTrigger>().lockedOn);
		Launch("-200 0");
		Do("wait 0.7");
		Assert.True(LM.inPlanet);
		// Checks every enemyTrigger, not just the first found.
		Assert.All(Engine.AllObjects.Where(g => g.name == "enemyTrigger"), t => Assert.False(t.GetComponent<enemyTrigger>().lockedOn));
		Assert.False(O("enemyNearSound").audio.isPlaying);
	}

	[Fact]
	public void MenuClosedWhileShakingGoesBackToBulletTime()
	{
		Level();
		LM.shaking = true;
		Do("tap hud left arrow", "wait 0.1", "tap hud left arrow", "wait 0.1");
		Assert.False(LM.leftMenuIsOpen);
		// The menu closes to bullet-time speed 0.3 rather than 1 while shaking is set.
		Assert.Equal(0.3f, Time.timeScale, 3);
	}

	[Fact]
	public void BackGoesThroughInterimToMain()
	{
		Level();
		Do("tap hud left arrow", "wait 0.1", "tap backToMain", "wait 0.5");
		string[] loads = Engine.Events.Where(e => e.StartsWith("load:")).ToArray();
		// Only the last three loads are compared, since earlier loads belong to level setup.
		Assert.Equal(new[] { "load: Level1_2", "load: Interim", "load: Main" }, loads.Skip(loads.Length - 3));
	}

	[Fact]
	public void HelpRunsSixPagesThenResumes()
	{
		Level();
		Do("tap hud left arrow", "wait 0.1", "tap helpButton");
		// Help closes the menu, stops time and shows the next button.
		Assert.Equal((false, 0f, true), (LM.leftMenuIsOpen, Time.timeScale, On("tutorial next")));
		for (int i = 0; i < 5; i++)
		{
			Do("tap tutorial bubble");
		}
		// Five taps move from page 1 to page 6, where close replaces next.
		Assert.Equal("tutorial page 6", O("tutorialPic").renderer.material.mainTexture.name);
		Assert.Equal((true, false), (On("tutorial close"), On("tutorial next")));
		Do("tap tutorial bubble");
		// The sixth tap resumes time, moves the tutorial off screen to y 2500 and records
		// tutComplete as 6.
		Assert.Equal((1f, 2500f, 6), (Time.timeScale, O("tutorial").transform.localPosition.y, GM.tutComplete));
	}

	[Fact]
	public void UnfinishedTutorialLevelOpensItsPageAndCloseStartsZoom()
	{
		// With tutComplete at 1, the level opens its tutorial page paused at zoom 40.
		PlayerPrefs.SetInt("tutComplete", 1);
		Level();
		Assert.Equal((0f, 40f), (Time.timeScale, Camera.main.orthographicSize));
		Assert.True(On("tutorial close"));
		Do("tap tutorial bubble", "wait 2");
		// Closing the page raises tutComplete to 2 and zooms in to 10 within two seconds.
		Assert.Equal((2, 1f, 10f), (GM.tutComplete, Time.timeScale, Camera.main.orthographicSize));
	}

	[Fact]
	public void AutoCalibrateOffIsSavedAndSkipsCalibration()
	{
		Level();
		Do("tap hud left arrow", "wait 0.1", "tap autoCalibrateButton");
		Assert.Equal(0, PlayerPrefs.GetInt("autoCalibrateOn"));
		Assert.Equal((true, false), (On("auto calibrate off"), On("auto calibrate on")));
		Do("tilt 0.6 0 -0.8", "tap restart", "wait 3");
		Assert.Equal(0, GM.autoCalibrateOn);
		// The calibration leaves the tilted z of -0.8 unchanged, so the restart did not calibrate
		// to this tilt.
		Assert.Equal(-0.8f, (GM.calibrationQuat * Input.acceleration).z, 3);
	}

	/// <summary>
	/// Zoom is 15 for a 4:3 screen or a 3.x system at 1280 by 800. A 3.x system at 1024 by 600
	/// counts as not Honeycomb and keeps 10.
	/// </summary>
	[Theory]
	[InlineData("Android OS 2.3.3", 800, 480, 10f, "Is NOT Honeycomb.")]
	[InlineData("Android OS 2.3.3", 1024, 768, 15f, "Is NOT Honeycomb.")]
	[InlineData("Android OS 3.2", 1280, 800, 15f, "Is Honeycomb and proper resolution!")]
	[InlineData("Android OS 3.2", 1024, 600, 10f, "Is NOT Honeycomb.")]
	public void TabletsAndFourToThreeScreensZoomWider(string os, int w, int h, float zoom, string text)
	{
		Boot("os " + os, "screen " + w + " " + h);
		Level();
		Assert.Equal(zoom, Camera.main.orthographicSize);
		Assert.Equal(text, O("_OS").guiText.text);
	}

	/// <summary>
	/// A 0.6 x tilt gives a force of 6 on x on 2.x, but on y on the tablet system.
	/// </summary>
	[Theory]
	[InlineData("Android OS 2.3.3", 6f, 0f)]
	[InlineData("Android OS 3.2", 0f, 6f)]
	public void TabletsSwapTiltAxes(string os, float x, float y)
	{
		Boot("os " + os, "screen 1280 800");
		Level();
		Launch("100 0");
		Do("wait 0.5", "tilt 0.6 0 -0.8", "wait 0.05");
		Assert.Equal(x, Ship.constantForce.force.x, 2);
		Assert.Equal(y, Ship.constantForce.force.y, 2);
	}

	/// <summary>
	/// The end panel's up vector must match a 180 degree turn about y and the row's z angle to
	/// within 0.01.
	/// </summary>
	[Theory]
	[InlineData("Android OS 2.3.3", "0 0 -1", 90f)]
	[InlineData("Android OS 2.3.3", "1 0 0", -180f)]
	[InlineData("Android OS 3.2", "0 0 -1", -90f)]
	public void EndPanelTurnsWithTilt(string os, string tilt, float z)
	{
		Boot("os " + os, "screen 1280 800");
		Level();
		Launch("0 100");
		Do("wait 3", "tilt " + tilt, "wait 6");
		Vector3 up = O("hud_end").transform.rotation * Vector3.up;
		Assert.True((up - Quaternion.Euler(0, 180, z) * Vector3.up).magnitude < 0.01f);
	}

	[Fact]
	public void LevelSoundButtonMutesOnPress()
	{
		Level();
		Do("tap hud left arrow", "wait 0.1", "tap audioButton");
		// Muting sets the listener volume to 0 and stores -1 under "audio".
		Assert.Equal((0f, -1), (AudioListener.volume, PlayerPrefs.GetInt("audio")));
		Assert.False(On("hud left sound on"));
	}

	[Fact]
	public void ResumeInTitleKeepsMusicPlaceAndMute()
	{
		// The title is muted, then paused after two seconds of music.
		Do("wait 0.5", "tap audioButtonTitle", "wait 2", "pause");
		AudioListener.volume = 1;
		Do("resume");
		// The volume forced to 1 while paused is put back to the mute on resume.
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(O("titleMusic").audio.isPlaying);
		// The music resumes near where it paused, allowing 0.6 seconds of drift.
		Assert.InRange(O("titleMusic").audio.time, 2f, 2.6f);
	}

	[Theory]
	[InlineData(2, "cutScenePic3")]
	[InlineData(3, "cutScenePic4")]
	public void FirstLevelOfBoxTwoOrThreeShowsItsCutsceneThenZooms(int box, string pic)
	{
		Level("planet1", box);
		// The first level of box two or three opens paused on its cutscene picture.
		Assert.Equal(0f, Time.timeScale);
		Do("tap " + pic, "wait 2");
		Assert.Equal((1f, 10f), (Time.timeScale, Camera.main.orthographicSize));
	}

	[Fact]
	public void LastLevelOfBoxThreeShowsCutsceneFiveThenBoxFour()
	{
		// Finishing the last level of box three goes through Interim and cutscene 5 before
		// reaching box four.
		Level("planet10", 3);
		Launch("0 100");
		Do("wait 3", "tap nextLevel", "wait 0.5");
		Assert.Equal("Interim", Application.loadedLevelName);
		Do("tap cutScenePic5", "wait 0.5");
		Assert.Equal(("Main", 4), (Application.loadedLevelName, GM.boxSelected));
		Assert.Equal(-60f, O("sunSlider").transform.position.x);
	}

	[Fact]
	public void PicsFirstSeenOnTheMapDoNotArm()
	{
		Level();
		Launch("-100 0");
		Do("wait 1.5", "tap mapButton", "wait 0.5");
		Assert.True(GM.mapOn);
		// Asteroid clones within 20 units of y are the ones revealed by the map.
		GameObject[] seen = Engine.AllObjects.Where(g => g.name.StartsWith("asteroid") && g.name.EndsWith("(Clone)")
			&& Mathf.Abs(g.transform.position.y) < 20).ToArray();
		Assert.NotEmpty(seen);
		// Their colliders stay inactive, so asteroids first seen on the map are not armed.
		Assert.All(seen, g => Assert.False(g.transform.Find("asteroidCollider").gameObject.active));
	}
}
