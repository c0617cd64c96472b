/*
 * Horizontal slider with 20-unit stops from x 0 to x -60. Start places it from boxSelected. Drag
 * starts a one-stop move, and Update eases it there over half a second.
 */
using UnityEngine;

public class sunSlider : MonoBehaviour {
	
	private Vector3 startPos;
	private Vector3 endPos;
	private string dir = "static";
	private float p = 1;
	
	// Use this for initialization
	void Start ()
	{
	
		// Undoes the pause set by LoadScreen. Update needs this, because deltaTime is 0 at a time
		// scale of 0.
		Time.timeScale = 1;
		
		if (GameManager.instance.boxSelected == 2)
		{
			transform.position = new Vector3(-20, 0, -10);
		}
		else if (GameManager.instance.boxSelected == 3)
		{
			transform.position = new Vector3(-40, 0, -10);
		}
		else if (GameManager.instance.boxSelected == 4)
		{
			transform.position = new Vector3(-60, 0, -10);
		}
		else
		{
			transform.position = new Vector3(0, 0, -10);
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (p < 1)
		{
			// p rises from 0 to 1 at 2 per second. For example, dragging right from x -20, after
			// 0.25 s p is 0.5 and x is -10.
			p += 2 * Time.deltaTime;
			if (p >= 1)
			{
				p = 1;
				dir = "static";
				transform.position = endPos;
			}
			else
			{			
				transform.position = p * (endPos - startPos) + startPos;
			}
		}
		
	}
	
	public void Drag(string indir)
	{
	
		// Drags are ignored while a move is running, and past the end stops at x 0 and x -60.
		if (indir == "right" && dir == "static")
		{
			if (transform.position.x < 0)
			{
				p = 0;
				dir = "right";
				startPos = transform.position;
				endPos = new Vector3(transform.position.x + 20, transform.position.y, transform.position.z);
			}
		}
		else if (indir == "left" && dir == "static")
		{
			if (transform.position.x > -60)
			{
				p = 0;
				dir = "left";
				startPos = transform.position;
				endPos = new Vector3(transform.position.x - 20, transform.position.y, transform.position.z);
			}
		}
		
	}
	
}
