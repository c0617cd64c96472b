/*
 * Tilt calibration control. Each frame it rotates the raw accelerometer reading by the stored
 * calibration and places a crosshair inside a small box to show the current tilt. Pressing it
 * records the present reading as neutral and passes the new rotation to GameManager and to the
 * ship.
 */
using UnityEngine;

public class toggleNeutral : MonoBehaviour
{
	GameObject crossHair;
	Vector2 tiltOffset;
	float chx;
	float chy;

	float accX;
	float accY;
	float IAccX;
	float IAccY;

	Quaternion calibratedQuat;

	int isTablet = 0;

	void Start()
	{
		crossHair = transform.parent.Find("hud left calibrate on").gameObject;
		calibratedQuat = GameManager.instance.calibrationQuat;

		if (SystemInfo.operatingSystem.IndexOf("Android OS 3") > -1)
		{
			if (Screen.currentResolution.height >= 720)
			{
				isTablet = 1;
			}
		}

		

	}

	void Update()
	{
		

		Vector3 FixedAcc = FixAcc(Input.acceleration);

		// On Android 3 screens with a height of 720 or more, the X and Y axes are swapped.
		if(isTablet == 1)
		{
			accX = FixedAcc.y;
			accY = FixedAcc.x;
		}
		else
		{
			accX = FixedAcc.x;
			accY = FixedAcc.y;
		}

		// The crosshair rests at (-0.55, 0), moves 0.2 for each unit of tilt, and is clamped to
		// ±0.2 around that rest point. For example, accX=0.5 gives -0.45.
		chx = -0.55f + (accX * 0.2f);
		chy = 0.0f + (accY * 0.2f);

		if (chx > -0.35000002f) { chx = -0.35000002f; }
		if (chx < -0.75f) { chx = -0.75f; }
		if (chy > 0.2f) { chy = 0.2f; }
		if (chy < -0.2f) { chy = -0.2f; }

		crossHair.transform.localPosition = new Vector3(chx, chy, 2);
	}

	void OnMouseDown2()
	{
		AudioManager.instance.playClickSound();
		Calibrate();
	}

	public void Calibrate()
	{
		Vector3 measuredAccel = Input.acceleration;
		// This rotation carries (0,0,-1) onto the measured gravity. Its inverse, applied to later
		// readings, maps the current pose back to (0,0,-1).
		Quaternion q = Quaternion.FromToRotation(new Vector3(0, 0, -1), measuredAccel);
		GameManager.instance.calibrationQuat = Quaternion.Inverse(q);

		calibratedQuat = Quaternion.Inverse(q);

		GameObject theSpaceship = GameObject.FindGameObjectWithTag("spaceship");
		spaceship2 shipScript = (spaceship2)theSpaceship.GetComponent("spaceship2");
		shipScript.calibratedQuat = Quaternion.Inverse(q);
		
	}

	void OnMouseUp2()
	{
		
	}

	Vector3 FixAcc(Vector3 acc)
	{
		return calibratedQuat * acc;
	}
}
