/*
 * Reloads the current level. A press shows the load screen and loads the scene named from the
 * current box and level, so box 2, level 5 gives Level2_5. The icon shrinks on press and returns
 * to full size on release.
 */
using UnityEngine;
using System.Collections;

public class restart : MonoBehaviour {

private GameObject toggleIcon;

void Start () {
toggleIcon = transform.parent.Find("hud left restart").gameObject;
	}

void OnMouseDown2 () { 
AudioManager.instance.playClickSound();
toggleIcon.transform.localScale = new Vector3(0.75f, 0.75f, 1f);
GameManager.instance.LoadScreen();
StartCoroutine(loadLevel());
		
	}

IEnumerator loadLevel () { 

string thisLevel = "Level" + GameManager.instance.currentBox.ToString () + "_" +GameManager.instance.currentLevel.ToString();

AsyncOperation async = Application.LoadLevelAsync(thisLevel);
yield return async;

	}

void OnMouseUp2 () {
toggleIcon.transform.localScale = new Vector3(1f, 1f, 1f);
	}
}
