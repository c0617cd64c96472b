using UnityEngine;
using System.Collections;

/// <summary>
/// The player's ship: tilt steering through its constant force, shield hits, death and respawn at
/// the last planet visited, bullet time, and the arrows that point at planets 1 to 3.
/// </summary>
public class spaceship2 : MonoBehaviour {

	public Quaternion calibratedQuat;
	public float strength = 10.0f;

	GameObject shipPic;
	GameObject[] arrows;
	GameObject[] arrowPlanets;
	chasecam CC;
	int isTablet = 0;

	void Start () {
		calibratedQuat = GameManager.instance.calibrationQuat;
		shipPic = transform.Find("ship").gameObject;
		CC = (chasecam)GameObject.Find("Main Camera").GetComponent("chasecam");

		// There is no arrow for planet_0, where the level starts.
		arrows = new GameObject[4];
		arrowPlanets = new GameObject[4];
		for (int i = 1; i <= 3; i++){
			arrows[i] = transform.Find("arrow" + i).gameObject;
			arrowPlanets[i] = GameObject.Find("planet_" + i);
		}

		// Same tablet test as toggleNeutral, which swaps the tilt axes the same way.
		if (SystemInfo.operatingSystem.IndexOf("Android OS 3") > -1){
			if (Screen.currentResolution.height >= 720){
				isTablet = 1;
			}
		}
	}

	void Update () {
		Vector3 fixedAcc = calibratedQuat * Input.acceleration;
		float accX = fixedAcc.x;
		float accY = fixedAcc.y;
		if (isTablet == 1){
			accX = fixedAcc.y;
			accY = fixedAcc.x;
		}

		// No thrust while on a planet, dead or out of fuel.
		if (LevelManager.instance.inPlanet || LevelManager.instance.shipIsDead || LevelManager.instance.fuel <= 0){
			constantForce.force = new Vector3(0, 0, 0);
		} else {
			constantForce.force = new Vector3(accX, accY, 0) * strength;
		}

		for (int i = 1; i <= 3; i++){
			if (arrowPlanets[i] != null){
				Vector3 dir = arrowPlanets[i].transform.position - transform.position;
				arrows[i].transform.eulerAngles = new Vector3(0, 0, Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg);
			}
		}
	}

	public void ShieldHitTrigger () {
		if (LevelManager.instance.shieldCharge > 0){
			AudioManager.instance.playShieldHitSound();
			// Before the drop: HitTakeShield looks up the bar named for the current charge.
			CC.HitTakeShield();
			LevelManager.instance.UpdateShieldCharge(-1);
		} else {
			DestroyShipTrigger();
		}
	}

	public void DestroyShipTrigger () {
		// One death at a time; the ship is dead until it comes back.
		if (LevelManager.instance.shipIsDead){
			return;
		}
		AudioManager.instance.playExplosion();
		LevelManager.instance.shipIsDead = true;
		LevelManager.instance.hasDied = true;
		shipPic.renderer.enabled = false;
		rigidbody.velocity = new Vector3(0, 0, 0);
		constantForce.force = new Vector3(0, 0, 0);
		LevelManager.instance.UpdateLives(-1);
		CC.HitTakeLife();
		StartCoroutine(Respawn());
	}

	IEnumerator Respawn () {
		yield return new WaitForSeconds(2);
		if (LevelManager.instance.lives > 0){
			// Put back over the last planet visited, whose own trigger lands the ship again.
			GameObject lastPlanet = GameObject.Find("planet_" + LevelManager.instance.lastPlanetVisited);
			transform.position = new Vector3(lastPlanet.transform.position.x, lastPlanet.transform.position.y, 0);
			rigidbody.velocity = new Vector3(0, 0, 0);
			shipPic.renderer.enabled = true;
			LevelManager.instance.UpdateShieldCharge(5);
			LevelManager.instance.shipIsDead = false;
		} else {
			endGame EG = (endGame)GameObject.Find("hud_end").GetComponent("endGame");
			EG.endGameBad();
		}
	}

	public void BulletTime (int toggler) {
		if (toggler == 1){
			// leftMenuTab restores this same 0.3 when the menu closes while shaking.
			Time.timeScale = 0.3f;
		} else if (toggler == 0){
			Time.timeScale = 1;
		}
	}

	public void UnrenderArrow (int planetNum) {
		if (planetNum >= 1 && planetNum <= 3){
			arrows[planetNum].renderer.enabled = false;
		}
	}
}
