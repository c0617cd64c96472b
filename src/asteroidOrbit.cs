/*
 * Spins its parent about the z axis at a random rate between -20 and 20 degrees per second. On
 * DestroyAsteroid it awards 200 points, spawns a blast prefab at the parent's position and
 * destroys the parent along with this child.
 */
using UnityEngine;
using System.Collections;

public class asteroidOrbit : MonoBehaviour {

public float spinSpeed;
private GameObject theParent;
public GameObject stickyBoomPrefab;

void Start () {
	theParent = transform.parent.gameObject;
	spinSpeed = Random.Range(-20f,20f);
	Physics.IgnoreLayerCollision(9,10);
}

void Update () {
	theParent.transform.Rotate(new Vector3(0,0,spinSpeed) * Time.deltaTime);
}
public void DestroyAsteroid(){
	StartCoroutine(destroyAsteroid());
}
private IEnumerator destroyAsteroid()
{
	LevelManager.instance.UpdateScore(200,theParent.transform.position);
	Instantiate(stickyBoomPrefab,theParent.transform.position,Quaternion.identity);
	Destroy(theParent);
	yield return new WaitForSeconds(2);
}
}
