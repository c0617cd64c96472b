using UnityEngine;

/// <summary>
/// Spins on its own axis and, when centerStar is set, orbits that star and moves along with it.
/// </summary>
public class blackHole : MonoBehaviour {

	public GameObject centerStar;

	public float spinSpeed = -30.0f;
	public float orbitSpeed = 5.0f;

	private Vector3 targetPosHold;

	// Use this for initialization
	void Start () {
		if (centerStar != null) {
			targetPosHold = centerStar.transform.position;
		}
	}
	
	// Update is called once per frame
	void Update () {

		//update my rotation
		transform.Rotate(new Vector3(0,0,spinSpeed)*Time.deltaTime);

		// if I have a center star to orbit, then move with star and orbit
		if (centerStar != null) {
			// The orbit step runs every frame, and the star's own movement is added on top of it.
			transform.RotateAround(centerStar.transform.position, new Vector3(0,0,1), Time.deltaTime * orbitSpeed);

			if (centerStar.transform.position != targetPosHold) {
				// Moves by however far the star moved since last frame: a star going from (0,0,0)
				// to (1,2,0) moves the hole by (1,2,0).
				Vector3 change = centerStar.transform.position - targetPosHold;
				
				Vector3 newPos = transform.position + change;
				transform.position = newPos;
			}
			
			targetPosHold = centerStar.transform.position;
		}

	}
	
	void OnCollisionEnter (Collision otherObject) {

		// if I'm a black hole, then kill ship spaceship
		if (otherObject.collider.tag == "spaceship") {
			GameObject theSpaceship = otherObject.collider.gameObject;
			spaceship2 th = (spaceship2) theSpaceship.GetComponent("spaceship2");
			th.DestroyShipTrigger();
		}
		
		// kill player stickies
		if (otherObject.collider.name == "stickyBigPrefab" 
		    || otherObject.collider.name == "stickyMedPrefab" 
		    || otherObject.collider.name == "stickySmallPrefab") {
		                
				       GameObject theSticky = otherObject.collider.gameObject;

				        // Stickies are matched by exact object name, so a clone renamed "(Clone)"
				        // would not match.
				        sticky st = (sticky) theSticky.GetComponent("sticky");
				        st.destroyStickyTrigger();
			}

	}
	
}
