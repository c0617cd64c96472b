/*
 * Shows the end-of-level panel. endGameGood and endGameBad both first call derender, which looks
 * up and hides every star, caption and label, then turn the panel to match the device's tilt and
 * set endGameIsActive so Update keeps turning it each frame. On a pass the stars earned set a star
 * bonus and elapsed time sets a time bonus; both are added to the level score, which updates the
 * stored best stars and high score before the game is saved. A failed level only shows its
 * caption.
 */
using UnityEngine;

public class endGame : MonoBehaviour
{
	GameObject goldStar1;
	GameObject goldStar2;
	GameObject goldStar3;
	GameObject perfectStar;
	

	GameObject wellDone;
	GameObject goodJob;
	GameObject excellent;
	GameObject perfect;

	
	GameObject levelFailed;
	GameObject HUDEndNext;
	GameObject labelScore;
	GameObject labelTime;
	GameObject labelLine;
	GameObject labelNewHigh;

	GameObject theCamera;
	chasecam CC;

	float fixedAng;

	int starsWon;
	float timeScore = 0;
	
	/// <summary>
	/// Set to 1 when the OS string names Android OS 3 and the screen is at least 720 pixels tall;
	/// RotateEndGame then swaps the tilt axes.
	/// </summary>
	int isTablet = 0;

	void Start()
	{
		// Field initializers run first, so this is (1/60)/0.5 = 1/30: each smoothing step moves
		// about 3.3% of the way to the new reading.
		LowPassFilterFactor = AccUpdateInterval / LowPassKernalWidth;
		
		if(SystemInfo.operatingSystem.IndexOf("Android OS 3") > -1) {
			if(Screen.currentResolution.height>=720) {
				isTablet = 1;
			}
		}

	}
	
	void Update()
	{
		// endgame roaw
		if(LevelManager.instance.endGameIsActive == true)  {
			RotateEndGame();
		}
	}

	public void endGameGood()
	{
		// Must come first: it fills the fields used below and hides everything, so only what this
		// method enables is shown.
		derender();

		theCamera = GameObject.Find("Main Camera");
		CC = (chasecam) theCamera.GetComponent("chasecam");

		RotateEndGame();
		LevelManager.instance.endGameIsActive = true;
		HUDEndNext.renderer.enabled = true;
		
		LevelManager.instance.passedLevel=true;
		CC.ScaleHUD();

		labelScore.renderer.enabled = true;
		labelTime.renderer.enabled = true;
		labelLine.renderer.enabled = true;
		
		
		AudioManager.instance.playPassSound();
		
		
		// good job / star calc depening on cargo pickedup...
		if(LevelManager.instance.pickedUpFriends == 0) {
			goldStar1.renderer.enabled = true;
			wellDone.renderer.enabled = true;
			starsWon = 1;
		}
		if(LevelManager.instance.pickedUpFriends == 1) {
			goldStar1.renderer.enabled = true;
			goldStar2.renderer.enabled = true;
			goldStar1.transform.localPosition = new Vector3(1.151419f,1.486206f,-0.1f);
			goldStar2.transform.localPosition = new Vector3(0.518159f,1.486206f,-0.1f);
			goodJob.renderer.enabled = true;
			starsWon = 2;
		}
		if(LevelManager.instance.pickedUpFriends == 2) {
			goldStar1.renderer.enabled = true;
			goldStar2.renderer.enabled = true;
			goldStar3.renderer.enabled = true;
			excellent.renderer.enabled = true;
			starsWon = 3;
		}
		if(LevelManager.instance.hasDied == false && LevelManager.instance.pickedUpFriends >= 2) {
			perfectStar.renderer.enabled = true;
			starsWon = 4;
			excellent.renderer.enabled = false;
			perfect.renderer.enabled = true;
		}
		
		// find out where the level stars should be saved:
		int sCDL = (((GameManager.instance.currentBox-1)*10)+GameManager.instance.currentLevel); // short cut for data list
		// Stored stars only rise, never dropping below a past best.
		if(starsWon >= GameManager.instance.LevelStars[sCDL]) {
			GameManager.instance.LevelStars[sCDL] = starsWon;
		}
		
		// update counting score here:
		GameObject scoreObject = transform.Find("scoreScore").gameObject;
		scoreShow scoreScript = (scoreShow) scoreObject.GetComponent("scoreShow");
		// Shows the base score, before either bonus is added below.
		scoreScript.ShowScore(LevelManager.instance.levelScore);
		
		// star bonus stuff
		GameObject scoreObject2 = transform.Find("scoreStarBonus").gameObject;
		scoreShow scoreScript2 = (scoreShow) scoreObject2.GetComponent("scoreShow");
		switch(starsWon) {
			case 1:
				LevelManager.instance.levelScore += 5000;
				scoreScript2.ShowScore(5000);
				break;
			case 2:
				LevelManager.instance.levelScore += 10000;
				scoreScript2.ShowScore(10000);
				break;
			case 3:
				LevelManager.instance.levelScore += 20000;
				scoreScript2.ShowScore(20000);
				break;
			case 4:
				LevelManager.instance.levelScore += 50000;
				scoreScript2.ShowScore(50000);
				break;
		}

		// time bonus stuff
		float elapsedTime = Time.fixedTime - LevelManager.instance.startTime; // elapsed time for level...

		// Full 50000 under minTime, none over maxTime, linear between: with minTime 60 and maxTime
		// 180, 90 seconds gives fp 0.25 and 37500.
		if(elapsedTime < LevelManager.instance.minTime) {
			timeScore = 50000;
		}
		else if(elapsedTime > LevelManager.instance.maxTime) {
			timeScore = 0;
		}
		else {
			float fp = (elapsedTime-LevelManager.instance.minTime)/(LevelManager.instance.maxTime-LevelManager.instance.minTime);
			timeScore = (1-fp)*50000;
		}

		GameObject scoreObject3 = transform.Find("scoreTimeBonus").gameObject;
		scoreShow scoreScript3 = (scoreShow) scoreObject3.GetComponent("scoreShow");
		scoreScript3.ShowScore(timeScore);

		LevelManager.instance.levelScore += timeScore;
		// Rounds away the fraction the time bonus can leave.
		LevelManager.instance.levelScore = Mathf.Round(LevelManager.instance.levelScore);
		
		
		// here check high score and see if for this level if it's greater...
		if(LevelManager.instance.levelScore > GameManager.instance.PlayerScores[sCDL]) {
			GameManager.instance.PlayerScores[sCDL] = LevelManager.instance.levelScore;
			labelNewHigh.renderer.enabled = true;
		}
		
		GameObject scoreObject4 = transform.Find("scoreTotal").gameObject;
		scoreShow scoreScript4 = (scoreShow) scoreObject4.GetComponent("scoreShow");
		scoreScript4.ShowScore(LevelManager.instance.levelScore);

		// save game!!! here we are saving at end of game to save score / stars etc...
		GameManager.instance.SaveGame();
	}

