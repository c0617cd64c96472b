/*
 * Expands by 10 units per second in x and y while fading out over about a second, then destroys
 * itself.
 */
using UnityEngine;

public class lifeLoss : MonoBehaviour
{
	float theAlpha = 1.0f;

	void Start()
	{
		
	}
	
	void Update()
	{
		if(theAlpha <= 0.0f) {
			Destroy(gameObject);
		}
		
	    transform.localScale = transform.localScale + new Vector3(1f,1f,0)*Time.deltaTime*10f;
		renderer.material.color = new Color(1f,1f,1f,theAlpha);
		
		theAlpha-= 1*Time.deltaTime;
	}
}
