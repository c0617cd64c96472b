/*
 * Closes the map view and undoes what mapButton changed. It hides the you-are-here marker and
 * moves the close button off to x -800. It puts the planet and wormhole graphics back at their
 * normal local position and scale, and resets the background scale. It restores the captured zoom,
 * centres the camera on the ship, rescales the HUD and resumes time.
 */
using UnityEngine;

public class mapClose : MonoBehaviour {

private GameObject closeMap;
private GameObject theCamera;
private GameObject theBG;

private GameObject youAreHere;
private GameObject youAreHereParent;
private Transform YAH;

private chasecam CC;

private Transform SSTrans;

void Start () {
closeMap = GameObject.Find("closeMap");
theCamera = GameObject.Find("Main Camera");
theBG = GameObject.Find("space_bgt");
youAreHereParent = GameObject.Find("youAreHere");
YAH = youAreHereParent.transform.Find("YAH");
youAreHere = YAH.Find("you are here").gameObject;
CC = (chasecam)theCamera.GetComponent("chasecam");
SSTrans = GameObject.Find("spaceship").transform;
	}

void OnMouseDown2 () {
// The marker is shown only once mapButton's opening animation has finished, so a press during the
// animation does nothing.
if(youAreHere.renderer.enabled == true) { 
GameManager.instance.mapOn = false;
youAreHere.renderer.enabled = false;
closeMap.transform.position = new Vector3 (-800f, 0f, -12f);

GameObject[] friendPlanets = GameObject.FindGameObjectsWithTag("friendPlanet");
foreach(GameObject thePlanet in friendPlanets){
Transform thePlanetGFX = thePlanet.transform.Find("earth");
thePlanetGFX.localPosition = new Vector3 (0f, 0f, 0f);
thePlanetGFX.localScale = new Vector3(2f, 2f, 1f);
}

GameObject[] wormholes = GameObject.FindGameObjectsWithTag("wormholes");
foreach(GameObject wormhole in wormholes){
Transform wormholeGFX = wormhole.transform.Find("wormhole");
wormholeGFX.localPosition = new Vector3 (0f, 0f, 0f);
wormholeGFX.localScale = new Vector3(0.5f, 0.5f, 1f);
}

theBG.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
theCamera.camera.orthographicSize = LevelManager.instance.capturedZoom;
// Moves only x and y to the ship and keeps the camera's current z.
theCamera.transform.position = new Vector3(SSTrans.position.x, SSTrans.position.y, theCamera.transform.position.z);
CC.ScaleHUD();
Time.timeScale = 1;
		}		
	}


}
