// The one layout shared by every "Level<box>_<n>" scene: the camera with its HUD, the ship, planets
// planet_0 (start) to planet_3 (end), pickups, hazards, enemies, wormholes, storm and map markers.
//
// Map of the play plane (z 0), seen from planet_0 at the origin:
//   east   planet_1 (8,0) friend, explodes when left; wormHole1 north of it, eStorm and the red
//          dwarf south of it; planet_2 (18,0) shielded, orbiting, with the enemy squad
//          the asteroid lane runs north at x 11.5 from y 4.5, clear of planet_2's orbit and of its
//          squad's trigger, which follows planet_2
//   north  planet_3 (0,10) the end, friend; the orbiting asteroid beside it
//   west   the row of pickups, then the wall (x -16); wormHole2 (-12,6)
//   NE galaxy, NW stars, SW black hole, S sun, SE sticky mine then red dwarf
using UnityEngine;

public static partial class Scenes
{
	static void BuildLevel(string sceneName)
	{
		// Level-wide prefabs (placeholder bursts and pops).
		GameObject explosion = PicPrefab("planetExplosion");
		GameObject pickupBoom = PicPrefab("pickupBoom");
		GameObject starBoom = PicPrefab("starBoom");
		GameObject stickyBoom = PicPrefab("stickyBoom");

		GameObject lm = Make("LevelManager", null);
		LevelManager manager = lm.AddComponent<LevelManager>();
		manager.score1 = PicPrefab("score100");
		manager.score2 = PicPrefab("score200");
		manager.score3 = PicPrefab("score300");
		manager.score4 = PicPrefab("score400");
		manager.score5 = PicPrefab("score500");
		manager.score6 = PicPrefab("score600");
		manager.score7 = PicPrefab("score700");
		manager.score8 = PicPrefab("scoreOther");
		manager.minTime = 30;
		manager.maxTime = 120;
		manager.mapOrthMax = 25;
		// The ship starts landed on planet_0, so no fuel drains before the first launch.
		manager.fuelLoss = false;

		BuildLevelCamera();
		BuildShip();

		// Planets: the ship starts landed on planet_0 and the level ends on planet_3.
		GameObject orbitCentre = Make("planet2Orbit", null, 18, -3, 0);
		MakePlanet("planet_0", 0, 0, false, false, false, null, explosion);
		MakePlanet("planet_1", 8, 0, true, true, false, null, explosion);
		GameObject planet2 = MakePlanet("planet_2", 18, 0, false, false, true, orbitCentre, explosion);
		GameObject planet3 = MakePlanet("planet_3", 0, 10, true, false, false, null, explosion);

		// West: one of each pickup in a row, then the wall.
		string[] pickups = { "cloak", "map", "life", "fire", "shield", "fuel", "flail" };
		for (int i = 0; i < pickups.Length; i++)
		{
			GameObject p = Pic("pickup_" + pickups[i], null, -3.5f - 1.5f * i, 0, 0);
			p.layer = 12;
			Sphere(p, 0.5f, true);
			pickup script = p.AddComponent<pickup>();
			script.pickupBoomPrefab = pickupBoom;
		}
		GameObject wall = Pic("spaceWall", null, -16, 0, 0);
		wall.tag = "wall";
		Box(wall, 1, 24, 10, false);
		wall.AddComponent<spaceWall>();
		wall.AddComponent<spaceWallCollider>();

		// The flailer and its two flails, parked off the field until a flail pickup.
		GameObject flailerGO = Make("flailer", null);
		flailerGO.tag = "flailer";
		flailerGO.AddComponent<flailer>();
		MakeFlail("spaceFlail1", 1.2f);
		MakeFlail("spaceFlail2", -1.2f);

		// North-west: a cluster of stars.
		MakeStar("star1", -4, 4, starBoom);
		MakeStar("star2", -4, 6.5f, starBoom);
		MakeStar("star3", -6.5f, 4, starBoom);

		// North-east: a galaxy bumper.
		GameObject galaxyGO = Make("galaxy", null, 5, 5, 0);
		Sphere(galaxyGO, 1, false);
		galaxy g = galaxyGO.AddComponent<galaxy>();
		g.splodePrefab = PicPrefab("galaxySplode");
		Pic("galaxyPic", galaxyGO, 0, 0, 0).AddComponent<galaxyPic>();

		// South: a sun.
		GameObject sunGO = Pic("sun", null, 0, -8, 0);
		sunGO.tag = "suns";
		Sphere(sunGO, 1.5f, false);
		sun s = sunGO.AddComponent<sun>();
		s.sunSplode = PicPrefab("sunSplode");

		// South-west: a black hole inside its pull area.
		GameObject hole = Pic("blackhole", null, -9, -9, 0);
		hole.layer = 13;
		Sphere(hole, 1, false);
		hole.AddComponent<blackHole>();
		GameObject area = Make("blackHoleArea", hole);
		Sphere(area, 4, true);
		blackHoleArea bha = area.AddComponent<blackHoleArea>();
		bha.BHradius = 4;

		// South-east: a sticky mine on the way to the red dwarf.
		GameObject stickyGO = Make("stickyBigPrefab", null, 3, -3, 0);
		stickyGO.tag = "sticky";
		stickyGO.layer = 15;
		Body(stickyGO).mass = 0.5f;
		Sphere(stickyGO, 0.4f, false);
		sticky st = stickyGO.AddComponent<sticky>();
		st.stickyBoomPrefab = stickyBoom;
		GameObject stickyTrig = Make("stickyTrigger", stickyGO);
		stickyTrig.layer = 15;
		Sphere(stickyTrig, 2.5f, true);
		stickyTrig.AddComponent<stickyTrigger>();
		GameObject stickyPicGO = Pic("stickyPic", stickyGO, 0, 0, 0);
		stickyPicGO.layer = 15;
		stickyPicGO.AddComponent<stickyPic>();

		GameObject dwarf = Pic("reddwarf", null, 8, -8, 0);
		Sphere(dwarf, 3, true);
		dwarf.AddComponent<reddwarf>();

		// The electrical storm, south of planet_1.
		GameObject storm = Make("eStorm", null, 8, -4, 0);
		Sphere(storm, 1.5f, true);
		Pic("storm bottom", storm, 0, -0.5f, 0);
		Pic("storm top", storm, 0, 0.5f, 0);
		storm.AddComponent<eStorm>();

		// Two wormholes, each leading to the other.
		MakeWormHole("1", "2", 8, 5);
		MakeWormHole("2", "1", -12, 6);

		// Enemies: a squad that spawns round planet_2 when the ship comes near it.
		GameObject spawnTrig = Make("enemySpawnTrigger", null, 18, 0, 0);
		Sphere(spawnTrig, 5, true);
		enemySpawnTrigger est = spawnTrig.AddComponent<enemySpawnTrigger>();
		est.attachedPlanet = planet2;
		est.squadNumber = 1;
		est.numberOfEnemies = 2;
		est.spawnedEnemy = EnemyPrefab(stickyBoom);
		for (int i = 1; i <= 2; i++)
		{
			GameObject sp = Make("enemySpawnPoint" + i, null, 18, i == 1 ? 3 : -3, 0);
			sp.tag = "spawnPoint";
			enemySpawnPoint esp = sp.AddComponent<enemySpawnPoint>();
			esp.squadNumber = 1;
			esp.centerStar = planet2;
		}

		// Asteroids: a lane north from above planet_1 and planet_2, clear of planet_2's orbit and of
		// the squad's trigger that follows it (in view from the start, as asteroids only collide
		// once seen), and one orbiting beside planet_3.
		GameObject spawner = Make("asteroidSpawner", null, 11.5f, 4.5f, 0);
		asteroidSpawner asp = spawner.AddComponent<asteroidSpawner>();
		asp.asteroid1 = AsteroidPrefab("asteroid1", stickyBoom);
		asp.asteroid2 = AsteroidPrefab("asteroid2", stickyBoom);
		asp.asteroid3 = AsteroidPrefab("asteroid3", stickyBoom);
		asp.asteroid4 = AsteroidPrefab("asteroid4", stickyBoom);
		asp.numberOfAsteroid = 3;
		asp.asteroidGroupNum = "1";
		asp.spawnRadius = 0.5f;
		GameObject target = Make("asteroid_target1", null, 11.5f, 12, 0);
		Sphere(target, 2, true);

		GameObject orbiter = Make("asteroidOrbiter", null, -3, 12, 0);
		asteroidRotate ar = orbiter.AddComponent<asteroidRotate>();
		ar.centerStar = planet3;
		GameObject rock = Pic("asteroidOrbit", orbiter, 1.5f, 0, 0);
		rock.tag = "asteroidsOrbit";
		rock.layer = 9;
		Sphere(rock, 0.6f, false);
		asteroidOrbit ao = rock.AddComponent<asteroidOrbit>();
		ao.stickyBoomPrefab = stickyBoom;

		// Backgrounds: the one chasecam and the map scale, and a parallax layer.
		GameObject bgt = Pic("space_bgt", null, 0, 0, 10);
		bgt.transform.localScale = new Vector3(1.2f, 1.2f, 1);
		Pic("space_stars", null, 0, 0, 4).AddComponent<paralax>();

		// Map markers and the map's close button (parked off the field until the map opens).
		GameObject yah = Make("youAreHere", null, 0, 0, -20);
		GameObject yahInner = Make("YAH", yah);
		Pic("you are here", yahInner, 0, 0, 0);
		GameObject close = Button("closeMap", null, -800, 0, -12, 1.5f, false);
		AddRenderer(close);
		close.AddComponent<mapClose>();
		close.AddComponent<snap90>();

		// Readouts and the older fuel gauge script.
		GameObject os = Make("_OS", null, 0.02f, 0.2f, 0);
		os.AddComponent<GUIText>();
		os.AddComponent<_OS>();
		GameObject screenOr = Make("_ScreenOr", null, 0.02f, 0.15f, 0);
		screenOr.AddComponent<GUIText>();
		screenOr.AddComponent<_ScreenOr>();
		GameObject camAng = Make("CameraAng", null, 0.02f, 0.1f, 0);
		camAng.AddComponent<GUIText>();
		camAng.AddComponent<CameraAng>();
		Make("HUD", null).AddComponent<HUD>();
	}

