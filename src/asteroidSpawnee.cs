/*
 * Sends one asteroid on repeated passes toward a target. Each pass waits a random 0–5 seconds,
 * places the asteroid near the spawner and launches it. Touching the trigger named
 * "asteroid_target" plus its group starts a new pass. The spawner sets the position and speed
 * fields right after Instantiate, before Start runs.
 */
using UnityEngine;
using System.Collections;

public class asteroidSpawnee : MonoBehaviour {

	public float asteroidVel = 5.0f;
	private Vector3 toTarget;

	public Vector3 spawnerPos;
	public Vector3 targetPos;
	public float spawnRadius = 10.0f;
	public string asteroidGroup = "1";

	private float spawnDelay;
	private float offsetx;
	private float offsety;

	private Vector3 spawnPoint;

	private float randomRotate;

	private GameObject theParent;
	
	public GameObject stickyBoomPrefab;

	void Start () {

		// Turns off collisions between layers 9 and 10 for the whole physics scene, not only for
		// this object.
		Physics.IgnoreLayerCollision(9,10);
		StartCoroutine(RespawnAsteroid());
	}
	
	void Update () {

	}

	public void RespawnAsteroidTrigger () {
		StartCoroutine(RespawnAsteroid());
	}

	void OnTriggerEnter (Collider otherObject) {
		if (otherObject.name == ("asteroid_target" + asteroidGroup)) {
			StartCoroutine(RespawnAsteroid());
		}
	}

	

	IEnumerator RespawnAsteroid () {

		// add random pause before "spawning"
		spawnDelay = Random.Range(0f, 5f);
		yield return new WaitForSeconds(spawnDelay);

		// set position
		transform.position = spawnerPos;
		
		// get direction towards target
		toTarget = targetPos - transform.position;
		// set velocity
		rigidbody.velocity = toTarget * asteroidVel/toTarget.magnitude;
		
		// get random spawn offset
		offsetx = Random.Range(-spawnRadius, spawnRadius);
		offsety = Random.Range(-spawnRadius, spawnRadius);
		
		// set offset spawn position
		spawnPoint = new Vector3(spawnerPos.x + offsetx, spawnerPos.y + offsety, spawnerPos.z);
		
		// set position
		transform.position = spawnPoint;

		randomRotate = Random.Range(-20f, 20f);
		rigidbody.AddTorque (0, 0, randomRotate);



	}

	public void DestroyAsteroid () {

		StartCoroutine(destroyAsteroid());
	
	}

	IEnumerator destroyAsteroid () {

		// Awards 200 points at the asteroid's current position and spawns the effect before the
		// object is removed.
		LevelManager.instance.UpdateScore(200, transform.position);
		Instantiate(stickyBoomPrefab, transform.position, Quaternion.identity);
		Destroy(gameObject);
		yield return new WaitForSeconds(2.0f);


	}


}
