/*
 * Lands the ship on this planet and keeps it there. A trigger entry by the ship, while it is not
 * already inside a planet, stops the ship and starts the landing. Update moves the ship to the
 * planet's centre, then refuels and records the visit, counts any friend and can trigger the
 * level's good ending. While landed, the ship is pinned to the planet each frame. The planet can
 * orbit a centerStar the same way pickup does. Leaving clears the landed state, and explodable
 * planets blow up. Attached enemies keep a shield visible until they are removed or the shield is
 * dropped.
 */
using UnityEngine;
using System.Collections;

public class planet : MonoBehaviour {

private bool landing;
public bool landed;
private Vector3 startPos;
private Vector3 endPos;
private GameObject theShip;
private GameObject thePlanet;
public bool hasAFriend;
public GameObject centerStar;
private Vector3 targetPosHold;

/// <summary>
/// At 1 no landing is running; OnTriggerEnter sets it to 0.
/// </summary>
private float p = 1.0f;
private GameObject endGame;
private endGame EG;
private GameObject endGameComplete;
public float orbitSpeed = 5.0f;

private GameObject hud_star;
private hudStar HS;

private int attachedEnemies;
public bool explodable;
public GameObject explosionPrefab;
public bool dontShowAd;

void Start () {
theShip = GameObject.FindGameObjectWithTag("spaceship");
thePlanet = gameObject;
endGame = GameObject.Find("hud_end");
EG = (endGame)endGame.GetComponent("endGame");

hud_star = GameObject.Find("hud_star");
HS = (hudStar)hud_star.GetComponent("hudStar");

if(centerStar != null) { 
targetPosHold = centerStar.transform.position;
		}

// The starting planet begins with the ship landed, so the ship is pinned there from the first
// frame.
if(thePlanet.name == "planet_0"){
landed = true;
		}
	}
	
void Update () {

if(landing == true && p < 1){
// Rises by 2 per second, so the landing takes half a second.
p = p + 2 * Time.deltaTime;
		if(p >= 1){
		p = 1f;
		landing = false;
		LevelManager.instance.isLanding = false;
		landed = true;
		LevelManager.instance.breakLock = false;

		theShip.transform.position = endPos;
		LevelManager.instance.fuel = 100f;
		// Reads the single character after the prefix, so planet_3 gives 3. Only one-digit indexes
		// work.
		string lastString = gameObject.name.Substring(7, 1);
		int lastInt = int.Parse(lastString);
		LevelManager.instance.lastPlanetVisited = lastInt;

		spaceship2 theSpaceship2 = (spaceship2)theShip.GetComponent("spaceship2");
		theSpaceship2.UnrenderArrow(lastInt);
		theShip.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);

if(hasAFriend == true) {
AudioManager.instance.playFriendPickupSound();		
hasAFriend = false;
LevelManager.instance.pickedUpFriends = LevelManager.instance.pickedUpFriends + 1;

HS.UpdateStars();
				}

if(thePlanet.name == "planet_3"){
EG.endGameGood();
HS.UpdateStars();
				
				}

if(dontShowAd == false) { 
				StartCoroutine(ShowAdMob());
				}

				}
			else {
			// Recomputed every frame so the landing follows a planet that is still orbiting.
			endPos = new Vector3(transform.position.x, transform.position.y, 0f);
			theShip.transform.position = p*(endPos - startPos) + startPos;
			}
		}

// Pins the ship to the planet every frame until OnTriggerExit clears landed.
if(landed == true){
theShip.transform.position = new Vector3(transform.position.x, transform.position.y, 0f);
theShip.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
		}


if(centerStar != null) { 
transform.RotateAround (centerStar.transform.position, new Vector3(0, 0, 1), Time.deltaTime * orbitSpeed);

if (centerStar.transform.position != targetPosHold){
Vector3 posDelta = centerStar.transform.position - targetPosHold;
Vector3 newPos = transform.position + posDelta;
transform.position = newPos;
				}
targetPosHold = centerStar.transform.position;
		}

	}

void OnTriggerEnter (Collider otherObject) {
	// The inPlanet check stops a second landing while the ship is already inside a planet.
	if (otherObject.tag == "spaceship" && LevelManager.instance.inPlanet == false) {

		LevelManager.instance.isLanding = true;
		LevelManager.instance.inPlanet = true;
		LevelManager.instance.fuelLoss = false;

		landing = true;
		LevelManager.instance.breakLock = true;
		p = 0f;
		otherObject.gameObject.constantForce.force = new Vector3(0.0f, 0.0f, 0.0f);
		otherObject.gameObject.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
		startPos = otherObject.gameObject.transform.position;
		endPos = new Vector3(transform.position.x, transform.position.y, 0f);

		}
	if (otherObject.tag == "enemy") {
	enemy theEnemy = (enemy)otherObject.gameObject.GetComponent("enemy");
	theEnemy.destroyEnemyTrigger();
	}
	if (otherObject.tag == "sticky") {
	sticky theSticky = (sticky)otherObject.gameObject.GetComponent("sticky");
	theSticky.destroyStickyTrigger();
	}
	
	}


   /// <summary>
   /// Fires only while the collider is solid. RemoveEnemy and DropShield turn it into a trigger,
   /// after which the ship lands instead of bouncing off.
   /// </summary>
   void OnCollisionEnter (Collision otherObject) {
       if (otherObject.collider.tag == "spaceship") {
AudioManager.instance.playPlanetBounceSound();
GameObject theShip = otherObject.collider.gameObject;
// Doubles the ship's speed on each bounce.
theShip.rigidbody.velocity = theShip.rigidbody.velocity*2.0f;
		}
	}

void OnTriggerExit (Collider otherObject) {
	if (otherObject.tag == "spaceship") {
		LevelManager.instance.inPlanet = false;
		LevelManager.instance.fuelLoss = true;
		landed = false;

		if(explodable == true) {
		Instantiate(explosionPrefab, transform.position, Quaternion.identity);
		AudioManager.instance.playExplosion();
		LevelManager.instance.UpdateLives(0);
		// Pushes the planet to z 50, away from the z 0 plane the ship is kept on.
		transform.position = new Vector3(transform.position.x, transform.position.y, 50f);
				}
		}
	}

public void AddEnemy () {
attachedEnemies = attachedEnemies + 1;

// Only the first attached enemy turns the shield on; later ones just raise the count.
if(attachedEnemies == 1){
transform.Find("planetShield").gameObject.renderer.enabled = true;
		}

		}

public void RemoveEnemy () {
attachedEnemies = attachedEnemies - 1;

if (attachedEnemies <= 0) {
// Only these three planets drop their shield and open their collider when the count reaches zero.
if(gameObject.name == "planet_1" || gameObject.name == "planet_2" || gameObject.name == "planet_3") {
transform.Find("planetShield").gameObject.renderer.enabled = false;
collider.isTrigger = true;
			}
		}
	}

public void DropShield () {
// Drops the shield without changing the enemy count. It does nothing if no enemies are attached.
if (attachedEnemies > 0) {
transform.Find("planetShield").gameObject.renderer.enabled = false;
collider.isTrigger = true;
			}
		}

/// <summary>
/// Shows an ad one second after landing and hides it seven seconds later. Both waits use scaled
/// time.
/// </summary>
IEnumerator ShowAdMob () {

yield return new WaitForSeconds(1f);
GameManager.instance.AdOn();
yield return new WaitForSeconds(7f);
GameManager.instance.AdOff();

		}
}
