using UnityEngine;

public class enemySpawnPoint : MonoBehaviour
{
	public GameObject centerStar;
	
	public int squadNumber = 1;	
	public float orbitSpeed = 5;

	void Update()
	{
		// only rotate the spawn point if there is an attached planet...
		if(centerStar != null) {
			// Orbits about the world Z axis at orbitSpeed degrees per second, keeping the spawn
			// point in the play plane.
			transform.RotateAround(centerStar.transform.position, new Vector3(0,0,1), Time.deltaTime * orbitSpeed);
		}
	}
}
