/*
 * Each frame, reads fuel from LevelManager, caps it at 100, drains it by 0.5 per second while
 * fuelLoss is set, and writes it back. It also scales the fuel gauge (0 to 5 high) and the two
 * buttons by the camera zoom.
 */
using UnityEngine;

public class HUD : MonoBehaviour {

	private float gaugeHeight;
	
	private Vector3 HUDPos;
	private Vector3 gaugeScale;
	private Vector3 splosionButtonScale;

	private float fuel;
	private bool fuelLoss;

	private GameObject mainCamera;
	private GameObject splosionButtonGO;
	private GameObject cloakButtonGO;

	private GameObject fuelGaugeGO;
	private float scaler;

void Start () {
	fuelGaugeGO = GameObject.Find("fuelGauge");

	mainCamera = GameObject.Find("Main Camera");

	splosionButtonGO = GameObject.Find("splosionButton");
	cloakButtonGO = GameObject.Find("cloakButton");
}

void Update () {

	fuel = LevelManager.instance.fuel;
	fuelLoss = LevelManager.instance.fuelLoss;

	// Dividing by the default zoom keeps the HUD at a steady apparent size. Example: orthographic
	// size 20 with defaultZoom 10 gives scaler 2, doubling every scale.
	scaler = mainCamera.camera.orthographicSize/LevelManager.instance.defaultZoom;

	if(fuel > 100){
		fuel = 100;
	}
	if(fuel >= 0 && fuelLoss){
		fuel -= 0.5f*Time.deltaTime;
	}
	gaugeHeight = (fuel/100)*5;
	gaugeScale = new Vector3(.5f,gaugeHeight,1f);

	splosionButtonScale = new Vector3(2.0f,2.0f,1.0f);

	fuelGaugeGO.transform.localScale = gaugeScale * scaler;
	splosionButtonGO.transform.localScale = splosionButtonScale * scaler;
	cloakButtonGO.transform.localScale = splosionButtonScale * scaler;

	LevelManager.instance.fuel = fuel;
}
}
