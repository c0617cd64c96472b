/*
 * Press shrinks the help icon and plays a click. Release restores the icon and spawns the credits
 * prefab, with its GUI texture sized to the screen.
 */
using UnityEngine;

public class creditsButton : MonoBehaviour {
	
	private GameObject creditsIcon;
	private GameObject mainCamera;
	
	public GameObject creditsAndroid;
	
	// Use this for initialization
	void Start () {
		
		creditsIcon = transform.parent.Find ("hud left help").gameObject;
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		
	}
	
	void OnMouseDown2() {
		AudioManager.instance.playClickSound();
		creditsIcon.transform.localScale = new Vector3 (2.4f, 2.4f, 1);
	}
	
	void OnMouseUp2() {
		
		creditsIcon.transform.localScale = new Vector3 (3.2f, 3.2f, 1);
		
		float w = Screen.currentResolution.width;
		// Height is three quarters of width, so a width of 1280 gives 960. The negative half
		// offsets center the texture on viewport point (0.5, 0.5).
		float h = w * (0.75f);
		Vector3 creditsPos = new Vector3(0.5f, 0.5f, -49);
		GameObject credits = (GameObject)Instantiate (creditsAndroid, creditsPos, Quaternion.identity);
		GameObject credits_bg = credits.transform.Find("creditsAndroidGUI").gameObject;
		credits_bg.guiTexture.pixelInset = new Rect(-w/2,-h/2,w,h);
		
	}
	
}
