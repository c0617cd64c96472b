/*
 * Slows time for the ship while it is inside this trigger and pulls it toward the centre. The pull
 * is 20 times the offset, so at 3 units away the force is 60. Entering calls BulletTime(1) and
 * leaving calls BulletTime(0).
 */
using UnityEngine;

public class reddwarf : MonoBehaviour {


void Start () {	
	}
	
void FixedUpdate () {
	}

void OnTriggerEnter (Collider otherObject) {
	if (otherObject.tag == "spaceship") {
	GameObject theShip = otherObject.gameObject;
	spaceship2 theSpaceship2 = (spaceship2)theShip.GetComponent("spaceship2");
	theSpaceship2.BulletTime(1);
			}
		}

	void OnTriggerStay (Collider otherObject) {
		if (otherObject.tag == "spaceship") {
GameObject theShip = otherObject.gameObject;
Vector3 theDir = transform.position-theShip.transform.position;
otherObject.attachedRigidbody.AddForce(theDir*20f);
			}
		}

	void OnTriggerExit (Collider otherObject) {
		if (otherObject.tag == "spaceship") {
	GameObject theShip = otherObject.gameObject;
	spaceship2 theSpaceship2 = (spaceship2)theShip.GetComponent("spaceship2");
	theSpaceship2.BulletTime(0);
			}
		}
}
