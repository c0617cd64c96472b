/*
 * A sticky mine. When it hits the ship, it snaps to a fixed distance from the ship, welds on with
 * a FixedJoint and tells its child trigger that it is stuck, which starts the fuel drain. Once
 * stuck, touching a star collider or a wall destroys it, and so does an outside call to
 * destroyStickyTrigger. Destruction adds 500 to the score, plays the release sound, spawns an
 * explosion and removes both the mine and its trigger.
 */
using System.Collections;
using UnityEngine;

public class sticky : MonoBehaviour
{
    GameObject stickyTriggerGO;
    public GameObject stickyBoomPrefab;
    bool alreadyStuck = false;

    void OnCollisionEnter(Collision otherObject)
    {
		if (otherObject.collider.tag == "spaceship")
		{
			// Scales the offset from the ship to length 0.86 along the same direction. For
			// example, a mine 2 units right of the ship moves to 0.86 units right.
			Vector3 thediff = (transform.position - otherObject.transform.position);
			float theDist = thediff.magnitude;
			float amtToSnap = 0.86f;
			Vector3 thenCloser = (thediff * amtToSnap) / theDist;
			transform.position = otherObject.transform.position + thenCloser;

			FixedJoint theJoint = (FixedJoint)gameObject.AddComponent("FixedJoint");
			theJoint.connectedBody = otherObject.rigidbody;

			// The stuck sound plays only on the first contact, but a new joint is added on every
			// collision with the ship.
			if (alreadyStuck == false)
			{
				AudioManager.instance.playStickyStuckSound(1);
			}

			stickyTriggerGO = transform.Find("stickyTrigger").gameObject;
			stickyTrigger theTrigger = (stickyTrigger)stickyTriggerGO.GetComponent("stickyTrigger");
			
			theTrigger.isStuck = true;

			alreadyStuck = true;
		}

		if (otherObject.collider.name == "starCollider" && alreadyStuck == true)
		{
			destroyStickyTrigger();
		}

		if (otherObject.collider.tag == "wall" && alreadyStuck == true)
		{
			destroyStickyTrigger();
		}
    }

    public void destroyStickyTrigger()
    {
        StartCoroutine(destroySticky());
    }

    IEnumerator destroySticky()
    {
        LevelManager.instance.UpdateScore(500f, transform.position);

        AudioManager.instance.playStickyStuckSound(-1);

        Instantiate(stickyBoomPrefab, transform.position, Quaternion.identity);

        Destroy(stickyTriggerGO);
        Destroy(gameObject);

        yield return new WaitForSeconds(2f);
    }

    
}
