/*
 * Spins the flail's parent at 500 degrees per second and destroys what it hits: stars, for which
 * it scores 100, stickies, enemies, spawned asteroids and orbiting asteroids. The checks are
 * separate ifs, so an object that matches more than one is handled by each.
 */
using UnityEngine;

public class spaceFlailCollider : MonoBehaviour {

private GameObject spaceFlailGO;

void Start () {
	spaceFlailGO = transform.parent.gameObject;
	}
	
void Update () {
	spaceFlailGO.transform.Rotate(new Vector3(0f, 0f, 1f) * Time.deltaTime * 500.0f);
	}

void OnTriggerEnter (Collider co) {
    // Stars are matched by collider name, not by tag.
    if(co.name == "starCollider") {
LevelManager.instance.UpdateScore(100f, co.gameObject.transform.position);
star theStar = (star)co.gameObject.GetComponent("star");
AudioManager.instance.playFlailHitSound();
theStar.destroyStarTrigger();
    }

	if(co.name == "stickyBigPrefab" || co.name == "stickyMedPrefab" || co.name == "stickySmallPrefab") {
	sticky theSticky = (sticky)co.gameObject.GetComponent("sticky");
	AudioManager.instance.playFlailHitSound();
	theSticky.destroyStickyTrigger();
	}
	
	if(co.tag == "enemy") {
	enemy theEnemy = (enemy)co.gameObject.GetComponent("enemy");
	AudioManager.instance.playFlailHitSound();
	theEnemy.destroyEnemyTrigger();
	}
	
	if(co.tag == "asteroids") {
	// The spawner on the asteroid's parent destroys the asteroid, so the parent must carry
	// asteroidSpawnee.
	GameObject theSpawner = co.gameObject.transform.parent.gameObject;
	asteroidSpawnee theAsteroidSpawnee = (asteroidSpawnee)theSpawner.GetComponent("asteroidSpawnee");
	theAsteroidSpawnee.DestroyAsteroid();
	AudioManager.instance.playFlailHitSound();
	}
	
	if(co.tag == "asteroidsOrbit") {
	asteroidOrbit theAsteroidOrbit = (asteroidOrbit)co.gameObject.GetComponent("asteroidOrbit");
	theAsteroidOrbit.DestroyAsteroid();
	AudioManager.instance.playFlailHitSound();
	}
		
	}
}
