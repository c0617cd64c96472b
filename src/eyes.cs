/*
 * Press moves the object to z -3 and release moves it to z 3, leaving x and y unchanged.
 */
using UnityEngine;

public class eyes : MonoBehaviour {
	
	void OnMouseDown2() {
		
		transform.position = new Vector3(transform.position.x, transform.position.y, -3);
	}
	
	void OnMouseUp2() {
		
		transform.position = new Vector3(transform.position.x, transform.position.y, 3);
	}
}
