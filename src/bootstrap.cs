/*
 * Runs when a scene loads and makes sure a GameManager and an AudioManager exist, looking them up
 * by object name. It then destroys itself.
 */
using UnityEngine;

public class bootstrap : MonoBehaviour {
	
	public GameObject GameManager;
	public GameObject AudioManagerz;
	
	void Awake () {
		
		
		GameObject anExistingGameManager = GameObject.Find("GameManager");
		if (anExistingGameManager == null)
		{
			GameObject gameManager = (GameObject)Instantiate( this.GameManager );
			// The name must stay "GameManager" so the Find above matches it on later loads. Only
			// this object is kept across scene loads.
			gameManager.name = "GameManager";
			DontDestroyOnLoad( gameManager );
		}
		
		GameObject anExistingAudioManager = GameObject.Find("AudioManager");
		if (anExistingAudioManager == null)
		{
			GameObject audioManager = (GameObject)Instantiate( this.AudioManagerz );
			audioManager.name = "AudioManager";
		}
		
		Destroy(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
