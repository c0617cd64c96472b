/*
 * Runs the gameplay camera. It follows the ship, adding random jitter while the level manager
 * reports shaking. It plays an opening zoom from size 40 in to zoomMin and back out to zoomNorm,
 * and after that lets a two-finger pinch set the orthographic size between 5 and 20. Each size
 * change calls ScaleHUD, which places HUD pieces at fixed viewport points and scales them with the
 * size, so they keep the same on-screen size. It also forwards touches on layer 8 by SendMessage,
 * burns the level manager's shared fuel value, and runs red-flash coroutines guarded by bool
 * flags.
 */
using UnityEngine;
using System.Collections;

public class chasecam : MonoBehaviour {
	
	GameObject spaceship;
	GameObject thisCameraGO;
	Camera thisCamera;
	RaycastHit hit;
	GameObject firstGO;
	Vector2 pinch1Start;
	Vector2 pinch2Start;
	float pinchDist;
	float gaugeHeight;
	Vector3 HUDTopPos;
	Vector3 HUDBottomPos;
	Vector3 HUDLeftPos;
	Vector3 HUDEndPos;
	Vector3 HUDStarPos;
	Vector3 gaugeScale;
	float fuel;
	bool fuelLoss;
	GameObject hud_top;
	GameObject hud_bottom;
	GameObject hud_left;
	GameObject hud_end;
	GameObject hud_star;
	GameObject tutorial;
	GameObject space_static;
	GameObject fuelGaugeGO;
	private float fuelBurn = 1.0f;
	float scaler;
	Ray ray;
	/// <summary>
	/// Only colliders on layer 8 can be hit by the touch raycast.
	/// </summary>
	private int layerMask = 1 << 8;
	/// <summary>
	/// Largest jitter per axis in world units while shaking; a new random offset in [-0.13, 0.13]
	/// is picked every frame.
	/// </summary>
	private float shakeMag = .13f;
	/// <summary>
	/// Orthographic size units per second during the opening zoom; going from 40 down to 8 takes
	/// about 32 / 30 ≈ 1.07 seconds.
	/// </summary>
	private float firstZoomRate = 30;
	GameObject camera2;
	GameObject space_bgt;
	/// <summary>
	/// Camera position at the end of the previous frame, used to find how far the camera moved for
	/// the background parallax.
	/// </summary>
	private Vector3 posHold;
	private Vector3 deltaPos;
	private float HUDStartScale;
	/// <summary>
	/// Opening-zoom state: -1 plays the start sound and becomes 1, 1 zooms in to zoomMin, 2 zooms
	/// out to zoomNorm, and 3 is finished. It stays at 0 until something sets -1; it is public so
	/// cutScene can do that.
	/// </summary>
	public int zoomStep;
	/// <summary>
	/// Stays true until the opening zoom ends, and pinch zoom is ignored while it is true.
	/// </summary>
	private bool isZoomin = true;
	int HUDInStep;
	/// <summary>
	/// Y Euler angle of the three HUD panels. When HUDInStep is 1 it swings from 270 to 180 at 180
	/// degrees per second, which takes half a second, and then HUDInStep becomes 2.
	/// </summary>
	float HUDIn = 270;
	public GameObject nudgeFuelLoss;
	public GameObject hitTakeShield;
	public GameObject hitTakeLife;
	/// <summary>
	/// Each flash flag is false while its coroutine runs and is set back to true at the end, so a
	/// held condition starts a new flash at most every 0.6 seconds.
	/// </summary>
	private bool flashFuel = true;
	private bool flashShield = true;
	private bool flashHUD = true;
	GameObject fuelBubble;
	GameObject fuelIcon;
	GameObject shieldBubble;
	GameObject shieldIcon;
	GameObject hud_bottom_bg;
	GameObject spaceshipClick;
	spaceshipclick SSC;
	public GameObject cutSceneGO1;
	public GameObject cutSceneGO2;
	public GameObject cutSceneGO2b;
	public GameObject cutSceneGO3;
	public GameObject cutSceneGO4;
	float zoomMin;
	float zoomNorm;
	/// <summary>
	/// Set to 1 only when the OS string contains "Android OS 3" and the display height is at least
	/// 720; together with a 4:3 aspect it selects the larger zoom and smaller HUD values.
	/// </summary>
	int isTablet;

