/*
 * Holds game state shared across scenes: per-level stars and scores, the selected box, and the
 * auto-calibrate and tutorial flags. Other scripts reach it through the static instance property.
 * LoadGame and SaveGame move the level arrays and the tutorial flag to and from PlayerPrefs as
 * pipe-separated strings, so LoadGame must run before the arrays are read. LoadScreen pauses time
 * and shows loading art, and AdOn and AdOff drive an Android ad adapter through JNI.
 */
using UnityEngine;
using System;

public class GameManager : MonoBehaviour
{
	//levels
	public int[] LevelStars;
	public float[] PlayerScores;
	/// <summary>
	/// sunSlider reads this to pick its start position: 2, 3 and 4 map to x -20, -40 and -60, and
	/// any other value maps to x 0.
	/// </summary>
	public int boxSelected = 0;
	public int currentBox = 0;
	public int currentLevel = 0;
	public int boxGrow = 0;
	public Quaternion calibrationQuat;
	public int tutComplete;
	
	private string saveGameString;
	private string playerScoresString;
	
	private int totalLevels = 31;
	public int autoCalibrateOn = 1;
	
	public GameObject loadingBG;
	public GameObject loadingBunny;
	public bool mapOn = false;
	public int planetGrow = 1;
	public bool lastCut = false;
	
	private static GameManager g_Instance = null;
	
	/// <summary>
	/// Falls back to one made from the "GameManager" prefab when none is found in the scene, so
	/// callers never get null.
	/// </summary>
	public static GameManager instance {
		get {
			// If we don't have it already then we'll go and create it.
			if (g_Instance == null) {
				// The result is cached in g_Instance, so later calls skip the scene search.
				g_Instance = GameObject.FindObjectOfType(typeof(GameManager)) as GameManager;
				if (g_Instance == null) {
					// The error is only logged in the editor outside play mode, but the prefab
					// copy is created in every case.
					if (Application.isEditor && !Application.isPlaying) {
						Debug.LogError("Could not locate a SaveGameMaster object. You have to have exactly one GameMaster in the scene.");
					}
				// Now we're gonna go and create ourselves
					g_Instance = ((GameObject)Instantiate(Resources.Load("GameManager"))).GetComponent(typeof(GameManager)) as GameManager;
					g_Instance.name = "Game Manager";
				}
			}
			
			return g_Instance;
				}
	}
	// Called when Unity wakes the object up
	void Awake () {
		
		iPhoneSettings.screenCanDarken = false;
		
		iPhoneKeyboard.autorotateToPortrait = false;
		iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
		iPhoneKeyboard.autorotateToLandscapeLeft = false;
		iPhoneKeyboard.autorotateToLandscapeRight = false;
		
	}
	
	public void LoadGame ()
	{
		//levels
		saveGameString = PlayerPrefs.GetString("saveGame");
		playerScoresString = PlayerPrefs.GetString("playerScores");
		
		LevelStars = new int[totalLevels];
		PlayerScores = new float[totalLevels];
		
		// A missing key reads as an empty string, which means no saved progress, so every level
		// starts at 0.
		if (saveGameString == string.Empty)
		{
			for (int g = 1; g < totalLevels; g++)
			{
				LevelStars[g] = 0;
			}
		}
		else
		{
			// Field 0 is the "0" placeholder that SaveGame writes, so reading starts at field 1.
			// The string needs at least totalLevels fields, or the index goes out of range.
			string[] split = saveGameString.Split(new char[] {'|'});
			for (int f = 1; f < totalLevels; f++)
			{
				LevelStars[f] = int.Parse(split[f]);
			}
		}
	
		if (playerScoresString == string.Empty)
		{
			for (int f = 1; f < totalLevels; f++)
			{
				PlayerScores[f] = 0;
			}
		}
		else
		{
			string[] playerScrsplit = playerScoresString.Split(new char[] {'|'});
			for (int f = 1; f < totalLevels; f++)
			{
				PlayerScores[f] = float.Parse(playerScrsplit[f]);
			}
		}
		
		tutComplete = PlayerPrefs.GetInt("tutComplete");
		
	}
	
	
	public void SaveGame ()
	{
		//levels
		saveGameString = "0";
		// This builds "0|s1|...|s30". For example, 3 stars on level 1 and 2 stars on level 2 give
		// "0|3|2|0|...|0". The key is rewritten on each pass, so its final value is the full
		// string.
		for (int h = 1; h < totalLevels; h++)
		{
			
			saveGameString = saveGameString + "|" + LevelStars[h].ToString();
			PlayerPrefs.SetString("saveGame", saveGameString);
		}
		playerScoresString = "0";
		for (int h = 1; h < totalLevels; h++)
		{
			
			playerScoresString = playerScoresString + "|" + PlayerScores[h].ToString();
			PlayerPrefs.SetString("playerScores", playerScoresString);
		}	
		
		PlayerPrefs.SetInt("tutComplete", tutComplete);
		
	}
	
