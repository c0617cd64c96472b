/*
 * Each frame, writes the Main Camera's world position into this object's GUIText as x , y , z.
 */
using UnityEngine;

public class CameraAng : MonoBehaviour {

private GameObject maincamera;

void Start () {
	maincamera = GameObject.Find("Main Camera");
}

void Update () {
	float zcoord = maincamera.transform.position.z;
	float xcoord = maincamera.transform.position.x;
	float ycoord = maincamera.transform.position.y;
	guiText.text = xcoord.ToString() + " , " + ycoord.ToString() + " , " + zcoord.ToString();
}
}