	// Use this for initialization
	void Start () {

		if (SystemInfo.operatingSystem.IndexOf ("Android OS 3") > -1){			
			if (Screen.currentResolution.height >= 720){
				isTablet = 1;
			}
		}

		spaceship = GameObject.FindGameObjectWithTag ("spaceship");
		
		hud_top = transform.Find ("hud_top").gameObject;
		hud_bottom = transform.Find ("hud_bottom").gameObject;
		hud_left = transform.Find ("hud_left").gameObject;
		hud_end = transform.Find ("hud_end").gameObject;
		hud_star = transform.Find ("hud_star").gameObject;
		tutorial = transform.Find ("tutorial").gameObject;

		space_static = transform.Find ("space_static").gameObject;
		fuelGaugeGO = hud_bottom.transform.Find("gaugeParent").gameObject;

		thisCameraGO = gameObject;
		thisCamera = thisCameraGO.camera;

		fuelBubble = hud_bottom.transform.Find("hud bottom fuel bubble").gameObject;
		shieldBubble = hud_bottom.transform.Find("hud bottom shield bubble").gameObject;
		fuelIcon = hud_bottom.transform.Find("hud bottom fuel").gameObject;
		shieldIcon = hud_bottom.transform.Find("hud bottom shield").gameObject;
		hud_bottom_bg = hud_bottom.transform.Find("hud bottom bg").gameObject;

		camera2 = transform.Find("camera2").gameObject;	
		camera2.active = false;

		AudioManager.instance.playTitleMusic(0);
		AudioManager.instance.playEnemyNearSound(-100);
		AudioManager.instance.playLowShieldSound(0);
		AudioManager.instance.playStickyStuckSound(-100);
		AudioManager.instance.playBlackHoleSound(0);

		space_bgt = GameObject.Find("space_bgt");

		// Starts far zoomed out for the opening zoom; ScaleHUD must run right after so the HUD
		// fits this size.
		thisCamera.orthographicSize = 40;
		ScaleHUD ();

		// The panels start at Y angle 270, and Update later swings them to 180 once the zoom ends.
		hud_bottom.transform.localEulerAngles = new Vector3(0, 270, 270);
		hud_top.transform.localEulerAngles = new Vector3(0, 270, 270);
		hud_left.transform.localEulerAngles = new Vector3(0, 270, 270);
		// A shared material changes every renderer that uses it, so this sets the colour FlashHUD
		// also returns to.
		hud_bottom_bg.renderer.sharedMaterial.color = new Color(1, 1, 1, 1);

		thisCameraGO.transform.position = new Vector3(spaceship.transform.position.x, spaceship.transform.position.y, thisCamera.transform.position.z);

		// The first level of boxes 1 to 3 opens a cut scene, which sets timeScale to 0; cutScene
		// later sets zoomStep to -1.
		if (GameManager.instance.currentBox == 1 && GameManager.instance.currentLevel == 1) {
			ShowCutScene (1);
		} else if (GameManager.instance.currentBox == 2 && GameManager.instance.currentLevel == 1) {
			ShowCutScene (3);
		} else if (GameManager.instance.currentBox == 3 && GameManager.instance.currentLevel == 1) {
			ShowCutScene (4);
		}	

		// Box 1 levels 1 to 6 that are past tutComplete open the tutorial and leave zoomStep at 0.
		// Otherwise levels other than 1 start the zoom at once, and level 1 waits for its cut
		// scene.
		if (GameManager.instance.currentBox == 1 && GameManager.instance.tutComplete < GameManager.instance.currentLevel && GameManager.instance.currentLevel < 7) {
			tutorial tut = (tutorial)this.tutorial.transform.Find ("tutorial bubble").GetComponent ("tutorial");		
			tut.OpenTutorial (GameManager.instance.currentLevel, false);
		} else {
			if (GameManager.instance.currentLevel != 1){
				zoomStep = -1;
			}
		}
	

		float width = Screen.currentResolution.width;
		float height = Screen.currentResolution.height;
		// Exact float equality detects 4:3 in either orientation; for example 768 / 1024 = 0.75.
		if (width/height == .75f || height/width == .75f || isTablet == 1){
			zoomMin = 13;
			zoomNorm = 15;
		} else {
			zoomMin = 8;
			zoomNorm = 10;
		}

		GameManager.instance.AdOff ();
	
	}
	
