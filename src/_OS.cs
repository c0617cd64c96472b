/*
 * Shows in its GUIText whether the OS string contains "Android OS 3" and the screen height is at
 * least 720.
 */
using UnityEngine;

public class _OS : MonoBehaviour {
	private int isTablet = 0;

void Start () {
	if(SystemInfo.operatingSystem.IndexOf("Android OS 3") > -1) {
		if(Screen.currentResolution.height >= 720) {
			isTablet = 1;
		}
	}
}

void Update () {
	if(isTablet == 1) {
		guiText.text = "Is Honeycomb and proper resolution!";
	}else {
		guiText.text = "Is NOT Honeycomb.";
	}

}
}
