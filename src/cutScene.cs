/*
 * Handles taps on cut scene pictures, choosing what to do from the object's name. Pictures 1 and 2
 * chain to the next scene through chasecam.ShowCutScene and destroy their own parent. Pictures 2b,
 * 3 and 4 resume time and, apart from 2b before the first tutorial is complete, set zoomStep to -1
 * so the camera's opening zoom starts. Picture 5 selects box 4 and loads the Main scene.
 */
using UnityEngine;
using System.Collections;

public class cutScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float width = Screen.currentResolution.width;
		float height = Screen.currentResolution.height;
		// Exact 4:3 screens in either orientation shrink the whole cut scene to 90%.
		if (width/height == .75f || height/width == .75f){
			transform.parent.localScale = new Vector3(.9f, .9f, 1);
		}
		if (gameObject.name == "cutScenePic3"){
			AudioManager.instance.playCellVibrateSound();
		}
	}

	void OnMouseUp2 (){
		if (gameObject.name == "cutScenePic1"){
			GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
			chasecam chasecamScript = (chasecam)mainCamera.GetComponent("chasecam");
			AudioManager.instance.playCellVibrateSound();
			chasecamScript.ShowCutScene(2);
			// The whole parent is destroyed, not just this picture, after the next scene has been
			// spawned.
			Destroy (transform.parent.gameObject);
		} else if (gameObject.name == "cutScenePic2"){
			GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
			chasecam chasecamScript = (chasecam)mainCamera.GetComponent("chasecam");
			AudioManager.instance.playCellVibrate2Sound();
			chasecamScript.ShowCutScene(-2);
			Destroy (transform.parent.gameObject);
		} else if (gameObject.name == "cutScenePic2b"){
			GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
			// Before the first tutorial is complete, zoomStep is left unchanged, so only time
			// resumes here.
			if (GameManager.instance.tutComplete >= 1){
				chasecam chasecamScript = (chasecam)mainCamera.GetComponent("chasecam");
				chasecamScript.zoomStep = -1;
			}
			// This undoes the timeScale of 0 that chasecam.ShowCutScene set when the chain began.
			Time.timeScale = 1f;
			Destroy (transform.parent.gameObject);
		}else if (gameObject.name == "cutScenePic3"){
			GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
			chasecam chasecamScript = (chasecam)mainCamera.GetComponent("chasecam");
			Time.timeScale = 1f;
			chasecamScript.zoomStep = -1;
			Destroy (transform.parent.gameObject);
		} else if (gameObject.name == "cutScenePic4"){
			GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
			chasecam chasecamScript = (chasecam)mainCamera.GetComponent("chasecam");
			Time.timeScale = 1f;
			chasecamScript.zoomStep = -1;
			Destroy (transform.parent.gameObject);
		} else if (gameObject.name == "cutScenePic5"){
			GameManager.instance.boxSelected = 4;
			StartCoroutine(loadMain());
		}		
	}
	IEnumerator loadMain (){
		// The scene loads in the background, and yielding on the operation resumes the coroutine
		// only when loading is done.
		AsyncOperation async = Application.LoadLevelAsync("Main");
		yield return async;
	}

}
