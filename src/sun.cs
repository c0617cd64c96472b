/*
 * Spins a sun about its own Z axis. When centerStar is set, it also orbits that star and follows
 * the star's own movement. If it hits the ship while the ship is alive, it triggers the ship's
 * shield hit and spawns an explosion at the ship. If it hits a sticky mine prefab, matched by
 * name, it destroys that mine.
 */
using UnityEngine;

public class sun : MonoBehaviour
{
    public GameObject sunSplode;
    public GameObject centerStar;

    public float spinSpeed = -5;
    public float orbitSpeed = 5;

    Vector3 targetPosHold;

    void Start()
    {
        if (centerStar != null)
        {
            targetPosHold = centerStar.transform.position;
        }
    }

    void Update()
    {

        transform.Rotate(new Vector3(0, 0, spinSpeed) * Time.deltaTime);


        if(centerStar != null)
        {
            transform.RotateAround(centerStar.transform.position, new Vector3(0, 0, 1), orbitSpeed * Time.deltaTime);

            // RotateAround only circles the star's current position, so any movement of the star
            // since the last frame is added to this sun as well. For example, if the star moved 1
            // unit right, the sun also shifts 1 unit right and stays on its orbit around the star.
            if (centerStar.transform.position != targetPosHold)
            {
                Vector3 adjDist = centerStar.transform.position - targetPosHold;
                Vector3 adjPos = transform.position + adjDist;
                transform.position = adjPos;
            }

            // Recorded after the adjustment so that next frame compares against where the star is
            // now.
            targetPosHold = centerStar.transform.position;
        }
        
    }

    void OnCollisionEnter(Collision otherObject)
    {
        if (otherObject.collider.tag == "spaceship" && LevelManager.instance.shipIsDead == false)
        {
            GameObject theSpaceship = otherObject.collider.gameObject;
            spaceship2 shipScript = (spaceship2)theSpaceship.GetComponent("spaceship2");
            shipScript.ShieldHitTrigger();


            Instantiate(sunSplode, theSpaceship.transform.position, Quaternion.identity);
        }

		if (otherObject.collider.name == "stickyBigPrefab" || otherObject.collider.name == "stickyMedPrefab" || otherObject.collider.name == "stickySmallPrefab")
        {
            GameObject theSticky = otherObject.collider.gameObject;
            sticky stickyScript = (sticky)theSticky.GetComponent("sticky");
            stickyScript.destroyStickyTrigger();
        }
    }
}
