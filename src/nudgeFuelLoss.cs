/*
 * A stretching, fading effect. Each second it widens by 0.05 and lengthens by 2.5, while alpha
 * falls by 0.5, so it destroys itself after about two seconds.
 */
using UnityEngine;

public class nudgeFuelLoss : MonoBehaviour {

private float theAlpha = 1f;

void Start () {
	
	}
	
void Update () {
if(theAlpha <= 0f){
Destroy(gameObject);		
			}

transform.localScale = transform.localScale + new Vector3 (Time.deltaTime*0.05f, Time.deltaTime*2.5f, 0.0f);
renderer.material.color = new Color(1f, 1f, 1f, theAlpha);

theAlpha = theAlpha - 0.5f*Time.deltaTime;

	}
}
