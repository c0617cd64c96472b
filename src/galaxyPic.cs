/*
 * Spins around the local Y axis at spinSpeed degrees per second.
 */
using UnityEngine;

public class galaxyPic : MonoBehaviour
{
	public float spinSpeed = 60.0f;

	void Update ()
	{
		transform.Rotate(new Vector3(0, spinSpeed, 0) * Time.deltaTime);
	}
}
