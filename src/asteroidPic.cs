/*
 * Keeps the sibling asteroidCollider active only while this renderer is visible to a camera and
 * the map view is off.
 */
using UnityEngine;

public class asteroidPic : MonoBehaviour {

private GameObject asteroidCollider;

void Awake () {
	asteroidCollider = transform.parent.Find("asteroidCollider").gameObject;
	asteroidCollider.active = false;
}

void OnBecameVisible() {
	if(!GameManager.instance.mapOn){
		asteroidCollider.active = true;
	}
}

void OnBecameInvisible() {
	asteroidCollider.active = false;
}
}
