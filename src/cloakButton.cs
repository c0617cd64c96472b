/*
 * Handles the cloak button. OnMouseDown2, sent by the camera's touch raycast, spends one cloak
 * charge, sets the level manager's cloaked flag and fades the ship picture to 40% alpha. CloakShip
 * then waits, blinks the ship, and clears the flag. OnMouseUp2 only restores the icon's size after
 * the press shrinks it.
 */
using UnityEngine;
using System.Collections;

public class cloakButton : MonoBehaviour {

	GameObject theShip;
	GameObject theShipPic;
	Color uncloakedColor;
	Color cloakedColor;
	GameObject toggleIcon;

	float blinkwait = .25f;
	float blinkwait2 = .5f;

	void Start () {
		// The ship is found by its object name here, not by tag.
		theShip = GameObject.Find ("spaceship");
		theShipPic = theShip.transform.Find ("ship").gameObject;
		uncloakedColor = new Color(1f,1f,1f,1f);
		cloakedColor = new Color(1f,1f,1f,.4f);
		toggleIcon = transform.parent.Find ("hud top cloak").gameObject;
	
	}
	
	void OnMouseDown2(){
		// Presses do nothing with no charge left or while the left menu is open.
		if (LevelManager.instance.cloakCharge > 0 && LevelManager.instance.leftMenuIsOpen == false){
			AudioManager.instance.playCloakSound();
			LevelManager.instance.cloaked = true;
			toggleIcon.transform.localScale = new Vector3(.75f, .75f, 1);
			LevelManager.instance.UpdateCloakCharge(-1);
			theShipPic.renderer.material.color = cloakedColor;
			// Stopping by name before restarting means a second press during a cloak restarts the
			// timer rather than running two timers.
			StopCoroutine("CloakShip");
			StartCoroutine("CloakShip");
		}
	}
	
	void OnMouseUp2(){
		toggleIcon.transform.localScale = new Vector3(1, 1, 1);
	}
	
	IEnumerator CloakShip(){
		// Ten seconds fully cloaked, then five cycles of 0.25 seconds opaque and 0.5 seconds faded
		// (3.75 seconds), so cloaked clears 13.75 seconds of scaled time after the press.
		yield return new WaitForSeconds(10);
		theShipPic.renderer.material.color = uncloakedColor;
		yield return new WaitForSeconds(blinkwait);
		theShipPic.renderer.material.color = cloakedColor;
		yield return new WaitForSeconds(blinkwait2);
		theShipPic.renderer.material.color = uncloakedColor;
		yield return new WaitForSeconds(blinkwait);
		theShipPic.renderer.material.color = cloakedColor;
		yield return new WaitForSeconds(blinkwait2);
		theShipPic.renderer.material.color = uncloakedColor;
		yield return new WaitForSeconds(blinkwait);
		theShipPic.renderer.material.color = cloakedColor;
		yield return new WaitForSeconds(blinkwait2);
		theShipPic.renderer.material.color = uncloakedColor;
		yield return new WaitForSeconds(blinkwait);
		theShipPic.renderer.material.color = cloakedColor;
		yield return new WaitForSeconds(blinkwait2);
		theShipPic.renderer.material.color = uncloakedColor;
		yield return new WaitForSeconds(blinkwait);
		theShipPic.renderer.material.color = cloakedColor;
		yield return new WaitForSeconds(blinkwait2);
		LevelManager.instance.cloaked = false;
		Debug.Log ("uncloak");
		theShipPic.renderer.material.color = uncloakedColor;
	}

}