	static void BuildLevelCamera()
	{
		// Tutorial panel, parked above the screen until a page opens. It is made before the camera
		// so that its Start runs first: chasecam.Start may open a page at once.
		GameObject tut = Make("tutorial", null);
		Scale(Pic("tutorialPic", tut, 0, 0, 0), 16);
		GameObject bubble = Button("tutorial bubble", tut, 0, -3, -1, 1, true);
		tutorial tutScript = bubble.AddComponent<tutorial>();
		tutScript.tutTextures = new Texture[6];
		for (int i = 0; i < 6; i++)
		{
			tutScript.tutTextures[i] = new Texture();
			tutScript.tutTextures[i].name = "tutorial page " + (i + 1);
		}
		Scale(Pic("tutorial close", tut, 0, -3, -0.5f), 3.2f);
		Scale(Pic("tutorial next", tut, 0, -3, -0.5f), 3.2f);

		GameObject cam = Make("Main Camera", null, 0, 0, -50);
		tut.transform.parent = cam.transform;
		tut.transform.localPosition = new Vector3(0, 2500, 0);
		cam.tag = "MainCamera";
		MakeCamera(cam, 10);
		// chasecam's own source is the low-fuel alarm.
		AudioSource alarm = cam.AddComponent<AudioSource>();
		alarm.clip = new AudioClip("fuelAlarm", 1.0f);
		alarm.loop = true;

		// HUD panels; chasecam places them at z -20, turned (0, 180, 270): a child's local x runs
		// down the screen and its local y runs to the left, 3.2 world units per local unit at zoom 10.
		GameObject top = Make("hud_top", cam, 0, 0, 30);
		GameObject cloak = Button("cloakButton", top, -2.0f, -0.5f, 0, 0.08f, true);
		Scale(cloak, 2);
		cloak.AddComponent<cloakButton>();
		Pic("hud top cloak", top, -2.0f, -0.5f, 0.1f);
		GameObject map = Button("mapButton", top, -1.0f, -0.5f, 0, 0.16f, true);
		map.AddComponent<mapButton>();
		Pic("hud top map", top, -1.0f, -0.5f, 0.1f);
		Pic("splosionButton", top, 1.0f, -0.5f, 0.1f);
		for (int i = 1; i <= 7; i++)
		{
			Pic("hud top fire on " + i, top, 0.2f * i, -0.9f, 0);
		}
		for (int i = 1; i <= 3; i++)
		{
			Pic("hud top map on " + i, top, -1.4f + 0.2f * i, -0.9f, 0);
			Pic("hud top cloak on " + i, top, -2.4f + 0.2f * i, -0.9f, 0);
		}

		GameObject bottom = Make("hud_bottom", cam, 0, 0, 30);
		Pic("gaugeParent", bottom, 0, 0.4f, 0);
		Pic("fuelGauge", bottom, 0.5f, 0.6f, 0);
		Pic("hud bottom fuel bubble", bottom, 1.5f, 0.4f, 0);
		Pic("hud bottom fuel", bottom, 1.5f, 0.4f, -0.1f);
		Pic("hud bottom shield bubble", bottom, -1.5f, 0.4f, 0);
		Pic("hud bottom shield", bottom, -1.5f, 0.4f, -0.1f);
		Pic("hud bottom bg", bottom, 0, 0.3f, 0.2f);
		for (int i = 1; i <= 5; i++)
		{
			Pic("hud bottom shield bar " + i, bottom, -0.5f - 0.2f * i, 0.7f, 0);
		}
		for (int i = 1; i <= 3; i++)
		{
			Pic("hud bottom life off " + i, bottom, 2.0f + 0.2f * i, 0.7f, 0.1f);
			Pic("hud bottom life on " + i, bottom, 2.0f + 0.2f * i, 0.7f, 0);
		}

		// Left menu: closed it shows only its tab ("hud left arrow") at the bottom of the screen.
		GameObject left = Make("hud_left", cam, 0, 0, 30);
		GameObject tab = Button("hud left arrow", left, -1.5f, 0, 0, 0.2f, false);
		AddRenderer(tab);
		tab.AddComponent<leftMenuTab>();
		LeftButton<toggleNeutral>("hud left quit bubble", left, 0, null);
		Scale(Pic("hud left calibrate on", left, -0.55f, 0, 2), 3.2f);
		LeftButton<autoCalibrateButton>("autoCalibrateButton", left, 1.35f, null);
		Pic("auto calibrate on", left, -0.55f, 1.35f, 0.1f);
		Pic("auto calibrate off", left, -0.55f, 1.35f, 0.1f);
		LeftButton<audioButton>("audioButton", left, -1.35f, "hud left sound off");
		Pic("hud left sound on", left, -0.55f, -1.35f, 0.05f);
		LeftButton<restart>("restart", left, 2.7f, "hud left restart");
		LeftButton<backToMain>("backToMain", left, -2.7f, "hud left select");
		LeftButton<helpButton>("helpButton", left, 4.0f, "hud left help");

		// End panel, off screen until the level ends.
		GameObject end = Make("hud_end", cam, 0, 0, 10);
		end.transform.localRotation = Quaternion.Euler(0, 180, 90);
		end.AddComponent<endGame>();
		ScoreDisplay("scoreScore", end, 1.2f);
		ScoreDisplay("scoreStarBonus", end, 0.8f);
		ScoreDisplay("scoreTimeBonus", end, 0.4f);
		ScoreDisplay("scoreTotal", end, 0.0f);
		string[] labels = { "hud end score", "hud end time bonus", "hud end line", "hud end new high score",
			"gold star 1", "gold star 2", "gold star 3", "perfect", "hud end well done", "hud end good job",
			"hud end excellent", "hud end perfect", "hud end level failed" };
		for (int i = 0; i < labels.Length; i++)
		{
			Pic(labels[i], end, -1.5f, 1.4f - 0.2f * i, 0.1f).renderer.enabled = false;
		}
		GameObject next = Button("nextLevel", end, 0, -1.2f, 0.2f, 0.3f, true);
		nextLevel nl = next.AddComponent<nextLevel>();
		nl.cutSceneGO5 = CutScenePrefab("5");
		Pic("hud end next", end, 0, -1.2f, 0.15f).renderer.enabled = false;
		GameObject fader = Make("backFader", end, 0, 0, -0.2f);
		fader.layer = HudLayer;
		Box(fader, 6, 6, 0.01f, false);
		fader.AddComponent<backFader>();

		GameObject star = Make("hud_star", cam, 0, 0, 30);
		for (int i = 1; i <= 3; i++)
		{
			Pic("star gold" + i, star, -0.6f + 0.4f * i, 0, 0).renderer.enabled = false;
		}
		star.AddComponent<hudStar>();

		Pic("space_static", cam, 0, 0, 10);
		GameObject cam2 = Make("camera2", cam);
		MakeCamera(cam2, 10);

		// The ship's touch area, at the ship's place on screen but in front of the play plane.
		GameObject click = Button("spaceshipClick", cam, 0, 0, 30, 2, false);
		click.AddComponent<spaceshipclick>();

		chasecam cc = cam.AddComponent<chasecam>();
		cc.nudgeFuelLoss = EffectPrefab<nudgeFuelLoss>("nudgeFuelLoss");
		cc.hitTakeShield = EffectPrefab<lifeLoss>("hitTakeShield");
		cc.hitTakeLife = EffectPrefab<lifeLoss>("hitTakeLife");
		cc.cutSceneGO1 = CutScenePrefab("1");
		cc.cutSceneGO2 = CutScenePrefab("2");
		cc.cutSceneGO2b = CutScenePrefab("2b");
		cc.cutSceneGO3 = CutScenePrefab("3");
		cc.cutSceneGO4 = CutScenePrefab("4");
	}

