/*
 * Press loads saved progress into GameManager and then loads the "Main" scene. Release only
 * restores the button scale.
 */
using UnityEngine;

public class play : MonoBehaviour {
	
	void OnMouseDown2() {
		
		transform.localScale = new Vector3 (2.6f, 2.6f, 1);
		AudioManager.instance.playClickSound();
		GameManager.instance.LoadGame();
		Application.LoadLevel("Main");
	}
	
	void OnMouseUp2() {
		
		transform.localScale = new Vector3 (3.1f, 3.1f, 1);
		
	}
}
