/*
 * Toggles sound on and off through AudioManager and keeps the "hud left sound on" sibling's
 * renderer visible only while audio is on. Pressing shrinks the "hud left sound off" icon to 75%,
 * and releasing restores it.
 */
using UnityEngine;

public class audioButton : MonoBehaviour {

	private GameObject audioIcon;
	
	void Start () {

		
		if (AudioManager.instance.audioOn) {
			transform.parent.Find("hud left sound on").gameObject.renderer.enabled = true;
		} else if (!AudioManager.instance.audioOn) {
			transform.parent.Find("hud left sound on").gameObject.renderer.enabled = false;
		}
		
		audioIcon = transform.parent.Find("hud left sound off").gameObject;

	}

	void OnMouseDown2 () {
		audioIcon.transform.localScale = new Vector3(0.75f, 0.75f, 1);

		if (AudioManager.instance.audioOn) {
			// The click plays before SetAudio(-1), while audio is still on.
			AudioManager.instance.playClickSound();
			AudioManager.instance.SetAudio(-1);
			transform.parent.Find("hud left sound on").gameObject.renderer.enabled = false;
		} else if (!AudioManager.instance.audioOn) {
			AudioManager.instance.SetAudio(1);
			transform.parent.Find("hud left sound on").gameObject.renderer.enabled = true;
		}
		
	}

	void OnMouseUp2 () {
		audioIcon.transform.localScale = new Vector3(1,1,1);
	}

	
}
