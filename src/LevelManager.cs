/*
 * Holds per-level state and is reached through a static accessor that finds or creates the single
 * instance. It keeps fuel, charges, lives, score and many flags that other scripts read and set
 * directly. Start finds rows of HUD tick objects by name to mirror each charge. The Update*
 * methods add an increment, cap the value and show the first N ticks, so Start must fill the tick
 * arrays before any of them runs. UpdateScore adds points and spawns a floating score prefab
 * chosen by the amount.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

private static LevelManager l_Instance = null;

public static LevelManager instance{
	get {
		if(l_Instance == null){
			l_Instance = FindObjectOfType(typeof(LevelManager)) as LevelManager;
			
			if(l_Instance == null){
				if(Application.isEditor && !Application.isPlaying){
					Debug.LogError("Could not locate a SaveGameMaster object. You have to have exactly one GameMaster in the scene.");
				}
				GameObject go = new GameObject();
				go.name = "Level Manager";
				l_Instance = go.AddComponent(typeof(LevelManager)) as LevelManager;
			}
		}
		return l_Instance;
	}
}

void Awake () {
	// Time.timeScale persists across scene loads, so each level resets it here and starts at
	// normal speed whatever the previous scene left.
	Time.timeScale = 1;
}

void Start () {
	fireTick = new GameObject[7];
	fireTick[0] = GameObject.Find("hud top fire on 1");
	fireTick[1] = GameObject.Find("hud top fire on 2");
	fireTick[2] = GameObject.Find("hud top fire on 3");
	fireTick[3] = GameObject.Find("hud top fire on 4");
	fireTick[4] = GameObject.Find("hud top fire on 5");
	fireTick[5] = GameObject.Find("hud top fire on 6");
	fireTick[6] = GameObject.Find("hud top fire on 7");

	mapTick = new GameObject[3];
	mapTick[0] = GameObject.Find("hud top map on 1");
	mapTick[1] = GameObject.Find("hud top map on 2");
	mapTick[2] = GameObject.Find("hud top map on 3");

	cloakTick = new GameObject[3];
	cloakTick[0] = GameObject.Find("hud top cloak on 1");
	cloakTick[1] = GameObject.Find("hud top cloak on 2");
	cloakTick[2] = GameObject.Find("hud top cloak on 3");

	shieldTick = new GameObject[5];
	shieldTick[0] = GameObject.Find("hud bottom shield bar 1");
	shieldTick[1] = GameObject.Find("hud bottom shield bar 2");
	shieldTick[2] = GameObject.Find("hud bottom shield bar 3");
	shieldTick[3] = GameObject.Find("hud bottom shield bar 4");
	shieldTick[4] = GameObject.Find("hud bottom shield bar 5");

	livesTick = new GameObject[3];
	livesTick[0] = GameObject.Find("hud bottom life on 1");
	livesTick[1] = GameObject.Find("hud bottom life on 2");
	livesTick[2] = GameObject.Find("hud bottom life on 3");

	// These zero increments only sync the ticks to the starting values: no fire, map or cloak
	// ticks, and all five shield bars. The lives ticks are left as placed in the scene.
	UpdateSplosionCharge(0);
	UpdateMapCharge(0);
	UpdateCloakCharge(0);
	UpdateShieldCharge(0);
	startTime = Time.fixedTime;
}

	public float fuel = 100;
	public bool fuelLoss = true;
	public float defaultZoom = 10.0f;

	public bool inPlanet = true;
	public int shieldCharge = 5;

	public int splosionCharge = 0;
	public int cloakCharge = 0;
	public int mapCharge = 0;

	/// <summary>
	/// lives starts at 3, matching the three life ticks, and UpdateLives caps it there.
	/// </summary>
	public int lives = 3;

	public int pickedUpFriends = 0;

	public bool zoomed = false;
	
	public bool worming = false;

	public float mapOrthMax = 0.0f;
	public float capturedZoom;

	public bool cloaked = false;

	public bool isLanding = false;

	public int lastPlanetVisited = 0;

	public bool shipIsDead = false;
	public bool hasDied = false;

	public bool leftMenuIsOpen = false;

	public bool passedLevel = false;
	public bool breakLock = false;
	public bool shaking = false;

	public bool endGameIsActive = false;

	private GameObject[] fireTick;
	private GameObject[] mapTick;
	private GameObject[] cloakTick;
	private GameObject[] shieldTick;
	private GameObject[] livesTick;

public void UpdateSplosionCharge(int increment){
	splosionCharge += increment;
	// Only the top is capped, and a negative total hides every tick. Example: a charge of 3 plus 5
	// gives 8, which is capped to 7, so ticks 1 to 7 show.
	if(splosionCharge > 7){
		splosionCharge = 7;
	}
	for(int i = 1; i <= 7; i ++){
		// Tick i is stored at index i-1 and shows when i is at most the charge.
		if(i <= splosionCharge){
			fireTick[i-1].renderer.enabled=true;
		}else{
			fireTick[i-1].renderer.enabled = false;
		}
	}
}
public void UpdateMapCharge(int increment){
	mapCharge += increment;
	if(mapCharge > 3){
		mapCharge = 3;
	}
	for(int i = 1; i <= 3; i ++){
		if(i <= mapCharge){
			mapTick[i-1].renderer.enabled=true;
		}else{
			mapTick[i-1].renderer.enabled = false;
		}
	}
}
public void UpdateCloakCharge(int increment){
	cloakCharge += increment;
	if(cloakCharge > 3){
		cloakCharge = 3;
	}
	for(int i = 1; i <= 3; i ++){
		if(i <= cloakCharge){
			cloakTick[i-1].renderer.enabled=true;
		}else{
			cloakTick[i-1].renderer.enabled = false;
		}
	}
}
public void UpdateShieldCharge(int increment){
	shieldCharge += increment;
	if(shieldCharge > 5){
		shieldCharge = 5;
	}
	// Shield is the only value also floored at zero. Reaching zero starts the low-shield alarm,
	// and any positive value stops it.
	if(shieldCharge < 0){
		shieldCharge = 0;
	}

	if(shieldCharge == 0){
		AudioManager.instance.playLowShieldSound(1);
	}else{
		AudioManager.instance.playLowShieldSound(0);
	}

	for(int i = 1; i <= 5; i ++){
		if(i <= shieldCharge){
			shieldTick[i-1].renderer.enabled=true;
		}else{
			shieldTick[i-1].renderer.enabled = false;
		}
	}
}
public void UpdateLives(int increment){
	lives += increment;
	if(lives > 3){
		lives = 3;
	}
	for(int i = 1; i <= 3; i ++){
		if(i <= lives){
			livesTick[i-1].renderer.enabled=true;
		}else{
			livesTick[i-1].renderer.enabled = false;
		}
	}
}

public float levelScore = 0f;
public GameObject score1;
public GameObject score2;
public GameObject score3;
public GameObject score4;
public GameObject score5;
public GameObject score6;
public GameObject score7;
public GameObject score8;

public void UpdateScore(float increment, Vector3 spawnLoc){
	levelScore += increment;
	// Only the exact amounts 100 to 700 have their own pop prefab. Any other amount, such as 50 or
	// 800, spawns score8. Example: an asteroid destroyed for 200 spawns score2.
	if(increment == 100){
		Instantiate(score1,spawnLoc,Quaternion.identity);	
	}else if(increment == 200){
		Instantiate(score2,spawnLoc,Quaternion.identity);	
	}else if(increment == 300){
		Instantiate(score3,spawnLoc,Quaternion.identity);	
	}else if(increment == 400){
		Instantiate(score4,spawnLoc,Quaternion.identity);	
	}else if(increment == 500){
		Instantiate(score5,spawnLoc,Quaternion.identity);	
	}else if(increment == 600){
		Instantiate(score6,spawnLoc,Quaternion.identity);	
	}else if(increment == 700){
		Instantiate(score7,spawnLoc,Quaternion.identity);	
	}else{
		Instantiate(score8,spawnLoc,Quaternion.identity);	
	}
}

public float minTime;
public float maxTime;
/// <summary>
/// startTime records Time.fixedTime at the moment this manager's Start ran.
/// </summary>
public float startTime;

}
