/*
 * Pop-in animation for the logo. It grows from 0.1 to 3.5 at 10 units per second, shrinks back to
 * 3 or below, then snaps to 3.1 and stops.
 */
using UnityEngine;

public class titleLogo : MonoBehaviour {
	
	float growRate = 10;
	int growStep=0;

	// Use this for initialization
	void Start () {
	
		transform.localScale = new Vector3(0.1f, 0.1f, 1);
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(growStep == 0)
		{
			if(transform.localScale.x < 3.5f)
			{
				
				transform.localScale += new Vector3(1, 1, 0) * growRate * Time.deltaTime;
				return;
				
			}	
		}
		
		if(growStep == 0)
		{
			if(transform.localScale.x >= 3.5f)
			{
				growStep = 1;
				return;
			}	
		}
		
		if(growStep == 1)
		{
			if(transform.localScale.x > 3)
			{
				
				transform.localScale -= new Vector3(1, 1, 0) * growRate * Time.deltaTime;
				return;
				
			}	
		}
		
		// Shrinking goes past 3.1, because the branch above keeps returning while x is greater
		// than 3. This final step lifts the scale back to 3.1.
		if(growStep == 1)
		{
			if(transform.localScale.x <= 3.1f)
			{
				transform.localScale = new Vector3(3.1f, 3.1f, 1);
				growStep = 2;
			}	
		}
	
	}
}
