/*
 * A faint red layer that follows the camera at half speed, so it appears to drift behind the
 * scene. If the camera moves 4 units, the layer moves 2.
 */
using UnityEngine;

public class paralax : MonoBehaviour {

private GameObject mainCamera;
private Vector3 posHold;

void Start () {
renderer.material.color = new Color(1f, 0f, 0f, 0.1f);

mainCamera = GameObject.Find("Main Camera");
posHold = mainCamera.transform.position;

transform.position = new Vector3(posHold.x, posHold.y, 4f);
	}
	
void Update () {
Vector3 Delta =  mainCamera.transform.position - posHold;
transform.Translate(new Vector3(Delta.x * 0.5f, Delta.y * 0.5f, 0f));
posHold =  mainCamera.transform.position;
	}
}
