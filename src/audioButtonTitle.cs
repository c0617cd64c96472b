/*
 * Sound toggle on the title screen, driven by the OnMouseDown2 and OnMouseUp2 messages that
 * title.cs sends on touch. Press shrinks the sound-off icon. Release restores it, flips
 * AudioManager's audio state, and shows the sound-on sprite only while audio is on.
 */
using UnityEngine;

public class audioButtonTitle : MonoBehaviour {
	private GameObject audioIcon;
	
	// Use this for initialization
	void Start () {
		
		if (AudioManager.instance.audioOn == true)
		{
			transform.parent.Find("hud left sound on").gameObject.renderer.enabled = true;
		}
		else if (AudioManager.instance.audioOn == false)
		{
			transform.parent.Find("hud left sound on").gameObject.renderer.enabled = false;
		}
		
		audioIcon = transform.parent.Find ("hud left sound off").gameObject;
	}
	
	void OnMouseDown2() {
		audioIcon.transform.localScale = new Vector3 (2.4f, 2.4f, 1);
	}
	
	void OnMouseUp2() {
		
		audioIcon.transform.localScale = new Vector3 (3.2f, 3.2f, 1);
		if (AudioManager.instance.audioOn == true)
		{
			AudioManager.instance.playClickSound();
			// The click plays only when turning audio off, and it plays before SetAudio(-1) is
			// called.
			AudioManager.instance.SetAudio(-1);
			transform.parent.Find("hud left sound on").gameObject.renderer.enabled = false;
		}
		else if (AudioManager.instance.audioOn == false)
		{
			AudioManager.instance.SetAudio(1);
			transform.parent.Find("hud left sound on").gameObject.renderer.enabled = true;
		}
		
	}
	
}