	// Update is called once per frame
	void Update () {

		// One-shot transition: the sound plays once and the zoom begins on this same frame.
		if (zoomStep == -1){
			AudioManager.instance.playLevelStartSound();
			zoomStep = 1;
		}

		// Size can end up to one frame's step below zoomMin; the next check then moves to step 2
		// within the same frame.
		if (zoomStep == 1 && thisCamera.orthographicSize > zoomMin){
			thisCamera.orthographicSize = thisCamera.orthographicSize - firstZoomRate * Time.deltaTime;
			ScaleHUD ();
		} 
		if (zoomStep == 1 && thisCamera.orthographicSize <= zoomMin){
			zoomStep = 2;
		}

		if (zoomStep == 2 && thisCamera.orthographicSize < zoomNorm){
			thisCamera.orthographicSize = thisCamera.orthographicSize + firstZoomRate * Time.deltaTime;
			ScaleHUD ();
		}
		// Snaps the size to exactly zoomNorm, enables pinch, starts the HUD swing-in and the ad
		// timer, and calibrates when auto-calibrate is on.
		if (zoomStep == 2 && thisCamera.orthographicSize >= zoomNorm){
			thisCamera.orthographicSize = zoomNorm;
			ScaleHUD ();
			zoomStep = 3;
			isZoomin = false;
			HUDInStep = 1;
			StartCoroutine(ShowAdMob());
			if (GameManager.instance.autoCalibrateOn == 1){
				GameObject toggleMenu = hud_left.transform.Find ("hud left quit bubble").gameObject;
				toggleNeutral TN = (toggleNeutral)toggleMenu.GetComponent ("toggleNeutral");
				TN.Calibrate();
			}
		}

		if (HUDInStep == 1){
			HUDIn = HUDIn - 180*Time.deltaTime;
			if (HUDIn <= 180){
				HUDIn = 180;
				HUDInStep = 2;
				}
			hud_bottom.transform.localEulerAngles = new Vector3(0,HUDIn, 270);
			hud_top.transform.localEulerAngles = new Vector3(0,HUDIn,270);
			hud_left.transform.localEulerAngles = new Vector3(0,HUDIn,270);
		}
		
	 	// While the map is on, the camera stays where it is.
	 	if (!GameManager.instance.mapOn) {
			if (!LevelManager.instance.shaking){
				thisCameraGO.transform.position = new Vector3(spaceship.transform.position.x, spaceship.transform.position.y, thisCamera.transform.position.z);}
			else if (LevelManager.instance.shaking){
				float shakeX = Random.Range(-shakeMag,shakeMag);
				float shakeY = Random.Range(-shakeMag,shakeMag);
				thisCameraGO.transform.position = new Vector3(spaceship.transform.position.x+shakeX, spaceship.transform.position.y+shakeY, thisCamera.transform.position.z);	
				// The flag keeps a single FlashHUD running even though shaking is checked every
				// frame.
				if (flashHUD == true){
					StartCoroutine(FlashHUD());
					flashHUD = false;
				}
			}
		}
		
		// Parallax: the background moves 30% of the camera's x motion and 50% of its y. For
		// example, a camera move of 2 units right moves it 0.6. On the first frame posHold is
		// still zero, so the whole position counts as motion.
		deltaPos = (transform.position - posHold);
 		space_bgt.transform.Translate(new Vector3 (deltaPos.x*.3f, deltaPos.y*.5f, 0));
		posHold = transform.position;

		// While camera2 is active it copies this camera's zoom every frame.
		if (camera2.active == true){
			camera2.camera.orthographicSize = thisCamera.orthographicSize;
		}

		//Click and Drag on Android:
		if (Input.touchCount > 0){
			// A new touch raycasts up to 100 units on layer 8 and remembers the object it hit, so
			// the later move and end phases go to the same object.
			if (Input.GetTouch(0).phase == TouchPhase.Began){
				ray = thisCamera.ScreenPointToRay(Input.GetTouch (0).position);
				if(Physics.Raycast(ray, out hit, 100f, layerMask)){
					firstGO = hit.collider.gameObject;
					firstGO.SendMessage ("OnMouseDown2");
				}
			}
			// Only spaceshipClick or objects tagged "bubble" get the release message, and the
			// remembered object is cleared either way.
			if (Input.GetTouch(0).phase == TouchPhase.Ended){
				if (firstGO != null){
					if (firstGO.name == "spaceshipClick" || firstGO.tag == "bubble"){
						firstGO.SendMessage ("OnMouseUp2");
					}
				}
				firstGO = null;
			}
			if (Input.GetTouch(0).phase == TouchPhase.Moved){
				if (firstGO != null){
					if (firstGO.name == "spaceshipClick"){
						firstGO.SendMessage ("OnMouseDrag2");
					}
				}
			}
		}
		
		//Pinch sensor:	
		if (Input.touchCount > 1) {
			// When a second finger lands, the pinch baseline is recorded. If the first finger was
			// on spaceshipClick, it gets Touch2 and is dropped, so later moves and the release no
			// longer reach it.
			if (Input.GetTouch(1).phase == TouchPhase.Began){
				pinch1Start = Input.GetTouch(0).position;
				pinch2Start = Input.GetTouch(1).position;
				pinchDist = Vector2.Distance(pinch1Start, pinch2Start);
				if (firstGO != null){
					if (firstGO.name == "spaceshipClick"){
						firstGO.SendMessage ("Touch2");
						firstGO = null;
					}
				}
			}
			
			if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved){
				if (!GameManager.instance.mapOn && !isZoomin){
				Vector2 pinch1 = Input.GetTouch(0).position;
				Vector2 pinch2 = Input.GetTouch(1).position;
				float currPinchDist = Vector2.Distance(pinch1, pinch2);
				// Spreading the fingers gives a negative rate and zooms in. For example, going
				// from 200 to 260 pixels apart gives -3, so size 10 becomes 7.
				float zoomRate = (pinchDist - currPinchDist)*.05f;

				// Results above 20 or below 5 are pinned to that bound instead of being applied.
				if (thisCamera.orthographicSize + zoomRate > 20){
					thisCamera.orthographicSize = 20;
				} else if (thisCamera.orthographicSize + zoomRate < 5){
					thisCamera.orthographicSize = 5;
				} else {
					thisCamera.orthographicSize  = camera.orthographicSize  + zoomRate;
				}

				// The baseline moves every frame, so each frame applies only that frame's change
				// in distance.
				pinchDist = currPinchDist;

				ScaleHUD();
				}
			}
		}
		
