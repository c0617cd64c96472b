using UnityEngine;

/// <summary>
/// The ship's touch area, a child of the camera. A drag from it, on release, launches the ship off
/// its planet or, in flight, nudges it for a fixed cost in fuel, leaving no less than none.
/// </summary>
public class spaceshipclick : MonoBehaviour {

	public float power = 2.0f;
	public float maxSpeed = 30.0f;
	public float minDrag = 0.5f;
	public float nudgeCost = 10.0f;

	float startRadius;
	bool dragging = false;
	Vector2 downPos;
	Vector2 dragPos;

	void Awake () {
		// Awake, since chasecam.Start scales the radius before this Start could run.
		startRadius = GetComponent<SphereCollider>().radius;
	}

	public void ScaleRadius (float scaler) {
		GetComponent<SphereCollider>().radius = startRadius * scaler;
	}

	void OnMouseDown2 () {
		LevelManager LM = LevelManager.instance;
		if (LM.shipIsDead || LM.isLanding || LM.leftMenuIsOpen || GameManager.instance.mapOn || Time.timeScale == 0){
			return;
		}
		dragging = true;
		downPos = Input.GetTouch(0).position;
		dragPos = downPos;
	}

	void OnMouseDrag2 () {
		if (dragging){
			dragPos = Input.GetTouch(0).position;
		}
	}

	void OnMouseUp2 () {
		if (!dragging){
			return;
		}
		dragging = false;
		dragPos = Input.GetTouch(0).position;

		// Both ends are taken through the camera as it is now, since it follows the ship.
		Camera cam = transform.parent.camera;
		Vector3 drag = cam.ViewportToWorldPoint(cam.ScreenToViewportPoint(dragPos)) - cam.ViewportToWorldPoint(cam.ScreenToViewportPoint(downPos));
		drag = new Vector3(drag.x, drag.y, 0);
		if (drag.magnitude < minDrag){
			return;
		}
		Vector3 velocity = drag * power;
		if (velocity.magnitude > maxSpeed){
			velocity = velocity.normalized * maxSpeed;
		}

		LevelManager LM = LevelManager.instance;
		if (LM.inPlanet){
			// Launch: the planet stops pinning the ship.
			planet lastPlanet = (planet)GameObject.Find("planet_" + LM.lastPlanetVisited).GetComponent("planet");
			lastPlanet.landed = false;
		} else {
			if (LM.fuel <= 0){
				return;
			}
			// Before the drop: the effect is placed at the current fuel level.
			chasecam CC = (chasecam)transform.parent.GetComponent("chasecam");
			CC.NudgeTakeFuel();
			LM.fuel = LM.fuel - nudgeCost;
			if (LM.fuel < 0){
				LM.fuel = 0;
			}
			AudioManager.instance.playNudgeSound();
		}
		GameObject.FindGameObjectWithTag("spaceship").rigidbody.velocity = velocity;
	}

	void Touch2 () {
		dragging = false;
	}
}
