/*
 * Runs on a camera object. For box 3, level 10 with the lastCut flag set, it widens the view and
 * spawns the cut scene once; otherwise it loads Main asynchronously. Each frame, a starting touch
 * is raycast and the hit object gets OnMouseDown2, and OnMouseUp2 when the touch ends.
 */
using UnityEngine;
using System.Collections;

public class interim : MonoBehaviour {

public GameObject cutSceneGO5;
private GameObject theCamera;
private RaycastHit hit;
private GameObject firstGO;

void Start () {
	theCamera = gameObject;
	if(GameManager.instance.currentBox == 3  && GameManager.instance.currentLevel == 10 && GameManager.instance.lastCut){
		theCamera.camera.orthographicSize = 40;
		// Viewport point (0.5, 0.5) is the middle of the view, so the cut scene spawns centred, at
		// z -49.
		Vector3 viewCenter = theCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0));
		float cutZpos = -49.0f;
		Vector3 sceneSpawnLoc = new Vector3(viewCenter.x, viewCenter.y, cutZpos);
		Instantiate(cutSceneGO5, sceneSpawnLoc,Quaternion.identity);
		GameManager.instance.lastCut = false;
	}else{
		StartCoroutine(loadMain());
	}
}

void Update () {
	if(Input.touchCount > 0) {
		if(Input.GetTouch(0).phase == TouchPhase.Began) {
			Ray ray = theCamera.camera.ScreenPointToRay(Input.GetTouch(0).position);
          if(Physics.Raycast (ray, out hit, 1000.0f)){
            firstGO = hit.collider.gameObject;
            firstGO.SendMessage("OnMouseDown2");
          }  
   		}
      
      if(Input.GetTouch(0).phase == TouchPhase.Ended){
        // The release goes to the object touched first, even if the finger has moved off it.
        if(firstGO != null){
          firstGO.SendMessage("OnMouseUp2");
          firstGO = null;
        }
      }
	}
}

private IEnumerator loadMain(){
	AsyncOperation async = Application.LoadLevelAsync("Main");
	yield return async;
}
}
