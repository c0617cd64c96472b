/*
 * Lets an enemy home on the ship: once the ship enters this child trigger, and while the ship is
 * neither cloaked nor in a planet, Update sets the parent's velocity straight at the ship at
 * enemyVelMag with no drag.
 */
using UnityEngine;

public class enemyTrigger : MonoBehaviour
{
	GameObject thisEnemy;
	
	public bool lockedOn = false;
	GameObject theShip;
	
	Vector3 deltaPos;
	float dirMag;
	Vector3 forceVector;

	public float enemyVelMag = 10.0f;
	
	void Start()
	{
		thisEnemy = transform.parent.gameObject;
		
		theShip = GameObject.Find("spaceship");
	}
	
	void Update()
	{
		
		if(lockedOn == true && LevelManager.instance.cloaked==false && LevelManager.instance.inPlanet == false) {

			// helps knock the enemy out of the ship's gravity...
			thisEnemy.collider.attachedRigidbody.drag = 0;

			deltaPos = theShip.transform.position - thisEnemy.transform.position;
			dirMag = deltaPos.magnitude;
			// Scaled by the full distance, so (6, 8) with enemyVelMag 10 gives velocity (6, 8, 0).
			forceVector = new Vector3 (deltaPos.x, deltaPos.y, 0) * (enemyVelMag/dirMag);
			
			thisEnemy.collider.attachedRigidbody.velocity = forceVector;
		}
		else {
			thisEnemy.collider.attachedRigidbody.drag = 0.75f;
		}
		
		// break lock...
		if(LevelManager.instance.breakLock == true && thisEnemy.name=="enemy" && lockedOn == true) {
			lockedOn = false;
			AudioManager.instance.playEnemyNearSound(-1);
		}
	}
	
	void OnTriggerEnter(Collider otherObject)
	{
		if(otherObject.tag == "spaceship" && LevelManager.instance.cloaked == false && lockedOn == false) {
			lockedOn = true;

			AudioManager.instance.playEnemyNearSound(1);
		}
	}
}
