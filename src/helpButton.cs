/*
 * On press plays a click, shrinks the help icon to 75% and opens the tutorial bubble; on release
 * the icon returns to full size. Both objects are found once, in Start.
 */
using UnityEngine;

public class helpButton : MonoBehaviour
{
	GameObject toggleIcon;
	Transform tutorial;
	
	void Start()
	{
		toggleIcon = transform.parent.Find("hud left help").gameObject;		
		tutorial = transform.parent.parent.Find("tutorial");
	}

	void OnMouseDown2()
	{
		AudioManager.instance.playClickSound();
		toggleIcon.transform.localScale = new Vector3(0.75f, 0.75f, 1.0f);
		
		
		tutorial anim = (tutorial) tutorial.Find("tutorial bubble").GetComponent("tutorial");
		anim.OpenTutorial(1,true);
	}
	
	void OnMouseUp2()
	{
		toggleIcon.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}	
}
