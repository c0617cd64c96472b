/*
 * Spinning wormhole that carries the ship to the object named "wormHole" plus targetWormHoleNum.
 * When the ship enters, it frees the ship's joint on Z, pushes the ship back to z=100 and sets the
 * shared worming flag. Update then moves the ship to the target over half a second and, on
 * arrival, returns it to z=0 and locks Z again. The flag makes the landing at the target pass
 * without another jump. Enemies and stickies that enter a wormhole are destroyed.
 */
using UnityEngine;

public class wormHole : MonoBehaviour
{
    public string targetWormHoleNum;
    GameObject targetWHGO;
    GameObject theShip;
    Vector3 targetWHPos;

    public float spinSpeed = -30;

    float p = 1.0f;

    void Start()
    {
        theShip = GameObject.Find("spaceship");
    }

    void Update()
    {
        // p runs from 0 to 1 at 2 per second, so the trip takes about half a second. p starts at
        // 1, so nothing moves until a jump sets it to 0.
        if (p < 1.0f)
        {
            p = p + 2f * Time.deltaTime;
            bool isFinished = false;
            if (p >= 1.0f)
            {
                p = 1.0f;
                isFinished = true;
            }

            float endPosX = targetWHPos.x;
            float endPosY = targetWHPos.y;
            float startPosX = transform.position.x;
            float startPosY = transform.position.y;

            // The ship is placed at fraction p of the way from this wormhole to the target, at
            // z=50 during the trip. For example, p=0.5 puts it at the midpoint.
            float moveThisX = (p * (endPosX - startPosX) + startPosX);
            float moveThisY = (p * (endPosY - startPosY) + startPosY);

            theShip.transform.position = new Vector3(moveThisX, moveThisY, 50);

            if (isFinished)
            {
                theShip.transform.position = new Vector3(theShip.transform.position.x, theShip.transform.position.y, 0);
                ConfigurableJoint theJoint = (ConfigurableJoint)theShip.GetComponent("ConfigurableJoint");
                theJoint.zMotion = ConfigurableJointMotion.Locked;
            }
        }

        transform.Rotate(new Vector3(0, 0, spinSpeed) * Time.deltaTime);
    }

    void OnTriggerEnter(Collider otherObject)
    {
        if (otherObject.tag == "spaceship")
        {
            // An entry while worming is already true, such as the ship landing on the target, only
            // clears the flag, so the ship is not sent straight on again.
            if (LevelManager.instance.worming == false)
            {
                AudioManager.instance.playWormholeSound();
                GameObject theShip = otherObject.gameObject;
                ConfigurableJoint theJoint = (ConfigurableJoint)theShip.GetComponent("ConfigurableJoint");
                theJoint.zMotion = ConfigurableJointMotion.Free;
                theShip.transform.position = new Vector3(theShip.transform.position.x, theShip.transform.position.y, 100);

                targetWHGO = GameObject.Find("wormHole" + targetWormHoleNum);

                targetWHPos = targetWHGO.transform.position;

                LevelManager.instance.worming = true;

                p = 0.0f;
            }
            else
            {
                LevelManager.instance.worming = false;
            }
        }
        
        if (otherObject.name == "enemy")
        {
            GameObject theEnemy = otherObject.gameObject;
            enemy enemyScript = (enemy)theEnemy.GetComponent("enemy");
            enemyScript.destroyEnemyTrigger();
        }
        

        if (otherObject.tag == "sticky")
        {
            GameObject theSticky = otherObject.gameObject;
            sticky stickyScript = (sticky)theSticky.GetComponent("sticky");
            stickyScript.destroyStickyTrigger();
        }
    }

    void OnTriggerExit()
    {
        
    }
}
