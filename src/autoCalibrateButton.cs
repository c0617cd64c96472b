/*
 * Toggle for the auto-calibrate setting. Start loads the value from PlayerPrefs, copies it into
 * GameManager and shows the matching sprite. Each release flips the value, swaps the on and off
 * sprites and saves it at once, so PlayerPrefs and GameManager hold the same value.
 */
using UnityEngine;

public class autoCalibrateButton : MonoBehaviour {
	
	private int autoCalibrateOn;
	private GameObject audioIcon;
	
	// Use this for initialization
	void Start () {
		
		if(PlayerPrefs.HasKey("autoCalibrateOn"))
		{
			autoCalibrateOn = PlayerPrefs.GetInt("autoCalibrateOn");
		}
		else
		{
			// With no saved key, the setting defaults to 1, which means on.
			autoCalibrateOn = 1;	
		}
			
		GameManager.instance.autoCalibrateOn = autoCalibrateOn;
			
		if (GameManager.instance.autoCalibrateOn == 1)
		{
			transform.parent.Find("auto calibrate on").gameObject.renderer.enabled = true;
			transform.parent.Find("auto calibrate off").gameObject.renderer.enabled = false;
		}
		else
		{
			transform.parent.Find("auto calibrate on").gameObject.renderer.enabled = false;
			transform.parent.Find("auto calibrate off").gameObject.renderer.enabled = true;
		}
		
		// Only this icon is scaled on press and release. The on and off sprites are switched
		// through their renderers.
		audioIcon = transform.parent.Find ("hud left calibrate on").gameObject;
		
	}
	
	void OnMouseDown2() {
		
		audioIcon.transform.localScale = new Vector3 (2.4f, 2.4f, 1);
		AudioManager.instance.playClickSound();
		
	}
	
	void OnMouseUp2() {
		
		audioIcon.transform.localScale = new Vector3 (3.2f, 3.2f, 1);
		
		if (GameManager.instance.autoCalibrateOn == 1)
		{
			transform.parent.Find("auto calibrate on").gameObject.renderer.enabled = false;
			transform.parent.Find("auto calibrate off").gameObject.renderer.enabled = true;
			GameManager.instance.autoCalibrateOn = 0;
			PlayerPrefs.SetInt("autoCalibrateOn", 0);
		}
		else
		{
			transform.parent.Find("auto calibrate on").gameObject.renderer.enabled = true;
			transform.parent.Find("auto calibrate off").gameObject.renderer.enabled = false;
			GameManager.instance.autoCalibrateOn = 1;
			PlayerPrefs.SetInt("autoCalibrateOn", 1);
		}
	}
}
