/*
 * Handles an enemy's collisions and death. Hitting the ship calls its ShieldHitTrigger unless the
 * ship is already dead, spawns a hit effect and speeds the ship away; hitting an asteroid, sun or
 * the black hole kills the enemy through destroyEnemyTrigger, which lets the death coroutine run
 * once.
 */
using UnityEngine;
using System.Collections;

public class enemy : MonoBehaviour
{
	public GameObject hitShipSplosionPrefab;
	public GameObject enemyBoomPrefab;

	public GameObject attachedPlanet;
	
	void OnCollisionEnter(Collision co)
	{
		if(co.collider.tag == "spaceship") {
			if(LevelManager.instance.shipIsDead == false) {
				spaceship2 SS = (spaceship2) co.gameObject.GetComponent("spaceship2");
				SS.ShieldHitTrigger();
			}

			// hit ship splosion instantiate:
			Instantiate(hitShipSplosionPrefab, co.collider.gameObject.transform.position, co.collider.gameObject.transform.rotation);
			// spaceship bounce off...
			co.collider.gameObject.rigidbody.velocity = co.collider.gameObject.rigidbody.velocity * 2.5f;
		}
	
		if(co.collider.tag == "asteroids") {
			asteroidSpawnee aS = (asteroidSpawnee) co.gameObject.GetComponent("asteroidSpawnee");
			aS.DestroyAsteroid();
			
			destroyEnemyTrigger();
		}

		if(co.collider.tag == "asteroidsOrbit") {
			asteroidOrbit aO = (asteroidOrbit) co.gameObject.GetComponent("asteroidOrbit");
			aO.DestroyAsteroid();
			destroyEnemyTrigger();
		}		
		
		if(co.collider.tag == "suns") {
			destroyEnemyTrigger();
		}
		
		if(co.collider.name == "blackhole") {
			destroyEnemyTrigger();
		}
	}

	// Set by the first death: the object lives on to the end of the frame, and a second hit in it
	// must not score, count down or explode again.
	private bool isDead = false;

	public void destroyEnemyTrigger()
	{
		if(isDead == false) {
			isDead = true;
			StartCoroutine("destroyEnemy");
		}
	}
	
	IEnumerator destroyEnemy()
	{
		AudioManager.instance.playEnemyDeathSound();
		
		LevelManager.instance.UpdateScore(800, transform.position);

		GameObject getEnemyTrigger = transform.Find("enemyTrigger").gameObject;
		enemyTrigger ET =(enemyTrigger) getEnemyTrigger.GetComponent("enemyTrigger");
		// A locked enemy made a matching +1 call when it locked, so its death makes the -1 call
		// too.
		if(ET.lockedOn == true) {
			AudioManager.instance.playEnemyNearSound(-1);
		}
		
		Instantiate(enemyBoomPrefab,transform.position,Quaternion.identity);
		// Destroy takes effect after this frame, so the planet update below still runs.
		Destroy(gameObject);
		
		if(attachedPlanet != null) {
			planet PL = (planet) attachedPlanet.GetComponent("planet");
			// Undoes the AddEnemy made when the spawn trigger created this enemy for the planet.
			PL.RemoveEnemy();
		}

		yield return new WaitForSeconds(2);
	}
}
