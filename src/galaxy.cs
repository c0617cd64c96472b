/*
 * A bumper: a ship hit scores 100 shown at the galaxy's x and y at z -25, plays a sound and
 * effect, and multiplies the ship's velocity by bumperStrength, turning speed 5 into 15 at the
 * default 3.
 */
using UnityEngine;

public class galaxy : MonoBehaviour
{
	public GameObject splodePrefab;
	public float bumperStrength = 3;
		
	void OnCollisionEnter(Collision otherObject)
	{
		if(otherObject.collider.tag=="spaceship") {
			Vector3 theScorePos = new Vector3(transform.position.x,transform.position.y,-25);
			LevelManager.instance.UpdateScore(100,theScorePos);
			AudioManager.instance.playGalaxyBounceSound();
			Instantiate(splodePrefab, otherObject.collider.gameObject.transform.position, otherObject.collider.gameObject.transform.rotation);
            GameObject theShip = otherObject.collider.gameObject;
			theShip.rigidbody.velocity = theShip.rigidbody.velocity * bumperStrength; // bounce off a planet...
		}
	}
}
