/*
 * Child trigger of a sticky mine. While the ship is inside the trigger and not cloaked, it pulls
 * the parent mine toward the ship each frame. Once the parent sets isStuck, the pull stops and the
 * shared fuel drains by two units per second instead.
 */
using UnityEngine;

public class stickyTrigger : MonoBehaviour
{
    GameObject thisSticky;
    public bool isStuck = false;
    bool isLockedOn = false;
    GameObject spaceshipGO;

    public float attackSpeed = 4.0f;

    void Start()
    {
        thisSticky = transform.parent.gameObject;

		// Turns off collisions between objects that are both on layer 15.
		Physics.IgnoreLayerCollision(15, 15);
    }

    void Update()
    {
		if(isStuck)
		{
			LevelManager.instance.fuel = LevelManager.instance.fuel - (2 * Time.deltaTime);
		}

        if(isLockedOn == true && LevelManager.instance.cloaked == false && isStuck == false)
        {
            Vector3 targetDir = spaceshipGO.transform.position - thisSticky.transform.position;
            // The z part is dropped and the in-plane offset is scaled by attackSpeed, so the pull
            // grows with distance: a ship 3 units away gives a force of 12 at the default speed of
            // 4.
            Vector3 force = new Vector3(targetDir.x, targetDir.y, 0);
            thisSticky.collider.attachedRigidbody.AddForce(force * attackSpeed);
        }
    }

    void OnTriggerEnter(Collider otherObject)
    {

        if(otherObject.tag == "spaceship")
        {
            AudioManager.instance.playStickyChargeSound();
            spaceshipGO = otherObject.gameObject;
            isLockedOn = true;

        }
    }

    void OnTriggerExit(Collider otherObject)
    {
        if (otherObject.tag == "spaceship")
        {
            isLockedOn = false;
        }
    }
}
