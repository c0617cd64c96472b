/*
 * Plays a bounce sound and speeds the ship up by ten percent each time it hits this wall.
 */
using UnityEngine;

public class spaceWallCollider : MonoBehaviour {

   void OnCollisionEnter (Collision otherObject) {
       if (otherObject.collider.tag == "spaceship") {
AudioManager.instance.playWallBounceSound();
GameObject theShip = otherObject.collider.gameObject;
theShip.rigidbody.velocity = theShip.rigidbody.velocity*1.1f;
		}
	}
}
