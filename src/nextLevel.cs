using UnityEngine;
using System.Collections;

/// <summary>
/// End-of-level button: loads the next level in the current box, or the Interim scene after level
/// 10.
/// </summary>
public class nextLevel : MonoBehaviour {

private GameObject toggleIcon;
private GameObject theCamera;
public GameObject cutSceneGO5;

void Start () {
theCamera = GameObject.FindGameObjectWithTag("MainCamera");
toggleIcon = transform.parent.Find("hud end next").gameObject;
	}

void OnMouseDown2 () {
if(toggleIcon.renderer.enabled == true) { 
AudioManager.instance.playClickSound();
toggleIcon.transform.localScale = new Vector3(0.75f, 0.75f, 1f);		
			}
		}

void OnMouseUp2 () {
if(toggleIcon.renderer.enabled == true) { 
toggleIcon.transform.localScale = new Vector3(1f, 1f, 1f);	
// Scene names follow "Level<box>_<level>", e.g. box 2 level 4 goes to "Level2_5".
if (GameManager.instance.currentLevel < 10) {			// for levels 1 - 9 in the current box, go to the next scene, increment the currentLevel value and reload screen to black		

GameManager.instance.LoadScreen();
int nextLevel = GameManager.instance.currentLevel + 1;
string nextLevelName = "Level" + GameManager.instance.currentBox.ToString () + "_" +nextLevel.ToString();
// Set before loading so the new scene reads the new level number.
GameManager.instance.currentLevel = nextLevel;
Application.LoadLevel(nextLevelName);

} else {	// for level 10, load the interim scene
	// Flags the final cutscene only when leaving level 10 of box 3.
	if (GameManager.instance.currentBox == 3) { // last  = true in box 3 for last cutscene
		GameManager.instance.lastCut = true;
	}

GameManager.instance.LoadScreen();
StartCoroutine(loadMain());

		}
	}
}

IEnumerator loadMain() {

	AsyncOperation async = Application.LoadLevelAsync("Interim");
	yield return async;
	}


}
