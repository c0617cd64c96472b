/*
 * Pulls selected bodies inside a sphere trigger of radius BHradius toward its centre and sideways
 * around it. A spaceship entering or leaving turns the black-hole sound, the ship's BulletTime and
 * the level's shaking flag on or off together.
 */
using UnityEngine;

public class blackHoleArea : MonoBehaviour {

	public float BHradius = 15.0f;
	public float BHStrength = 30.0f;
	public float FgStrength = 20000.0f;
	public float FtStrength = 10000.0f;

	public Vector3 Fg;
	public Vector3 Ft;

	private Vector3 tanVector;
	private GameObject spaceshipGO;
	private Vector3 deltaPos;


	// Use this for initialization
	void Start () {
		SphereCollider bhsc = GetComponent<SphereCollider>();
		bhsc.radius = BHradius;
	}
	
	void OnTriggerEnter (Collider otherObject) {
		// play audio
		if (otherObject.tag == "spaceship") {
			AudioManager.instance.playBlackHoleSound(1);
			spaceshipGO = otherObject.gameObject;
			spaceship2 th = (spaceship2) spaceshipGO.GetComponent("spaceship2");
			th.BulletTime(1);

			LevelManager.instance.shaking = true;

		}
	}

	void OnTriggerStay (Collider otherObject) {

		// Only a living, uncloaked spaceship, or objects with exactly these names, are pulled.
		if ((otherObject.tag == "spaceship" && !LevelManager.instance.shipIsDead && !LevelManager.instance.cloaked) 
		    || otherObject.name == "stickyBigPrefab"
		    || otherObject.name == "stickyMedPrefab"
		    || otherObject.name == "stickySmallPrefab"
            || otherObject.name == "enemy") {

			spaceshipGO = otherObject.gameObject;
		
			deltaPos = transform.position - spaceshipGO.transform.position;

			// gravitational pull force
			Fg = deltaPos.normalized * FgStrength * Time.deltaTime / deltaPos.magnitude;
		
			// tangential ancillary force
			tanVector = Vector3.Cross(deltaPos, Vector3.forward);
			// Both forces scale with 1/distance: FgStrength 20000, a frame time of 0.02 and a
			// distance of 10 give a pull of 40. Crossing with forward gives the in-plane
			// perpendicular, e.g. deltaPos (1,0,0) yields Ft along (0,1,0).
			Ft = -tanVector.normalized * FtStrength * Time.deltaTime / deltaPos.magnitude;
		
			otherObject.attachedRigidbody.AddForce(Fg);
			otherObject.attachedRigidbody.AddForce(Ft);
		}

	}
	
	void OnTriggerExit (Collider otherObject) {
		
		if (otherObject.tag == "spaceship") {
			AudioManager.instance.playBlackHoleSound(0);
			spaceshipGO = otherObject.gameObject;
			spaceship2 th = (spaceship2) spaceshipGO.GetComponent("spaceship2");
			th.BulletTime(0);
			LevelManager.instance.shaking = false;
		}
		
	}
}
