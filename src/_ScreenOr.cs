/*
 * Shows the screen resolution, width and height, every frame.
 */
using UnityEngine;

public class _ScreenOr : MonoBehaviour {

void Start () {
	
}

void Update () {
	guiText.text = Screen.currentResolution.width.ToString()+"w X "+Screen.currentResolution.height.ToString()+"h";
}
}