		// Fuel is read from the level manager, capped at 100, burned at fuelBurn per second while
		// fuelLoss is set, and written back. A full tank lasts 100 seconds, and the last frame can
		// take it slightly below 0.
		fuel = LevelManager.instance.fuel;
		fuelLoss = LevelManager.instance.fuelLoss;

		if (fuel > 100){fuel = 100;}

		if (fuel >= 0 && fuelLoss == true){
			fuel = fuel - (fuelBurn*Time.deltaTime);
		}

		// This object's AudioSource loops a warning while fuel is under 10 and stops once fuel
		// reaches 10 or more.
		if (fuel < 10 && audio.isPlaying == false) {
			audio.Play ();
		} else if (fuel >= 10 && audio.isPlaying == true){
			audio.Stop ();
		}

		if (fuel < 10 && flashFuel == true){
			StartCoroutine(FlashFuel());
			flashFuel = false;
		}

		// Gauge height is proportional to fuel; for example, 50 fuel gives 0.5 × 0.3125 ≈ 0.156 of
		// local y scale.
		gaugeHeight = (fuel/100f)*.3124999f;
		gaugeScale = new Vector3(.3124999f, gaugeHeight, 1);
		fuelGaugeGO.transform.localScale = gaugeScale;

		LevelManager.instance.fuel = fuel;

