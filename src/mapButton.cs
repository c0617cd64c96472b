/*
 * Runs the map view's opening animation. A press passes only if a map charge remains, the left
 * menu is closed and the map is not already on. It then stores the current zoom in
 * LevelManager.capturedZoom, pauses time, uses up one charge and resets p to 0. Update then moves
 * the camera to the origin and widens its zoom to the level's map maximum. When the animation
 * ends, it places the you-are-here marker at the ship, lifts and enlarges the planet and wormhole
 * graphics, and shows the marker, which mapClose checks before it closes the map.
 */
using UnityEngine;

public class mapButton : MonoBehaviour {


private GameObject theCamera;
private GameObject theBG;
private GameObject closeMap;

private GameObject youAreHere;
private GameObject youAreHereParent;
private Transform YAH;
private GameObject theShip;

private chasecam CC;
private Vector3 startPos;
private Vector3 endPos;
private float orthSize;
private float orthStart;
private float orthMax;
private float BGScale;
/// <summary>
/// At 1 the animation is idle. Only OnMouseDown2 sets it back to 0.
/// </summary>
private float p = 1.0f;
private GameObject toggleIcon;



void Start () {
theCamera = GameObject.Find("Main Camera");
CC = (chasecam)theCamera.GetComponent("chasecam");

theBG = GameObject.Find("space_bgt");

youAreHereParent = GameObject.Find("youAreHere");
YAH = youAreHereParent.transform.Find("YAH");
youAreHere = YAH.Find("you are here").gameObject;
theShip = GameObject.Find("spaceship");
endPos = new Vector3(0f,0f,-50f);
orthMax = LevelManager.instance.mapOrthMax;
youAreHere.renderer.enabled = false;
// A level starts with the map closed, even when the last one was left with it open.
GameManager.instance.mapOn = false;
toggleIcon = transform.parent.Find("hud top map").gameObject;
}

void Update () {
if(p < 1){
// Uses a fixed step per frame rather than Time.deltaTime because Time.timeScale is 0 while the map
// opens. The animation takes about 20 frames.
p = p + 0.05f;
theCamera.transform.position = Vector3.Lerp(startPos, endPos, p);
// Linear zoom between the captured size and the maximum. For example, orthStart 10, orthMax 50 and
// p 0.5 give 30.
orthSize = (orthMax-orthStart)*p + orthStart;
theCamera.camera.orthographicSize = orthSize;
CC.ScaleHUD();
float BGScale = orthSize/10f;
// The background grows with the zoom. A size of 30 gives BGScale 3 and a scale of (1.8, 1.8, 1.5);
// mapClose restores (1.2, 1.2, 1).
theBG.transform.localScale = new Vector3(1.2f, 1.2f, 1f)*BGScale/2f;

if(p >= 1){
youAreHereParent.transform.localScale = new Vector3(1f, 1f, 1f)*BGScale/18f;
youAreHereParent.transform.position = new Vector3(theShip.transform.position.x, theShip.transform.position.y, 20f-40f);

GameObject[] friendPlanets = GameObject.FindGameObjectsWithTag("friendPlanet");
foreach(GameObject thePlanet in friendPlanets){
Transform thePlanetGFX = thePlanet.transform.Find("earth");
// Planets go to local z 18 and wormholes to z -18 while the map is on; mapClose sets both back to
// 0.
thePlanetGFX.localPosition = new Vector3 (0f, 0f, 18f);
thePlanetGFX.localScale = new Vector3(2f, 2f, 1f)*BGScale/2f;
}

GameObject[] wormholes = GameObject.FindGameObjectsWithTag("wormholes");
foreach(GameObject wormhole in wormholes){
Transform wormholeGFX = wormhole.transform.Find("wormhole");
wormholeGFX.localPosition = new Vector3 (0f, 0f, -18f);
wormholeGFX.localScale = new Vector3(0.5f, 0.5f, 1f)*BGScale/3f;
}

youAreHere.renderer.enabled = true;
		}
	}
}

void OnMouseDown2 () {
// Needs a map charge and is blocked while the left menu or the map is open.
if(LevelManager.instance.mapCharge > 0 && LevelManager.instance.leftMenuIsOpen == false && GameManager.instance.mapOn == false) { 
// mapClose restores this zoom when the map is closed.
LevelManager.instance.capturedZoom = theCamera.camera.orthographicSize;
closeMap = GameObject.Find("closeMap");
closeMap.transform.position = new Vector3 (0f, 0f, -45f);
toggleIcon.transform.localScale = new Vector3(0.75f, 0.75f, 1f);
// Pauses physics and timed movement until mapClose sets the scale back to 1.
Time.timeScale = 0;
GameManager.instance.mapOn = true;
LevelManager.instance.UpdateMapCharge(-1);
startPos = theCamera.transform.position;
orthStart = theCamera.camera.orthographicSize;
p = 0f;
		}
	}

void OnMouseUp2() {
toggleIcon.transform.localScale = new Vector3(1f, 1f, 1f);
	}

}
