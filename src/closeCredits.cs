/*
 * Release plays a click and destroys the parent, which closes the whole credits panel.
 */
using UnityEngine;

public class closeCredits : MonoBehaviour {
	
	void OnMouseUp2() {
		AudioManager.instance.playClickSound();
		Destroy(transform.parent.gameObject);
	}
}