	public void LoadScreen()
	{
		// Stops deltaTime-based motion while loading. sunSlider.Start sets the time scale back to
		// 1.
		Time.timeScale = 0;
		GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		Vector3 bgCenter = mainCamera.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0));
		Vector3 bgTransform = new Vector3(bgCenter.x, bgCenter.y, 0);
		// Viewport point (1, 0.3) is the right screen edge, 30% up from the bottom.
		Vector3 loadingBunTopRight = mainCamera.camera.ViewportToWorldPoint(new Vector3(1, 0.3f, 0));
		Vector3 loadingBunTransform = new Vector3(loadingBunTopRight.x, loadingBunTopRight.y, -48);

 		Instantiate (loadingBG, bgTransform, Quaternion.identity);
		GameObject loadingBun = (GameObject)Instantiate (loadingBunny, loadingBunTransform, Quaternion.identity);
		loadingBun.transform.parent = mainCamera.transform;
		// Parenting to the camera keeps the bunny fixed on screen. Its scale follows
		// orthographicSize: a size of 10 gives scale 1, and 20 gives 2.
		loadingBun.transform.localScale = new Vector3(1,1,1) * mainCamera.camera.orthographicSize / 10;
		loadingBun.transform.eulerAngles = new Vector3(0, 180, 270);
		
	}
	
	public void AdOn()
	{
		
		// Attaches this thread to the Java VM, then reads UnityPlayer.currentActivity so the
		// adapter can be built with the running activity.
		JavaVM.AttachCurrentThread();
		
		IntPtr unityPlayerClass = JNI.FindClass("com/unity3d/player/UnityPlayer");
		int currentActivityID = JNI.GetStaticFieldID(unityPlayerClass, 
				                 "currentActivity", 
				                 "Landroid/app/Activity;");       
		IntPtr unityActivity = JNI.GetStaticObjectField(unityPlayerClass, 
				                                    currentActivityID);
		
		
		IntPtr class_SPAdMobAdapter = JNI.FindClass(
				"com/valdaro/SPAdMob/SPAdMobAdapter"); 
		int constructor = JNI.GetMethodID(class_SPAdMobAdapter, 
				                         "<init>", "(Landroid/app/Activity;)V");
		
		// A new adapter object is built on every call. AdOff does the same before it calls
		// removeAd.
		IntPtr obj_SPAdMobAdapter = JNI.NewObject(class_SPAdMobAdapter,
				                               constructor, unityActivity);
		
		int showAd = JNI.GetMethodID(class_SPAdMobAdapter, "showAd", "()V");
		JNI.CallObjectMethod(obj_SPAdMobAdapter, showAd);
		
	}
	
	public void AdOff()
	{

		JavaVM.AttachCurrentThread();
		
		IntPtr unityPlayerClass = JNI.FindClass("com/unity3d/player/UnityPlayer");
		int currentActivityID = JNI.GetStaticFieldID(unityPlayerClass, 
				                 "currentActivity", 
				                 "Landroid/app/Activity;");       
		IntPtr unityActivity = JNI.GetStaticObjectField(unityPlayerClass, 
				                                    currentActivityID);
		
		
		IntPtr class_SPAdMobAdapter = JNI.FindClass(
				"com/valdaro/SPAdMob/SPAdMobAdapter"); 
		int constructor = JNI.GetMethodID(class_SPAdMobAdapter, 
				                         "<init>", "(Landroid/app/Activity;)V");
		
		IntPtr obj_SPAdMobAdapter = JNI.NewObject(class_SPAdMobAdapter,
				                               constructor, unityActivity);
		
		int removeAd = JNI.GetMethodID(class_SPAdMobAdapter, "removeAd", "()V");
		JNI.CallObjectMethod(obj_SPAdMobAdapter, removeAd);
		
	}
	
}
