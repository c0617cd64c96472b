/*
 * Spawns the title graphic as a child of this object, turns this object to match how the device is
 * held so the title shows upright, then fades the title out. Start reads the accelerometer once,
 * picks one of four right-angle orientations and starts a coroutine. After ten seconds the
 * coroutine raises a flag, and Update then lowers the title's alpha each frame until it reaches
 * zero.
 */
using System.Collections;
using UnityEngine;

public class startTitle : MonoBehaviour
{
    public GameObject titleObject;
    float theAlpha = 1;
    float fixedAng = 0;
    bool fadeit = false;
    GameObject clone;
    float theAngMod = 0;


    void Start()
    {
        
        Vector3 titlePos = new Vector3(transform.position.x, transform.position.y + 5, 0);

        clone = (GameObject)Instantiate(titleObject, titlePos, Quaternion.identity);

        clone.transform.parent = transform;
        clone.transform.localScale = new Vector3(2.6f, 2.6f, 1);
        clone.transform.localPosition = new Vector3(clone.transform.localPosition.x, clone.transform.localPosition.y, -5);

        clone.transform.eulerAngles = new Vector3(0, 180, 0);

        // On Android 3 builds whose screen height is at least 720, the tilt angle is shifted by 90
        // degrees before an orientation band is chosen.
        if (SystemInfo.operatingSystem.IndexOf("Android OS 3") > -1)
        {
            if (Screen.currentResolution.height >= 720)
            {
                theAngMod = 90;
            }
        }
        else
        {
            theAngMod = 0;
        }

        float angleRad = Mathf.Atan2(Input.acceleration.x, Input.acceleration.y);
        float angZ = angleRad * Mathf.Rad2Deg + theAngMod;
        // Example: acceleration x=1, y=0 gives Atan2 of 90 degrees, which falls in the second band
        // and turns this object to -180.
        if (angZ >= -45 && angZ < 45)
        {
            fixedAng = -90;
        }
        else if (angZ >= 45 && angZ < 135)
        {
            fixedAng = -180;
        }
        else if (angZ < -45 && angZ > -135)
        {
            fixedAng = 0;
        }
        else if ((angZ <= -135 && angZ >= -180) || (angZ >= 135 && angZ <= 180))
        {
            fixedAng = 90;
        }
        else
        {
            fixedAng = 0;
        }

        transform.rotation = Quaternion.Euler(0, 0, fixedAng);


        StartCoroutine(fadeTitle());
    }

    IEnumerator fadeTitle()
    {
        yield return new WaitForSeconds(10f);
        fadeit = true;
    }

    void Update()
    {
		if (fadeit == true)
		{
			clone.renderer.material.color = new Color(1, 1, 1, theAlpha);
			// Alpha falls by 0.5 per second, so the fade from 1 to 0 takes about two seconds.
			theAlpha = theAlpha - 0.5f * Time.deltaTime;
			if (theAlpha <= 0)
			{
				fadeit = false;
				theAlpha = 0;
			}
		}
    }
}
