/*
 * Shows up to three HUD gold stars from the friends picked up; each call finds the stars again and
 * hides all of them before enabling any.
 */
using UnityEngine;

public class hudStar : MonoBehaviour
{
	// gold stars
	GameObject goldStar1;
	GameObject goldStar2;
	GameObject goldStar3;
	
	public void UpdateStars()
	{
		goldStar1 = transform.Find("star gold1").gameObject;
		goldStar2 = transform.Find("star gold2").gameObject;
		goldStar3 = transform.Find("star gold3").gameObject;
		goldStar1.renderer.enabled = false;
		goldStar2.renderer.enabled = false;
		goldStar3.renderer.enabled = false;
		
		if(LevelManager.instance.pickedUpFriends == 1) {
			goldStar1.renderer.enabled = true;
		}
		if(LevelManager.instance.pickedUpFriends == 2) {
			goldStar1.renderer.enabled = true;
			goldStar2.renderer.enabled = true;
		}
		
		// At the end one base star is added, so 0, 1 and 2 friends show 1, 2 and 3 stars instead
		// of 0, 1 and 2.
		if(LevelManager.instance.endGameIsActive == true) {
			goldStar1.renderer.enabled = true;
			if(LevelManager.instance.pickedUpFriends == 1) {
				goldStar2.renderer.enabled = true;
			}
			if(LevelManager.instance.pickedUpFriends == 2) {
				goldStar2.renderer.enabled = true;
				goldStar3.renderer.enabled = true;
			}
		}
	}	
}
