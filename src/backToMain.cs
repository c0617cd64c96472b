/*
 * Pressing plays a click, shows the loading screen, shrinks the "hud left select" icon and starts
 * loading the "Interim" scene asynchronously; releasing restores the icon size.
 */
using UnityEngine;
using System.Collections;

public class backToMain : MonoBehaviour {
	
	private GameObject toggleIcon;

	void Start () {
		toggleIcon = transform.parent.Find("hud left select").gameObject;
	}

	void OnMouseDown2 () {
		AudioManager.instance.playClickSound();
		GameManager.instance.LoadScreen();
		toggleIcon.transform.localScale = new Vector3(0.75f, 0.75f, 1);
		StartCoroutine(loadMain());
	}

	IEnumerator loadMain () {
		AsyncOperation async = Application.LoadLevelAsync("Interim");
		yield return async;
	}

	void OnMouseUp2 () {
		toggleIcon.transform.localScale = new Vector3(1,1,1);
	}
}