	/// <summary>A left-menu button with its icon beside it (same place, just behind).</summary>
	static GameObject LeftButton<T>(string name, GameObject left, float y, string icon) where T : Component
	{
		GameObject b = Button(name, left, -0.55f, y, 0, 0.2f, true);
		b.AddComponent<T>();
		if (icon != null)
		{
			Pic(icon, left, -0.55f, y, 0.1f);
		}
		return b;
	}

	/// <summary>A score readout: digits s1 (lowest) to s9, each a quad whose uv scrolls, and two commas.</summary>
	static void ScoreDisplay(string name, GameObject parent, float x)
	{
		GameObject score = Make(name, parent, x, 0.5f, 0.1f);
		for (int i = 1; i <= 9; i++)
		{
			GameObject digit = Pic("s" + i, score, 0, 1.0f - 0.1f * i, 0);
			MeshFilter mf = digit.AddComponent<MeshFilter>();
			Mesh mesh = new Mesh();
			mesh.uv = new Vector2[] { new Vector2(0, 0), new Vector2(0.048828125f, 0), new Vector2(0, 1), new Vector2(0.048828125f, 1) };
			mf.mesh = mesh;
		}
		Pic("comma 1000", score, 0, 0.65f, 0);
		Pic("comma 1000000", score, 0, 0.35f, 0);
		score.AddComponent<scoreShow>();
	}

