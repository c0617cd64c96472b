/*
 * Slides the left menu in or out when its tab is pressed and pauses the game while it is open.
 * OnMouseDown2 sets viewport start and end points and resets p to 0; Update then moves the menu
 * along that line in world space at z -20.
 */
using UnityEngine;

public class leftMenuTab : MonoBehaviour
{ 
	GameObject leftMenu;
	float p = 1;
	
	Vector3 startPos;
	Vector3 endPos;
	
	Vector3 startPosVP;
	Vector3 endPosVP;
	
	Vector3 newPos;
	
	GameObject theCameraGO;
	Camera theCamera;

	int isTablet = 0;
	
	void Start() 
	{
		leftMenu = transform.parent.gameObject;
		theCameraGO = GameObject.Find("Main Camera");
		theCamera = theCameraGO.camera;
		
		if(SystemInfo.operatingSystem.IndexOf("Android OS 3") > -1) {
			if(Screen.currentResolution.height>=720) {
				isTablet = 1;
			}
		}
	}
	
	void Update()
	{
		if(p < 1) {
			// Steps per frame, not per second, so the slide still runs when timeScale is 0: 0.4,
			// 0.8, then clamped to 1 on the third frame.
			p = p + 0.4f;
			if(p >= 1) {
				p = 1;
				newPos = theCamera.ViewportToWorldPoint(endPos);
				leftMenu.transform.position = new Vector3(newPos.x,newPos.y,-20.0f);
				if(LevelManager.instance.leftMenuIsOpen == true) {
				}
			}
			else {
				// Example: p 0.4 from y -0.16 to -0.008 gives y -0.16 + 0.4 × 0.152 = -0.0992.
				newPos = theCamera.ViewportToWorldPoint(((p*(endPos-startPos))+startPos));
				leftMenu.transform.position = new Vector3(newPos.x,newPos.y,-20.0f);
			}
		}
	}

	void OnMouseDown2()
	{
		// Requiring p == 1 ignores presses mid-slide.
		if(LevelManager.instance.leftMenuIsOpen == true && p==1) {
			// close left menu
			startPos = new Vector3(0.5f,-0.008f,0);
			
			// check to see if it's an ipad...
			float newScreenWidth = Screen.currentResolution.width;
			float newScreenHeight = Screen.currentResolution.height;
						
			// Exact 4:3 screens, such as 1024 by 768, and tablets close to -0.12; others close to
			// -0.16.
			if((newScreenWidth/newScreenHeight) == 0.75f || (newScreenHeight/newScreenWidth)==0.75f || (isTablet == 1)) { // then is an ipad
				endPos = new Vector3(0.5f,-0.12f,0);
			}
			else {		
				endPos = new Vector3(0.5f,-0.16f,0);
			}
			
			p=0;
			LevelManager.instance.leftMenuIsOpen = false;
			
			if(LevelManager.instance.shaking == true) {
				Time.timeScale = 0.3f;
			}
			else {
				Time.timeScale = 1;
			}
			
			transform.localRotation = Quaternion.Euler(0,0,0); // so the tab is always pointing up...
		}
		else if(LevelManager.instance.leftMenuIsOpen == false && p==1) {
			// open left menu
			endPos = new Vector3(0.5f,-0.008f,0);
			startPos = new Vector3(0.5f,-0.16f,0);
			p=0;
			LevelManager.instance.leftMenuIsOpen = true;
			Time.timeScale=0;
			
			transform.localRotation = Quaternion.Euler(0,0,180); // so the tab is always pointing up...
		}		
	}	
}
