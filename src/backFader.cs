/*
 * The press handler is empty, so pressing this object does nothing.
 */
using UnityEngine;

public class backFader : MonoBehaviour {

	void OnMouseDown2 () {
	}
}
