using UnityEngine;

/// <summary>
/// Swipes in the level picker: a deltaX past the threshold slides the sunSlider one box. The box
/// shown is kept in GameManager.boxSelected, and each planet of it is active once its level is
/// unlocked.
/// </summary>
public class theStar : MonoBehaviour {

	public float deltaX = 0;
	float swipeMin = 10;

	GameObject sunSliderGO;
	sunSlider slider;

	void Start () {
		sunSliderGO = GameObject.Find("sunSlider");
		slider = (sunSlider)sunSliderGO.GetComponent("sunSlider");
	}

	void Update () {
		// deltaX is positive when the finger moves left, which shows the next box.
		if (deltaX > swipeMin){
			slider.Drag("left");
			deltaX = 0;
		} else if (deltaX < -swipeMin){
			slider.Drag("right");
			deltaX = 0;
		}

		// x 0, -20, -40, -60 is box 1 to 4.
		int box = (int)Mathf.Round(-sunSliderGO.transform.position.x / 20) + 1;
		GameManager.instance.boxSelected = box;

		// Level n of the box is unlocked when it is the first level or the one before has stars;
		// box 4 has no levels.
		Object[] planets = FindObjectsOfType(typeof(levelPlanet));
		foreach (Object o in planets){
			levelPlanet lp = (levelPlanet)o;
			int i = (box - 1) * 10 + int.Parse(lp.subLevel);
			lp.isActive = box < 4 && (i == 1 || GameManager.instance.LevelStars[i - 1] > 0);
		}
	}
}
