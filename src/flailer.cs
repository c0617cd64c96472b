/*
 * Keeps up to two flail objects on the ship for 25 seconds. Each startSpaceFlail call raises the
 * level, capped at 3, and restarts the timer; level 1 moves the first flail, level 2 and up both,
 * and on timeout both are parked at y 500 and the level resets.
 */
using UnityEngine;

public class flailer : MonoBehaviour
{
	GameObject spaceFlail1;
	GameObject spaceFlail2;
	GameObject spaceShip;
		
	float flailStartTime;
	int flailLevel;
	bool flailOn;
		
	void Start()
	{
		spaceFlail1 = GameObject.Find("spaceFlail1");
		spaceFlail2 = GameObject.Find("spaceFlail2");
		spaceShip = GameObject.FindGameObjectWithTag("spaceship");
	}

	void Update()
	{
		if(flailOn == true) {
			// spaceflail
			if(flailLevel >= 1) {
				spaceFlail1.transform.position = spaceShip.transform.position;
			}
			if(flailLevel >= 2) {
				spaceFlail2.transform.position = spaceShip.transform.position;
			}
			
			if(Time.fixedTime - flailStartTime > 25) {
				flailOn = false;
				flailLevel = 0;
				spaceFlail1.transform.position = new Vector3(0,500,0);
				spaceFlail2.transform.position = new Vector3(0,500,0);
			}
		}
	}
	
	public void startSpaceFlail()
	{
		if(flailLevel <= 2) {
			flailLevel++;
		}
		
		flailStartTime = Time.fixedTime;
		flailOn=true;
	}
}
