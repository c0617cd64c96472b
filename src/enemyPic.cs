/*
 * Keeps the enemy's lock-on trigger off until a camera first sees this picture with the map off.
 */
using UnityEngine;

public class enemyPic : MonoBehaviour
{
	GameObject enemyTrigger;
	
	void Awake()
	{
		enemyTrigger = transform.parent.Find("enemyTrigger").gameObject;
		enemyTrigger.active = false;
	}

	void OnBecameVisible()
	{
		if(GameManager.instance.mapOn == false) {
			enemyTrigger.active = true;
		}
	}
}
