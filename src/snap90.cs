/*
 * While the map is on, it turns this object to whichever of four right angles best matches the
 * device's tilt. It smooths the accelerometer's x and y, takes the angle between them and snaps
 * that angle into 90-degree sectors.
 */
using UnityEngine;

public class snap90 : MonoBehaviour {

private float AccUpdateInterval = (1.0f / 60.0f);
private float LowPassKernalWidth = 0.5f;
private float LowPassFilterFactor;
private float LowPassValueX, LowPassValueY;
private float fixedAng;
	
void Start () {
// 1/60 divided by 0.5 gives about 0.033, so each frame moves the smoothed value a thirtieth of the
// way to the new reading.
LowPassFilterFactor = AccUpdateInterval / LowPassKernalWidth; // tweakable low pass filter to remove jitter

	}
	
void Update () {
if (GameManager.instance.mapOn == true) { 
RotateSnap90();
		}
	}


void RotateSnap90 () {
LowPassValueX = Mathf.Lerp(LowPassValueX, Input.acceleration.x, LowPassFilterFactor); // smoothing, fake inertia to accelerometer
LowPassValueY = Mathf.Lerp(LowPassValueY, Input.acceleration.y, LowPassFilterFactor);

float rotationAmt = Mathf.Atan2(LowPassValueX, LowPassValueY); 
float fixedAng2D = rotationAmt * Mathf.Rad2Deg; //-180 to 180. right +, left -. always in degrees

// Sectors are centred on the axes. An angle of 0 gives 90, 90 gives -180, -90 gives 0, and 180
// gives -90.
if (fixedAng2D >= -45 && fixedAng2D < 45) {
fixedAng = 90; 					
}

else if (fixedAng2D >= 45 && fixedAng2D < 135) {
fixedAng = -180; 
}

else if (fixedAng2D < -45 && fixedAng2D > -135) {
fixedAng = 0; 
}

else if (fixedAng2D <= -135 && fixedAng2D >= -180 || fixedAng2D >= 135 && fixedAng2D <= 180) {
fixedAng = -90; 
		}
else {
fixedAng = 0;
		}

transform.rotation = Quaternion.Euler(0, 180, fixedAng);


		}
}
