/*
 * Orbits this object around centerStar about the z axis at orbitSpeed degrees per second. It also
 * shifts the object by any movement of the star since the last frame, so the orbit follows the
 * star.
 */
using UnityEngine;

public class asteroidRotate : MonoBehaviour {
	public float orbitSpeed = 5;
	public GameObject centerStar;
	
	private Vector3 targetPosHold;

void Start () {
	if(centerStar != null){
		targetPosHold = centerStar.transform.position;
	}
}

void Update () {
	if(centerStar != null){
		transform.RotateAround(centerStar.transform.position, new Vector3(0,0,1), Time.deltaTime*orbitSpeed);
		if(centerStar.transform.position != targetPosHold){
			Vector3 distance = centerStar.transform.position - targetPosHold;
			Vector3 newPos = transform.position + distance;
			transform.position = newPos;
		}
		targetPosHold = centerStar.transform.position;
	}
}
}
