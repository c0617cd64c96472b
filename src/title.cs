/*
 * Start places the buttons, logo and bunny by viewport position and starts the title music if it
 * is not playing. Update turns touches into OnMouseDown2 and OnMouseUp2 messages for the button
 * scripts.
 */
using UnityEngine;

public class title : MonoBehaviour {

	RaycastHit hit;
	GameObject firstGO;
	
	// Use this for initialization
	void Start () {
		GameObject bottomButtons = GameObject.Find("bottomButtons");
		Vector3 bottomButtonPos = camera.ViewportToWorldPoint(new Vector3(0.91f, 0.5f, 0));
		bottomButtons.transform.position = new Vector3(bottomButtonPos.x, bottomButtonPos.y, -50);
		
		GameObject logo = GameObject.Find("title logo");
		Vector3 logoPos = camera.ViewportToWorldPoint(new Vector3(0.17f, 0.5f, 0));
		logo.transform.position = new Vector3(logoPos.x, logoPos.y, 0);
		
		GameObject bunny = GameObject.Find("spaceBunny");
		Vector3 bunnyPos = camera.ViewportToWorldPoint(new Vector3(0.505f, 0.45f, 0));
		bunny.transform.position = new Vector3(bunnyPos.x, bunnyPos.y, 0);
		
		GameObject titleMusic = GameObject.Find("titleMusic");
		if (!titleMusic.audio.isPlaying)		
		{
			AudioManager.instance.playTitleMusic(1);
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.touchCount > 0)
		{
			// Only the first touch is read. A ray of up to 100 units finds the touched collider,
			// which gets OnMouseDown2 and is remembered.
			if(Input.GetTouch(0).phase == TouchPhase.Began )
			{
				Ray ray = camera.ScreenPointToRay(Input.GetTouch(0).position);
				if(Physics.Raycast(ray,out hit,100)){
					
					firstGO = hit.collider.gameObject;
					Debug.Log (hit.collider.name);
					firstGO.SendMessage("OnMouseDown2");
				}
				
			}
			
			// The release goes to the remembered object even if the finger has moved off it.
			// Clearing it stops one press from sending two releases.
			if ( Input.GetTouch(0).phase  == TouchPhase.Ended  && firstGO != null)
			{
				firstGO.SendMessage("OnMouseUp2");
				firstGO = null;
			}
		
		}
		
	}
}