	static GameObject EffectPrefab<T>(string name) where T : Component
	{
		GameObject go = PicPrefab(name);
		go.AddComponent<T>();
		return go;
	}

	static void BuildShip()
	{
		GameObject ship = Make("spaceship", null, 0, 0, 0);
		ship.tag = "spaceship";
		Body(ship);
		ship.AddComponent<ConstantForce>();
		ConfigurableJoint joint = ship.AddComponent<ConfigurableJoint>();
		joint.zMotion = ConfigurableJointMotion.Locked;
		Sphere(ship, 0.5f, false);
		Pic("ship", ship, 0, 0, 0);
		for (int i = 1; i <= 3; i++)
		{
			Pic("arrow" + i, ship, 0, 0, -0.1f);
		}
		ship.AddComponent<spaceship2>();
	}

	static GameObject MakePlanet(string name, float x, float y, bool friend, bool explodable, bool shielded, GameObject centre, GameObject explosion)
	{
		GameObject go = Make(name, null, x, y, 0);
		go.tag = "friendPlanet";
		// Landing is by trigger; a shielded planet is solid (the ship bounces) until its shield drops.
		Sphere(go, 1.5f, !shielded);
		Pic("planetShield", go, 0, 0, -0.1f).renderer.enabled = shielded;
		Scale(Pic("earth", go, 0, 0, 0), 2);
		planet p = go.AddComponent<planet>();
		p.hasAFriend = friend;
		p.explodable = explodable;
		p.explosionPrefab = explosion;
		p.centerStar = centre;
		if (centre != null)
		{
			p.orbitSpeed = 10;
		}
		return go;
	}