		if (LevelManager.instance.shieldCharge == 0 && flashShield == true){
			StartCoroutine(FlashShield());
			flashShield = false;
		}

	}

	/// <summary>
	/// Ratio of the current size to the level's default zoom; for example, size 20 with a default
	/// of 10 gives 2. It drives every HUD scale below and the ship touch radius.
	/// </summary>
	public void ScaleHUD(){
		
		scaler = thisCamera.orthographicSize/LevelManager.instance.defaultZoom;
		
		float width = Screen.currentResolution.width;
		float height = Screen.currentResolution.height;
		
		// Viewport x runs left to right and y bottom to top. hud_top sits just past the left edge
		// and hud_bottom just past the right edge, both vertically centred, and the star sits near
		// the top.
		HUDTopPos = camera.ViewportToWorldPoint (new Vector3( -.006f, 0.5f, 0));
		HUDBottomPos = camera.ViewportToWorldPoint (new Vector3( 1.009f, 0.5f, 0));
		HUDStarPos = camera.ViewportToWorldPoint (new Vector3( 0.45f, .94f, 0));
		hud_top.transform.position = new Vector3(HUDTopPos.x, HUDTopPos.y, -20);
		hud_bottom.transform.position = new Vector3(HUDBottomPos.x, HUDBottomPos.y, -20);
		hud_star.transform.position = new Vector3(HUDStarPos.x, HUDStarPos.y, -20);
	
		// With the left menu open the panel sits just below the bottom edge. Closed, it sits
		// further down, at -0.12 on 4:3 or tablet screens and -0.16 otherwise.
		if (LevelManager.instance.leftMenuIsOpen == true){
			HUDLeftPos = camera.ViewportToWorldPoint (new Vector3( 0.5f, -.008f, 0));
		} else if (LevelManager.instance.leftMenuIsOpen == false){
			if (width/height == .75f || height/width == .75f || isTablet == 1){
				HUDLeftPos = camera.ViewportToWorldPoint (new Vector3( 0.5f, -.12f, 0));
			} else {
				HUDLeftPos = camera.ViewportToWorldPoint (new Vector3( 0.5f, -.16f, 0));
			}
		}
		hud_left.transform.position = new Vector3(HUDLeftPos.x, HUDLeftPos.y, -20);
		
		if (LevelManager.instance.endGameIsActive == true){
			HUDEndPos = camera.ViewportToWorldPoint (new Vector3( 0.5f, .5f, 0));
		} else {
			// Twenty viewport heights up keeps the end panel far off screen until the end game
			// starts.
			HUDEndPos = camera.ViewportToWorldPoint (new Vector3( 0.5f, 20f, 0));
		}
		hud_end.transform.position = new Vector3(HUDEndPos.x, HUDEndPos.y, -40);
		
		// Looked up on every call, then given the scale so the ship's touch radius grows with the
		// zoom.
		spaceshipClick = transform.Find("spaceshipClick").gameObject;
		
		spaceshipclick spaceshipclickScript = (spaceshipclick)spaceshipClick.GetComponent("spaceshipclick");
		spaceshipclickScript.ScaleRadius(scaler);
		
		// x and y become base × scaler, while z is (1/scaler) × scaler, which stays 1. For
		// example, base 3.2 with scaler 2 gives 6.4.
		if (width/height == .75f || height/width == .75f || isTablet == 1){
			HUDStartScale = 2.5f;
			hud_top.transform.localScale = new Vector3(HUDStartScale, HUDStartScale, 1/scaler)*scaler;
			hud_bottom.transform.localScale = new Vector3(HUDStartScale, HUDStartScale, 1/scaler)*scaler;
			hud_left.transform.localScale = new Vector3(HUDStartScale, HUDStartScale, 1/scaler)*scaler;
			hud_end.transform.localScale = new Vector3(HUDStartScale, HUDStartScale, 1/scaler)*scaler;
			hud_star.transform.localScale = new Vector3(1, 1, 1/scaler)*scaler;
			space_static.transform.localScale = new Vector3(36, 36, 1/scaler)*scaler;
			tutorial.transform.localScale = new Vector3(1, 1, 1/scaler)*scaler;
		} else {
			HUDStartScale = 3.2f;
			hud_top.transform.localScale = new Vector3(HUDStartScale, HUDStartScale, 1/scaler)*scaler;
			hud_bottom.transform.localScale = new Vector3(HUDStartScale, HUDStartScale, 1/scaler)*scaler;
			hud_left.transform.localScale = new Vector3(HUDStartScale, HUDStartScale, 1/scaler)*scaler;
			hud_end.transform.localScale = new Vector3(HUDStartScale, HUDStartScale, 1/scaler)*scaler;
			hud_star.transform.localScale = new Vector3(1, 1, 1/scaler)*scaler;
			space_static.transform.localScale = new Vector3(36, 36, 1/scaler)*scaler;
			tutorial.transform.localScale = new Vector3(1, 1, 1/scaler)*scaler;
		}

	}

	/// <summary>
	/// Values other than 0 or 1 leave camera2 unchanged.
	/// </summary>
	public void ActivateCamera2(int toggler){
		if (toggler == 1){
			camera2.active = true;
		} else if (toggler == 0){
			camera2.active = false;
		}
	}

	public void NudgeTakeFuel(){
		// The clone is parented to hud_bottom so it moves with the panel, and scaled by the
		// current scaler to match the HUD.
		GameObject nudgeFuelLossClone = Instantiate(nudgeFuelLoss, fuelGaugeGO.transform.position, Quaternion.identity) as GameObject;
		nudgeFuelLossClone.transform.parent = hud_bottom.transform;
		nudgeFuelLossClone.transform.localScale = nudgeFuelLossClone.transform.localScale*scaler;
		nudgeFuelLossClone.transform.eulerAngles = new Vector3(0, 180, 270);
		// Offset grows with the gauge's fill fraction. A full gauge (0.3125) gives 1.351 - 0.035 =
		// 1.316, and a half gauge gives 0.6405, applied along hud_bottom's local x.
		float gaugeHeightDiff = ((fuelGaugeGO.transform.localScale.y/.3125f*1.351f-.035f));
		nudgeFuelLossClone.transform.localPosition = new Vector3(fuelGaugeGO.transform.localPosition.x-gaugeHeightDiff, fuelGaugeGO.transform.localPosition.y, fuelGaugeGO.transform.localPosition.z);
	}

	public void HitTakeShield(){
		// Needs a child named "hud bottom shield bar N", where N is the current shieldCharge.
		string prevShieldNum = LevelManager.instance.shieldCharge.ToString();
		Transform prevShieldPic = hud_bottom.transform.Find ("hud bottom shield bar " + prevShieldNum);
		GameObject HitTakeShieldClone = Instantiate (hitTakeShield, prevShieldPic.position, Quaternion.identity) as GameObject;
		HitTakeShieldClone.transform.parent = hud_bottom.transform;
		HitTakeShieldClone.transform.eulerAngles = new Vector3(0, 180, 270);
	}

	public void HitTakeLife(){
		StartCoroutine (SpawnLifeTake());
	}

	/// <summary>
	/// Waits 0.1 seconds of scaled time, then marks the piece one above the current life count; for
	/// example, 2 lives gives "hud bottom life off 3". The clone is not parented to the HUD.
	/// </summary>
	IEnumerator SpawnLifeTake(){

		yield return new WaitForSeconds(.1f);
		int prevLife = LevelManager.instance.lives+1;
		string currentLifePiece = prevLife.ToString ();
		Transform lifePiece = hud_bottom.transform.Find ("hud bottom life off " + currentLifePiece);
		Instantiate (hitTakeLife, lifePiece.position, Quaternion.identity);

	}

	/// <summary>
	/// Red for 0.3 seconds, white for 0.3 seconds, then the flag re-arms. The material property
	/// gives this object its own instance, so other renderers keep their colour.
	/// </summary>
	IEnumerator FlashFuel(){
			fuelBubble.renderer.material.color = new Color(1, 0.15625f, 0.15625f, 1);
			fuelIcon.renderer.material.color = new Color(1, 0.15625f, 0.15625f, 1);
			yield return new WaitForSeconds(.3f);
			fuelBubble.renderer.material.color = new Color(1, 1, 1, 1);
			fuelIcon.renderer.material.color = new Color(1, 1, 1, 1);
			yield return new WaitForSeconds(.3f);
			flashFuel = true;
	}

	IEnumerator FlashShield(){
		shieldBubble.renderer.material.color = new Color(1, 0.15625f, 0.15625f, 1);
		shieldIcon.renderer.material.color = new Color(1, 0.15625f, 0.15625f, 1);
		yield return new WaitForSeconds(.3f);
		shieldBubble.renderer.material.color = new Color(1, 1, 1, 1);
		shieldIcon.renderer.material.color = new Color(1, 1, 1, 1);
		yield return new WaitForSeconds(.3f);
		flashShield = true;
	}

	/// <summary>
	/// Unlike the fuel and shield flashes, this tints the shared material.
	/// </summary>
	IEnumerator FlashHUD(){
		hud_bottom_bg.renderer.sharedMaterial.color = new Color(1, 0.15625f, 0.15625f, 1);
		yield return new WaitForSeconds(.3f);
		hud_bottom_bg.renderer.sharedMaterial.color = new Color(1, 1, 1, 1);
		yield return new WaitForSeconds(.3f);
		flashHUD = true;
	}

	/// <summary>
	/// A timeScale of 0 also makes deltaTime 0, so the zoom, fuel burn and WaitForSeconds
	/// coroutines stall until cutScene resets it. Each scene spawns at the view centre with its own
	/// z, and any other number still pauses time but spawns nothing.
	/// </summary>
	public void ShowCutScene (int cutSceneNum){
		Time.timeScale = 0f;
		Vector3 gameCenter = camera.ViewportToWorldPoint (new Vector3(.5f, .5f, 0));
		if (cutSceneNum == 1){
			Vector3 cutScene1Pos = new Vector3(gameCenter.x, gameCenter.y, -49);
			Instantiate (cutSceneGO1, cutScene1Pos, Quaternion.identity);
		} else if (cutSceneNum == 2){
			Vector3 cutScene2Pos = new Vector3(gameCenter.x, gameCenter.y, -47);
			Instantiate (cutSceneGO2, cutScene2Pos, Quaternion.identity);
		} else if (cutSceneNum == -2){
			Vector3 cutScene2bPos = new Vector3(gameCenter.x, gameCenter.y, -45);
			Instantiate (cutSceneGO2b, cutScene2bPos, Quaternion.identity);
		} else if (cutSceneNum == 3){
			Vector3 cutScene3Pos = new Vector3(gameCenter.x, gameCenter.y, -49);
			Instantiate (cutSceneGO3, cutScene3Pos, Quaternion.identity);
		} else if (cutSceneNum == 4){
			Vector3 cutScene4Pos = new Vector3(gameCenter.x, gameCenter.y, -49);
			Instantiate (cutSceneGO4, cutScene4Pos, Quaternion.identity);
		}
	}

	/// <summary>
	/// The ad appears 0.25 seconds after the zoom ends and is hidden 7 seconds later.
	/// </summary>
	IEnumerator ShowAdMob (){
		yield return new WaitForSeconds(.25f);
		GameManager.instance.AdOn ();
		yield return new WaitForSeconds(7);
		GameManager.instance.AdOff ();
	}

}
