using UnityEngine;
using System.Collections;

/// <summary>
/// A star's solid collider: the ship bounces off it with a rising bounce sound, and a flail
/// destroys the whole star.
/// </summary>
public class star : MonoBehaviour {

	public GameObject starBoomPrefab;

	void OnCollisionEnter (Collision otherObject) {
		if (otherObject.collider.tag == "spaceship") {
			AudioManager.instance.playStarBounce();
		}
	}

	public void destroyStarTrigger () {
		StartCoroutine(destroyStar());
	}

	IEnumerator destroyStar () {
		Instantiate(starBoomPrefab, transform.position, Quaternion.identity);
		Destroy(transform.parent.gameObject);
		yield return new WaitForSeconds(2f);
	}
}
