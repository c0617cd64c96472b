/*
 * Runs an electric storm region: two child sprites blink in a looping 2.4 second pattern, and when
 * the ship enters the trigger a 7.25 second burst flickers the main camera six times, hiding
 * layers 10 to 16 and showing a static overlay. eStormOn is set for the burst's length, and Update
 * scrolls the overlay only while it is set.
 */
using UnityEngine;
using System.Collections;

public class eStorm : MonoBehaviour
{
	GameObject stormBottom;
	GameObject stormTop;
	GameObject theCamera;
	chasecam CC;
	GameObject screenStatic;
	bool eStormOn = false;
	/// <summary>
	/// Seven layers, 10 to 16; removing these bits from the culling mask stops the camera drawing
	/// them.
	/// </summary>
	LayerMask scanLayers= (1<<10 | 1<<11 | 1<<12 | 1<<13 | 1<<14 | 1<<15 | 1<<16); // scanner off on these layers...
	/// <summary>
	/// Cleared by FlashStorm on its first step, so Update never starts a second run while one is
	/// going.
	/// </summary>
	bool flashFlag=true;
	float staticY=7.9f;
	
	void Start()
	{
		stormBottom = transform.Find("storm bottom").gameObject;
		stormTop = transform.Find("storm top").gameObject;
		theCamera = GameObject.Find("Main Camera");
		CC = (chasecam) theCamera.GetComponent("chasecam");
		
		screenStatic = theCamera.transform.Find("space_static").gameObject;
		screenStatic.renderer.enabled = false;

	}
	
	void Update()
	{
		if(flashFlag==true) {
			StartCoroutine("FlashStorm");
		}
		
		if(eStormOn==true) {
			screenStatic.transform.localPosition = new Vector3(0, staticY, 10);
			// Falls 10 units per second; past -4 it jumps to 4, so after the first pass from 7.9
			// each loop takes 0.8 seconds.
			staticY-=10* Time.deltaTime;
			if(staticY<=-4)
				staticY=4;
		}
	}
	
	void OnTriggerEnter(Collider otherObject)
	{
		if(otherObject.tag =="spaceship") {
			AudioManager.instance.playeStormEnterSound();
			// Entering again while a burst is running stops it and starts the burst over.
			StopCoroutine("ShortOutScanner");
			StartCoroutine("ShortOutScanner");
		}
	}
	
	/// <summary>
	/// Off periods of 0.25, 2, 1.5, 0.5, 1 and 0.75 seconds, separated by five 0.25 second
	/// restores, total 7.25 seconds.
	/// </summary>
	IEnumerator ShortOutScanner()
	{
		// Called with 1 here and with 0 when the burst ends.
		CC.ActivateCamera2(1);
		
		eStormOn=true;
		
		AudioManager.instance.playeStormStaticSound();
		theCamera.camera.cullingMask &= ~scanLayers;
		screenStatic.renderer.enabled=true;
		yield return new WaitForSeconds(0.25f);
		theCamera.camera.cullingMask |= scanLayers;
		screenStatic.renderer.enabled=false;
		yield return new WaitForSeconds(0.25f);
		AudioManager.instance.playeStormStaticSound();
		theCamera.camera.cullingMask &= ~scanLayers;
		screenStatic.renderer.enabled=true;
		yield return new WaitForSeconds(2f);
		theCamera.camera.cullingMask |= scanLayers;
		screenStatic.renderer.enabled=false;
		yield return new WaitForSeconds(0.25f);
		AudioManager.instance.playeStormStaticSound();
		theCamera.camera.cullingMask &= ~scanLayers;
		screenStatic.renderer.enabled=true;
		yield return new WaitForSeconds(1.5f);
		theCamera.camera.cullingMask |= scanLayers;
		screenStatic.renderer.enabled=false;
		yield return new WaitForSeconds(0.25f);
		AudioManager.instance.playeStormStaticSound();
		theCamera.camera.cullingMask &= ~scanLayers;
		screenStatic.renderer.enabled=true;
		yield return new WaitForSeconds(0.5f);
		theCamera.camera.cullingMask |= scanLayers; // turn on again...
		screenStatic.renderer.enabled=false;
		yield return new WaitForSeconds(0.25f);
		AudioManager.instance.playeStormStaticSound();
		theCamera.camera.cullingMask &= ~scanLayers;
		screenStatic.renderer.enabled=true;
		yield return new WaitForSeconds(1f);
		theCamera.camera.cullingMask |= scanLayers; // turn on again...
		screenStatic.renderer.enabled=false;
		yield return new WaitForSeconds(0.25f);
		AudioManager.instance.playeStormStaticSound();
		theCamera.camera.cullingMask &= ~scanLayers;
		screenStatic.renderer.enabled=true;
		yield return new WaitForSeconds(0.75f);
		theCamera.camera.cullingMask |= scanLayers; // turn on again...
		screenStatic.renderer.enabled=false;
		
		// Stops the overlay scroll; staticY is not reset, so the next burst resumes mid-loop.
		eStormOn=false;
		CC.ActivateCamera2(0);
	}

	/// <summary>
	/// Steps of 0.1, one 1 second pause and a closing 0.5 seconds add up to 2.4 seconds per run,
	/// ending with both sprites hidden.
	/// </summary>
	IEnumerator FlashStorm()
	{
		flashFlag = false;
		
		stormBottom.renderer.enabled = true;
		yield return new WaitForSeconds(0.1f);
		stormBottom.renderer.enabled = false;
		yield return new WaitForSeconds(0.1f);
		stormBottom.renderer.enabled = true;
		yield return new WaitForSeconds(0.1f);
		stormTop.renderer.enabled = true;
		yield return new WaitForSeconds(0.1f);
		stormBottom.renderer.enabled = false;
		yield return new WaitForSeconds(0.1f);
		stormTop.renderer.enabled = false;
		yield return new WaitForSeconds(1f);
		stormBottom.renderer.enabled = true;
		yield return new WaitForSeconds(0.1f);
		stormTop.renderer.enabled = true;
		stormBottom.renderer.enabled = false;
		yield return new WaitForSeconds(0.1f);
		stormTop.renderer.enabled = false;
		yield return new WaitForSeconds(0.1f);
		stormTop.renderer.enabled = true;
		yield return new WaitForSeconds(0.1f);
		stormTop.renderer.enabled = false;
		yield return new WaitForSeconds(0.5f);

		// Lets the next frame's Update start the pattern again.
		flashFlag = true;
	}
	
	IEnumerator ScreenStatic()
	{
		yield return new WaitForSeconds(0.5f);
	}	
	
}
