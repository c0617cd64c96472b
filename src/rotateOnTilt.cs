/*
 * Rotates the object about z to follow device tilt, using the angle of low-pass-filtered
 * accelerometer x and y.
 */
using UnityEngine;

public class rotateOnTilt : MonoBehaviour
{
	private float AccUpdateInterval;
	private float LowPassFilterFactor;
	private float LowPassValueX;
	private float LowPassValueY;
	private float LowPassKernalWidth = 0.5f;
	private float theAngMod;
	
	void Start () {
	    
		// Low pass filter properties
		AccUpdateInterval = 1.0f / 60.0f;
		// (1/60)/0.5 = 1/30, so each frame moves the filtered values about 3.3% toward the new
		// reading.
		LowPassFilterFactor = AccUpdateInterval / LowPassKernalWidth;
		
		// The offset is 180 when the OS string does not contain "Android OS 3". When it does, the
		// offset is 90 at a height of 720 or more and otherwise stays 0.
		if (SystemInfo.operatingSystem.IndexOf("Android OS 3") > -1)
		{
			if (Screen.currentResolution.height >= 720)
			{
				theAngMod = 90;
			}
		}
		else
		{
			theAngMod = 180;
		}
		
	}
	
	void Update () {
	
		LowPassValueX = Mathf.Lerp(LowPassValueX, Input.acceleration.x, LowPassFilterFactor);
		LowPassValueY = Mathf.Lerp(LowPassValueY, Input.acceleration.y, LowPassFilterFactor);
	    
		float theAngleInRad = Mathf.Atan2(LowPassValueX,LowPassValueY);
		float theAngleInDeg = theAngleInRad * Mathf.Rad2Deg;
		
		
		// For example, x 0 and y -1 give an Atan2 of 180°, and subtracting an offset of 180 gives
		// a rotation of 0.
		float theAngAdj = theAngleInDeg - theAngMod;
		
		transform.localRotation = Quaternion.AngleAxis(theAngAdj, Vector3.forward);
		
	}
}
