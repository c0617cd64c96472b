using UnityEngine;
using System.Collections;

/// <summary>
/// Creates numberOfAsteroid asteroids, half a second apart, and hands each one this spawner's
/// position, target, group, radius and speed.
/// </summary>
public class asteroidSpawner : MonoBehaviour {

	public GameObject asteroid1;
	public GameObject asteroid2;
	public GameObject asteroid3;
	public GameObject asteroid4;

	public int numberOfAsteroid = 1;
	public string asteroidGroupNum = "1";
	public float asteroidVelocity = 5.0f;
	public float spawnRadius = 10.0f;
	
	private GameObject clone;
	private Vector3 spawnerPos;
	private Vector3 targetPos;
	private Vector3 startPos;
	private float asteroidNum;
	

	// Use this for initialization
	void Start () {

		spawnerPos = transform.position;
		// Needs an object named "asteroid_target" plus asteroidGroupNum in the scene, or Find
		// returns null and Start throws.
		targetPos = GameObject.Find("asteroid_target" + asteroidGroupNum).transform.position;


		// launch a number of asteroids per launcher
		StartCoroutine(SpawnAsteroids());
	}
	

	IEnumerator SpawnAsteroids () {

		int i = 1;
		// With numberOfAsteroid zero or below nothing spawns.
		while (i <= numberOfAsteroid) {
			// set start pos
			startPos = new Vector3(0, 500 + 10*i, 0);
			
			// decide which model of asteroid is spawned
			// The int form leaves out its max, so each of the four models gets a quarter.
			asteroidNum = Random.Range(1, 5);
			if (asteroidNum <= 1) {
				clone = (GameObject)Instantiate(asteroid1, startPos, Quaternion.identity);
			} else if (asteroidNum > 1 && asteroidNum <= 2) {
				clone = (GameObject)Instantiate(asteroid2, startPos, Quaternion.identity);
			} else if (asteroidNum > 2 && asteroidNum <= 3) {
				clone = (GameObject)Instantiate(asteroid3, startPos, Quaternion.identity);
			} else if (asteroidNum > 3 && asteroidNum <= 4) {
				clone = (GameObject)Instantiate(asteroid4, startPos, Quaternion.identity);
			} else {
				clone = (GameObject)Instantiate(asteroid4, startPos, Quaternion.identity);
			}
			
			// set clone parameters
			asteroidSpawnee AS = (asteroidSpawnee) clone.GetComponent("asteroidSpawnee");
			AS.asteroidGroup = asteroidGroupNum;
			AS.spawnRadius = spawnRadius;
			AS.targetPos = targetPos;
			AS.spawnerPos = spawnerPos;
			AS.asteroidVel = asteroidVelocity;
			
			yield return new WaitForSeconds(0.5f);


			i++;
		}
	}
	

}