	/// <summary>
	/// Plays the lose sound and shows only the failed caption; no score, stars or save.
	/// </summary>
	public void endGameBad()
	{	
		AudioManager.instance.playLoseSound();
		
		derender();
		
		theCamera = GameObject.Find("Main Camera");
		CC = (chasecam) theCamera.GetComponent("chasecam");
		
		RotateEndGame();
		LevelManager.instance.endGameIsActive = true;
		levelFailed.renderer.enabled = true;
		CC.ScaleHUD();
	}
	
	void derender()
	{
		AudioManager.instance.playEnemyNearSound(-100);
		AudioManager.instance.playLowShieldSound(0);
		AudioManager.instance.playStickyStuckSound(-100);
		
		goldStar1 = GameObject.Find("gold star 1");
		goldStar2 = GameObject.Find("gold star 2");
		goldStar3 = GameObject.Find("gold star 3");
		perfectStar = GameObject.Find("perfect");
		goldStar1.renderer.enabled = false;
		goldStar2.renderer.enabled = false;
		goldStar3.renderer.enabled = false;
		perfectStar.renderer.enabled = false;
		
		wellDone = GameObject.Find("hud end well done");
		goodJob = GameObject.Find("hud end good job");
		excellent = GameObject.Find("hud end excellent");
		perfect = GameObject.Find("hud end perfect");
		levelFailed = GameObject.Find("hud end level failed");
		
		labelScore = transform.Find("hud end score").gameObject;
		labelTime = transform.Find("hud end time bonus").gameObject;
		labelLine = transform.Find("hud end line").gameObject;
		labelNewHigh = transform.Find("hud end new high score").gameObject;
		
		wellDone.renderer.enabled = false;
		goodJob.renderer.enabled = false;
		excellent.renderer.enabled = false;
		perfect.renderer.enabled = false;
		levelFailed.renderer.enabled = false;
		
		labelScore.renderer.enabled = false;
		labelTime.renderer.enabled = false;
		labelLine.renderer.enabled = false;
		labelNewHigh.renderer.enabled = false;
		
		HUDEndNext = GameObject.Find("hud end next");
		HUDEndNext.renderer.enabled = false;
	}
	
	float LowPassFilterFactor;
	float LowPassValueX = 0;
	float LowPassValueY = 0;

	float AccUpdateInterval = (1.0f / 60.0f);
	float LowPassKernalWidth = 0.5f;

	float theRad;

	/// <summary>
	/// Smooths the accelerometer with a low-pass filter, turns it into a heading in degrees and
	/// snaps the panel to one of four roll angles in 90 degree steps.
	/// </summary>
	void RotateEndGame()
	{
		LowPassValueX = Mathf.Lerp(LowPassValueX, Input.acceleration.x, LowPassFilterFactor);
		LowPassValueY = Mathf.Lerp(LowPassValueY, Input.acceleration.y, LowPassFilterFactor);

		if(isTablet == 1) {
			// Tablets swap the Atan2 arguments, so the same tilt lands 90 degrees away: with
			// filtered x 1 and y 0 a phone reads 90 and gets -180, a tablet reads 0 and gets -90.
			theRad = Mathf.Atan2(LowPassValueY, LowPassValueX);
		}
		else {
			theRad = Mathf.Atan2(LowPassValueX, LowPassValueY);
		}
		float tmpHeading = theRad * Mathf.Rad2Deg;
		// Bands are [-45,45), [45,135), (-135,-45) and the two ends out to ±180; each edge value
		// falls in exactly one.
		if(tmpHeading >= -45 && tmpHeading < 45)
		{
			if(isTablet == 1) {
				fixedAng = -90;
			}
			else {
				fixedAng = 90;				
			}
		}
		else if(tmpHeading >= 45 && tmpHeading < 135)
		{
			fixedAng = -180;
		}
		else if(tmpHeading < -45 && tmpHeading > -135)
		{
			fixedAng = 0; // portrait upside down
		}
		else if((tmpHeading <= -135 && tmpHeading >= -180) || (tmpHeading >= 135 && tmpHeading <= 180))
		{
			if(isTablet == 1) {
				fixedAng = 90;
			}
			else {
				fixedAng = -90;				
			}
		}
		else { 
			fixedAng = 0.0f;
		}
	
		transform.rotation = Quaternion.Euler(0,180,fixedAng);
		
	}
}
