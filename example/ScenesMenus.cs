// The menu scenes: "Title" (with the managers' prefabs), "Main" (the level picker) and "Interim".
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Sound names AudioManager.Awake finds among its children.</summary>
	static readonly string[] soundNames = {
		"starBounce1", "starBounce2", "starBounce3",
		"flailHit1", "flailHit2", "flailHit3",
		"wallBounceSound1", "wallBounceSound2", "wallBounceSound3",
		"stickyChargeSound1", "stickyChargeSound2", "stickyChargeSound3",
		"galaxyBounce1", "galaxyBounce2", "galaxyBounce3",
		"explosion", "pickupSound", "shieldHitSound", "planetBounceSound", "enemyNearSound",
		"enemyDeathSound", "loseSound", "passSound", "stickyStuckSound", "blackHoleSound",
		"friendPickupSound", "lowShieldSound", "nudgeSound", "eStormEnter", "eStormStatic",
		"click", "cellVibrate", "cellVibrate2", "levelStartSound", "cloakSound", "wormholeSound",
	};

	static GameObject GameManagerPrefab()
	{
		GameObject gm = Engine.Prefab("GameManager");
		GameManager script = gm.AddComponent<GameManager>();
		GameObject bg = PicPrefab("loadingBG");
		bg.transform.localScale = new Vector3(60, 40, 1);
		script.loadingBG = bg;
		script.loadingBunny = PicPrefab("loadingBunny");
		return gm;
	}

	static GameObject AudioManagerPrefab()
	{
		GameObject am = Engine.Prefab("AudioManager");
		foreach (string name in soundNames)
		{
			// The low-shield and black-hole sounds run until they are stopped.
			bool loop = name == "lowShieldSound" || name == "blackHoleSound";
			Sound(name, am, 1.0f, loop);
		}
		Sound("titleMusic", am, 120.0f, true);
		am.AddComponent<AudioManager>();
		return am;
	}

	static void BuildTitle()
	{
		GameObject boot = Make("bootstrap", null);
		bootstrap b = boot.AddComponent<bootstrap>();
		b.GameManager = GameManagerPrefab();
		b.AudioManagerz = AudioManagerPrefab();

		// The title camera also routes touches (title.cs): a plain raycast, any layer.
		GameObject cam = Make("Main Camera", null, 0, 0, -90);
		cam.tag = "MainCamera";
		MakeCamera(cam, 10);
		cam.AddComponent<title>();

		// Button column; title.Start moves it to the right edge at z -50.
		GameObject buttons = Make("bottomButtons", null);
		GameObject play = Pic("play", buttons, 0, 5, 0);
		Scale(play, 3.1f);
		Sphere(play, 0.4f, false);
		play.AddComponent<play>();

		Scale(Pic("hud left sound off", buttons, 0, 0, 0.5f), 3.2f);
		Scale(Pic("hud left sound on", buttons, 0, 0, 0.2f), 3.2f);
		GameObject audio = Make("audioButtonTitle", buttons, 0, 0, 0);
		Sphere(audio, 1.2f, false);
		audio.AddComponent<audioButtonTitle>();

		Scale(Pic("hud left help", buttons, 0, -5, 0.5f), 3.2f);
		GameObject credits = Make("creditsButton", buttons, 0, -5, 0);
		Sphere(credits, 1.2f, false);
		creditsButton cb = credits.AddComponent<creditsButton>();
		cb.creditsAndroid = CreditsPrefab();

		GameObject logo = Pic("title logo", null, 0, 0, 0);
		logo.AddComponent<titleLogo>();

		GameObject bunny = Pic("spaceBunny", null, 0, 0, 0);
		Scale(bunny, 4);
		Sphere(bunny, 0.5f, false);
		bunny.AddComponent<eyes>();

		GameObject start = Make("startTitle", null, -8, 0, 0);
		startTitle st = start.AddComponent<startTitle>();
		st.titleObject = PicPrefab("titleText");

		Pic("title background", null, 0, 0, 20).transform.localScale = new Vector3(60, 40, 1);
	}

	static GameObject CreditsPrefab()
	{
		GameObject credits = Engine.Prefab("creditsAndroid");
		GameObject gui = Make("creditsAndroidGUI", credits);
		gui.AddComponent<GUITexture>();
		// A full-panel backFader would swallow taps here; the close button sits in front of it.
		GameObject close = Pic("closeCredits", credits, 6, -6, 0);
		Scale(close, 2);
		Sphere(close, 0.5f, false);
		close.AddComponent<closeCredits>();
		GameObject fader = Make("creditsFader", credits, 0, 0, 1);
		Box(fader, 40, 30, 0.1f, false);
		fader.AddComponent<backFader>();
		return credits;
	}

	static void BuildMain()
	{
		// The picker camera routes touches (levelSelect.cs): a plain raycast, any layer.
		GameObject cam = Make("Main Camera", null, 0, 0, -60);
		cam.tag = "MainCamera";
		MakeCamera(cam, 10);
		cam.AddComponent<levelSelect>();

		GameObject star = Pic("theStar", null, 0, 8, 5);
		Scale(star, 3);
		star.AddComponent<theStar>();

		// One sun picture a box; the slider moves them under the camera 20 units a box.
		GameObject slider = Make("sunSlider", null, 0, 0, -10);
		for (int box = 1; box <= 4; box++)
		{
			Scale(Pic("sun box " + box, slider, (box - 1) * 20, -8, 0), 4);
		}
		slider.AddComponent<sunSlider>();

		// Ten level planets, levels 1 to 10 of the box shown; they grow from 0.001 to 0.05, so
		// the collider is sized for that scale.
		for (int n = 1; n <= 10; n++)
		{
			float x = -12 + ((n - 1) % 5) * 6;
			float y = n <= 5 ? 3 : -3;
			GameObject planet = Pic("planet" + n, null, x, y, 0);
			Sphere(planet, 30, false);
			levelPlanet lp = planet.AddComponent<levelPlanet>();
			lp.subLevel = n.ToString();
		}

		GameObject bg = Pic("levelSelectBG", null, 0, 0, 10);
		Box(bg, 80, 40, 0.1f, false);
		bg.AddComponent<levelSelectBG>();

		GameObject back = Make("buttonBack", null);
		Sphere(back, 1.2f, false);
		Scale(Pic("button back", back, 0, 0, 0), 1);
		back.AddComponent<buttonBack>();
	}

	static void BuildInterim()
	{
		GameObject cam = Make("Main Camera", null, 0, 0, -60);
		cam.tag = "MainCamera";
		MakeCamera(cam, 10);
		interim im = cam.AddComponent<interim>();
		im.cutSceneGO5 = CutScenePrefab("5");
	}

	/// <summary>A cutscene: a root that turns with the tilt and one picture, tapped to go on.</summary>
	static GameObject CutScenePrefab(string num)
	{
		GameObject root = Engine.Prefab("cutScene" + num);
		root.AddComponent<rotateOnTilt>();
		GameObject pic = Pic("cutScenePic" + num, root, 0, 0, 0);
		pic.layer = HudLayer;
		pic.tag = "bubble";
		// A flat picture filling the view at the level-start zoom: a thin box, so that the camera
		// just behind it is not inside its collider.
		Scale(pic, 30);
		Box(pic, 1, 1, 0.01f, false);
		pic.AddComponent<cutScene>();
		return root;
	}
}