	static void MakeStar(string name, float x, float y, GameObject boom)
	{
		GameObject go = Make(name, null, x, y, 0);
		go.layer = 10;
		GameObject col = Make("starCollider", go);
		col.layer = 10;
		Sphere(col, 0.7f, false);
		star s = col.AddComponent<star>();
		s.starBoomPrefab = boom;
		GameObject pic = Pic("starPic", go, 0, 0, 0);
		pic.layer = 10;
		pic.AddComponent<starPic>();
	}

	static void MakeWormHole(string num, string target, float x, float y)
	{
		GameObject go = Make("wormHole" + num, null, x, y, 0);
		go.tag = "wormholes";
		go.layer = 13;
		Sphere(go, 1, true);
		Scale(Pic("wormhole", go, 0, 0, 0), 0.5f);
		wormHole w = go.AddComponent<wormHole>();
		w.targetWormHoleNum = target;
	}

	static void MakeFlail(string name, float offset)
	{
		GameObject go = Make(name, null, 0, 500, 0);
		Body(go);
		GameObject col = Pic("spaceFlailCollider", go, offset, 0, 0);
		col.tag = "flail";
		Sphere(col, 0.5f, true);
		col.AddComponent<spaceFlailCollider>();
	}

	static GameObject EnemyPrefab(GameObject boom)
	{
		GameObject go = Engine.Prefab("enemy");
		go.tag = "enemy";
		go.layer = 11;
		Body(go);
		Sphere(go, 0.5f, false);
		enemy e = go.AddComponent<enemy>();
		e.hitShipSplosionPrefab = PicPrefab("hitShipSplosion");
		e.enemyBoomPrefab = boom;
		GameObject trig = Make("enemyTrigger", go);
		trig.layer = 11;
		Sphere(trig, 6, true);
		trig.AddComponent<enemyTrigger>();
		GameObject pic = Pic("enemyPic", go, 0, 0, 0);
		pic.layer = 11;
		pic.AddComponent<enemyPic>();
		return go;
	}

	static GameObject AsteroidPrefab(string name, GameObject boom)
	{
		GameObject go = Engine.Prefab(name);
		go.layer = 9;
		Body(go);
		go.AddComponent<asteroid>();
		asteroidSpawnee a = go.AddComponent<asteroidSpawnee>();
		a.stickyBoomPrefab = boom;
		GameObject col = Make("asteroidCollider", go);
		col.tag = "asteroids";
		col.layer = 9;
		Sphere(col, 0.6f, false);
		GameObject pic = Pic("asteroidPic", go, 0, 0, 0);
		pic.layer = 9;
		pic.AddComponent<asteroidPic>();
		return go;
	}
}
