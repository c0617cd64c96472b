/*
 * A collectible that can orbit a centerStar and follow it when the star moves. When the ship or
 * the flail touches it, the type is taken from the object's name. The pickup then raises a capped
 * LevelManager charge or life count, adds fuel, or starts the space flail, and then plays a sound,
 * spawns a burst and destroys itself. At a cap, the pickup stays in place, unconsumed.
 */
using UnityEngine;

public class pickup : MonoBehaviour {

private string pickupType;
public GameObject pickupBoomPrefab;
public GameObject spaceFlail;
public GameObject centerStar;
public float orbitSpeed = 5.0f;
/// <summary>
/// The star's position on the last frame, used to detect that the star has moved.
/// </summary>
private Vector3 targetPosHold;


void Start () {
if(centerStar != null) { 
targetPosHold = centerStar.transform.position;
		}
	}


void Update () {
if(centerStar != null) { 
transform.RotateAround (centerStar.transform.position, new Vector3(0, 0, 1), Time.deltaTime * orbitSpeed);

// RotateAround alone orbits the star's current position without carrying the pickup along. Adding
// the star's movement keeps the orbit centred. If the star moved by (1, 0, 0), the pickup shifts
// by the same amount.
if (centerStar.transform.position != targetPosHold){
Vector3 posDelta = centerStar.transform.position - targetPosHold;
Vector3 newPos = transform.position + posDelta;
transform.position = newPos;
				}
targetPosHold = centerStar.transform.position;
			}
		}

void OnTriggerEnter (Collider otherObject) {
	if (otherObject.tag == "spaceship" || otherObject.tag == "flail") {

	// Takes every character after the seventh, so a name such as pickup_cloak gives cloak. A name
	// shorter than seven characters throws.
	pickupType = gameObject.name.Substring(7, gameObject.name.Length-7);

		if(pickupType == "cloak"){
			// The caps differ by type: cloak 3, map 3, life 3, fire 7 and shield 5.
			if(LevelManager.instance.cloakCharge < 3) { 
			LevelManager.instance.UpdateCloakCharge(1);
			AudioManager.instance.playPickupSound();
			Instantiate(pickupBoomPrefab, transform.position, Quaternion.identity);
			Destroy (gameObject);
				}
			}

		else if(pickupType == "map"){
			if(LevelManager.instance.mapCharge < 3) { 			
			LevelManager.instance.UpdateMapCharge(1);
			AudioManager.instance.playPickupSound();
			Instantiate(pickupBoomPrefab, transform.position, Quaternion.identity);
			Destroy (gameObject);
				}
			}

		else if(pickupType == "life"){
			if(LevelManager.instance.lives < 3) { 			
			LevelManager.instance.UpdateLives(1);
			AudioManager.instance.playPickupSound();
			Instantiate(pickupBoomPrefab, transform.position, Quaternion.identity);
			Destroy (gameObject);
				}
			}

		else if(pickupType == "fire"){
			if(LevelManager.instance.splosionCharge < 7) { 			
			LevelManager.instance.UpdateSplosionCharge(1);
			AudioManager.instance.playPickupSound();
			Instantiate(pickupBoomPrefab, transform.position, Quaternion.identity);
			Destroy (gameObject);
				}
			}

		else if(pickupType == "shield"){
			if(LevelManager.instance.shieldCharge < 5) { 			
			LevelManager.instance.UpdateShieldCharge(1);
			AudioManager.instance.playPickupSound();
			Instantiate(pickupBoomPrefab, transform.position, Quaternion.identity);
			Destroy (gameObject);
				}
			}

		else if(pickupType == "fuel"){
			// Fuel has no cap here and adds 50 per pickup.
			LevelManager.instance.fuel = LevelManager.instance.fuel + 50f;
			AudioManager.instance.playPickupSound();
			Instantiate(pickupBoomPrefab, transform.position, Quaternion.identity);
			Destroy (gameObject);
			}

		else if(pickupType == "flail"){
			AudioManager.instance.playPickupSound();
			Instantiate(pickupBoomPrefab, transform.position, Quaternion.identity);
			// Finds the flailer by tag and starts its space flail.
			GameObject flailerGO = GameObject.FindGameObjectWithTag("flailer");
			flailer theFlailer = (flailer)flailerGO.GetComponent("flailer");
			theFlailer.startSpaceFlail();
			Destroy (gameObject);

			}

		}
	}
}
