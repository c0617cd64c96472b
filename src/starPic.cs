/*
 * Keeps the sibling starCollider switched off except while this sprite is visible and mapOn is
 * false.
 */
using UnityEngine;

public class starPic : MonoBehaviour {
	
	private GameObject starCollider;
	
	// Use this for initialization
	void Awake () {
		starCollider = transform.parent.Find ("starCollider").gameObject;
		starCollider.active = false;
	}
	
	void OnBecameVisible() {
		// mapOn is read only when the sprite becomes visible, so later map toggles leave the
		// collider unchanged.
		if (!GameManager.instance.mapOn) { //collider on big
					starCollider.active = true;
			}

	}
	
	
	void OnBecameInvisible() {
		
			starCollider.active = false;
			
	}
	
	
}
