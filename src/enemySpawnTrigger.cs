using UnityEngine;
using System.Collections;

/// <summary>
/// One-shot trigger: when the ship enters, spawns numberOfEnemies enemies on this squad's spawn
/// points, all locked on, then destroys itself.
/// </summary>
public class enemySpawnTrigger : MonoBehaviour
{
	

	// this sets the squad number.  the script will find all enemy spawnpoints in the level
	// with this squad number.  they all will orbit a star!
	public GameObject attachedPlanet;
	public int squadNumber = 1;

	
	public int numberOfEnemies = 1;
	
	public GameObject spawnedEnemy;
	
	GameObject spawnPoint;
	ArrayList spawnPointList = new ArrayList();
	
	Vector3 startPos;
	
	int j = 0; // used to iterate through...

	void Start()
	{
	}
	
	void Update()
	{
		if(attachedPlanet != null) {
			transform.position = attachedPlanet.transform.position;
		}
	}

	void OnTriggerEnter(Collider otherObject)
	{
		// if spaceship triggers, spawn enemy
		if(otherObject.tag == "spaceship") {
			
			GameObject[] enemySpawnPoints = GameObject.FindGameObjectsWithTag("spawnPoint");
			
			foreach (GameObject node in enemySpawnPoints) {
				enemySpawnPoint eSP = (enemySpawnPoint) node.GetComponent("enemySpawnPoint");
				if(eSP.squadNumber == squadNumber) {
					// Spawn points are shared by squad number, so several with the same number
					// split the spawns between them.
					spawnPointList.Add(node); // in this array list lies the possible spawn points...
				}
			}
			// now we have all possible spawnpoint for this trigger!
			// instantiate for this number...
			for(int i=1;i<=numberOfEnemies;i++) {
				// If no spawn point carries this squad number the list is empty and this index
				// fails.
				spawnPoint = (GameObject) spawnPointList[j]; // iterate through spawn point list!
				j++;
				if(j > spawnPointList.Count-1) {
					j = 0;
				}
							
				startPos = spawnPoint.transform.position;
				
				// spawn this enemy!
				GameObject myEnemy = (GameObject) Instantiate(spawnedEnemy, startPos, Quaternion.identity);
				// The wormhole, black hole and lock-break checks know it by this name.
				myEnemy.name = "enemy";
				
				// find the attached planet and give the enemy an address for the planet so that it can commit suicide
				// if attached plnaet is blown up...
				if(attachedPlanet != null) {
					enemy enemyScript = (enemy) myEnemy.GetComponent("enemy");
					enemyScript.attachedPlanet = attachedPlanet;
					
					planet pl = (planet) attachedPlanet.GetComponent("planet");
					// Each enemy is counted on the planet so it can be destroyed when the planet
					// is; enemy.destroyEnemy removes it from the count.
					pl.AddEnemy();
				}
				
				
				// now that it's instantiated, lock on and send it in the direction of the radar trigger
				GameObject getEnemyTrigger = myEnemy.transform.Find("enemyTrigger").gameObject;
				enemyTrigger ET =(enemyTrigger) getEnemyTrigger.GetComponent("enemyTrigger");
				ET.lockedOn = true;
				// Each enemy gets its own homing speed between 8 and 12 units a second.
				ET.enemyVelMag = Random.Range(8f, 12f);
				
				// One warning sound count per enemy spawned, matching the -1 sent when each one
				// loses lock or dies.
				AudioManager.instance.playEnemyNearSound(1);
			}
			
			Destroy(gameObject);
		}
	}
}
