/*
 * Central sound player. The single instance is found or created through the static accessor. It
 * holds named child objects and plays their AudioSources when gameplay scripts ask. Awake applies
 * the saved mute setting and binds every child by name. Bounce-type effects rotate over three
 * sources each, and star bounces also rise in pitch when they come in quick succession. Looping
 * alarms are reference-counted, so several callers can hold them on. The object survives scene
 * loads, and in menu scenes it resumes the title music where it stopped after the app is paused.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
private static AudioManager l_Instance = null;
/// <summary>
/// The getter returns the cached instance. If there is none, it uses the first AudioManager in the
/// scene. Failing that, it makes one named "Audio Manager" from the "AudioManager" prefab.
/// Later calls reuse whichever instance was stored.
/// </summary>
public static AudioManager instance {
	get
	{
	  if ( l_Instance == null ) {
		l_Instance = FindObjectOfType(typeof(AudioManager)) as AudioManager;

		if ( l_Instance == null )
		{
		  if( Application.isEditor && !Application.isPlaying){
			Debug.Log( "Need an AudioManagerin the scene.");
		  }
		  // The prefab from a Resources folder, with the child sources that Awake binds.
		  GameObject go = (GameObject)Instantiate(Resources.Load("AudioManager"));
		  go.name = "Audio Manager";
		  l_Instance = go.GetComponent(typeof(AudioManager)) as AudioManager;
		  Debug.Log("create another am");
		}
	  }
	  return l_Instance;
	}
}

void Awake () {
	// PlayerPrefs.GetInt returns 0 when the key was never saved, and SetAudio treats 0 like 1, so
	// sound starts on by default.
	int tempvol = PlayerPrefs.GetInt("audio");
	SetAudio(tempvol);
	// Each lookup needs a child with exactly this name. If a child is missing, Find returns null,
	// .gameObject throws, and the rest of Awake does not run.
	starBounce1 = transform.Find("starBounce1").gameObject;
	starBounce2 = transform.Find("starBounce2").gameObject;
	starBounce3 = transform.Find("starBounce3").gameObject;

	flailHit1 = transform.Find("flailHit1").gameObject;
	flailHit2 = transform.Find("flailHit2").gameObject;
	flailHit3 = transform.Find("flailHit3").gameObject;

	wallBounceSound1 = transform.Find("wallBounceSound1").gameObject;
	wallBounceSound2 = transform.Find("wallBounceSound2").gameObject;
	wallBounceSound3 = transform.Find("wallBounceSound3").gameObject;

	stickyChargeSound1 = transform.Find("stickyChargeSound1").gameObject;
	stickyChargeSound2 = transform.Find("stickyChargeSound2").gameObject;
	stickyChargeSound3 = transform.Find("stickyChargeSound3").gameObject;

	galaxyBounceSound1 = transform.Find("galaxyBounce1").gameObject;
	galaxyBounceSound2 = transform.Find("galaxyBounce2").gameObject;
	galaxyBounceSound3 = transform.Find("galaxyBounce3").gameObject;

	explosion = transform.Find("explosion").gameObject;
	
	pickupSound = transform.Find("pickupSound").gameObject;
	shieldHitSound = transform.Find("shieldHitSound").gameObject;
	planetBounceSound = transform.Find("planetBounceSound").gameObject;
	enemyNearSound = transform.Find("enemyNearSound").gameObject;
	enemyDeathSound = transform.Find("enemyDeathSound").gameObject;
	loseSound = transform.Find("loseSound").gameObject;
	passSound = transform.Find("passSound").gameObject;
	stickyStuckSound = transform.Find("stickyStuckSound").gameObject;
	blackHoleSound = transform.Find("blackHoleSound").gameObject;
	friendPickupSound = transform.Find("friendPickupSound").gameObject;
	lowShieldSound = transform.Find("lowShieldSound").gameObject;
	nudgeSound = transform.Find("nudgeSound").gameObject;
	eStormEnterSound = transform.Find("eStormEnter").gameObject;
	eStormStaticSound = transform.Find("eStormStatic").gameObject;
	clickSound = transform.Find("click").gameObject;
	cellVibrateSound = transform.Find("cellVibrate").gameObject;
	cellVibrate2Sound = transform.Find("cellVibrate2").gameObject;
	levelStartSound = transform.Find("levelStartSound").gameObject;
	cloakSound = transform.Find("cloakSound").gameObject;
	wormholeSound = transform.Find("wormholeSound").gameObject;

	titleMusic = transform.Find("titleMusic").gameObject;

}

void Start () {
	// Keeps the manager and its child sources alive across scene loads, so the rotation indexes
	// and alarm counts carry over between levels.
	DontDestroyOnLoad(this.gameObject);
}

	/// <summary>
	/// audioOn mirrors the mute choice so that OnApplicationPause can reapply it after resuming.
	/// </summary>
	public bool audioOn = true;
	/// <summary>
	/// Values 1 and 0 unmute and -1 mutes. Any other value leaves the listener volume as it was,
	/// but it is still saved to PlayerPrefs.
	/// </summary>
	public void SetAudio(int toggler){
		if(toggler == 1 || toggler == 0){
			AudioListener.volume = 1;
			audioOn = true;
		}else if(toggler == -1){
			AudioListener.volume = 0;
			audioOn = false;
		}
		PlayerPrefs.SetInt("audio", toggler);
	}

	private GameObject starBounce1;
	private GameObject starBounce2;
	private GameObject starBounce3;
	/// <summary>
	/// bounceNum picks which of the three star-bounce sources plays next, cycling 1, 2, 3, 1. The
	/// other *Num fields do the same for their own groups.
	/// </summary>
	private int bounceNum = 1;
	private GameObject flailHit1;
	private GameObject flailHit2;
	private GameObject flailHit3;
	private int flailHitNum = 1;
	private GameObject wallBounceSound1;
	private GameObject wallBounceSound2;
	private GameObject wallBounceSound3;
	private int wallBounceNum = 1;
	private GameObject stickyChargeSound1;
	private GameObject stickyChargeSound2;
	private GameObject stickyChargeSound3;
	private int stickyChargeNum = 1;
	private GameObject galaxyBounceSound1;
	private GameObject galaxyBounceSound2;
	private GameObject galaxyBounceSound3;
	private int gbounceNum = 1;
	private GameObject explosion;
	private GameObject pickupSound;
	private GameObject shieldHitSound;
	private GameObject planetBounceSound;
	private GameObject enemyNearSound;
	private GameObject enemyDeathSound;
	private GameObject loseSound;
	private GameObject passSound;
	private GameObject blackHoleSound;
	private GameObject friendPickupSound;
	private GameObject lowShieldSound;
	private GameObject nudgeSound;
	private GameObject stickyStuckSound;
	private GameObject eStormEnterSound;
	private GameObject eStormStaticSound;
	private GameObject titleMusic;
	private GameObject clickSound;
	private GameObject cellVibrateSound;
	private GameObject cellVibrate2Sound;
	private GameObject levelStartSound;
	private GameObject cloakSound;
	private GameObject wormholeSound;

	/// <summary>
	/// The pitch keeps its last value between calls, so when no case in playStarBounce's switch
	/// matches, that value is reused.
	/// </summary>
	private float starBouncePitch = 1.0f;

	public void playStarBounce(){
		// A gap of more than one second since the previous bounce starts a new run at pitch 1.
		// Within a second the run continues: the first follow-up sees pitchCount 2 and plays at
		// 1.12246, and later ones climb to 2 at count 8. From count 9 on, no case matches and the
		// pitch stays at 2 until a one-second gap resets it.
		if(Time.fixedTime - timeOfLastBounce > 1){
			starBouncePitch = 1.0f;
			pitchCount = 1;	
		}else{
			switch(pitchCount){
				case 2:	
					starBouncePitch = 1.12246f;
				break;
				case 3:	
					starBouncePitch = 1.25f;
				break;
				case 4:	
					starBouncePitch = 1.33333f;
				break;
				case 5:	
					starBouncePitch = 1.49677f;
				break;
				case 6:	
					starBouncePitch = 1.66333f;
				break;
				case 7:	
					starBouncePitch = 1.87166f;
				break;
				case 8:	
					starBouncePitch = 2f;
				break;
			}
		}
		// The count rises after the pitch is chosen, so the call that resets the run leaves
		// pitchCount at 2 for the next quick bounce.
		pitchCount ++;
		timeOfLastBounce = Time.fixedTime;
		// Each bounce plays on the next of three sources, so up to three can overlap; one source
		// would restart its clip every time.
		if(bounceNum == 1){
			starBounce1.audio.pitch = starBouncePitch;
			starBounce1.audio.Play();
		}else if(bounceNum == 2){
			starBounce2.audio.pitch = starBouncePitch;
			starBounce2.audio.Play();
		}else if(bounceNum == 3){
			starBounce3.audio.pitch = starBouncePitch;
			starBounce3.audio.Play();
		}
		bounceNum ++;
		if(bounceNum > 3){
			bounceNum = 1;
		}
	}
	/// <summary>
	/// Uses the same three-source rotation as star bounces, without any pitch change.
	/// </summary>
	public void playFlailHitSound(){
		if(flailHitNum == 1){
			flailHit1.audio.Play();
		}else if(flailHitNum == 2){
			flailHit2.audio.Play();
		}else if(flailHitNum == 3){
			flailHit3.audio.Play();
		}
		flailHitNum ++;
		if(flailHitNum > 3){
			flailHitNum = 1;
		}
	}
	public void playWallBounceSound(){
		if(wallBounceNum == 1){
			wallBounceSound1.audio.Play();
		}else if(wallBounceNum == 2){
			wallBounceSound2.audio.Play();
		}else if(wallBounceNum == 3){
			wallBounceSound3.audio.Play();
		}
		wallBounceNum ++;
		if(wallBounceNum > 3){
			wallBounceNum = 1;
		}
	}
	public void playStickyChargeSound(){
		if(stickyChargeNum == 1){
			stickyChargeSound1.audio.Play();
		}else if(stickyChargeNum == 2){
			stickyChargeSound2.audio.Play();
		}else if(stickyChargeNum == 3){
			stickyChargeSound3.audio.Play();
		}
		stickyChargeNum ++;
		if(stickyChargeNum > 3){
			stickyChargeNum = 1;
		}
	}

	public void playGalaxyBounceSound(){
		if(gbounceNum == 1){
			galaxyBounceSound1.audio.Play();
		}else if(gbounceNum == 2){
			galaxyBounceSound2.audio.Play();
		}else if(gbounceNum == 3){
			galaxyBounceSound3.audio.Play();
		}
		gbounceNum ++;
		if(gbounceNum > 3){
			gbounceNum = 1;
		}
	}
	public void playExplosion(){
		explosion.audio.Play();
	}
	public void playCloakSound(){
		cloakSound.audio.Play();
	}
	public void playWormholeSound(){
		wormholeSound.audio.Play();
	}
	public void playLevelStartSound(){
		levelStartSound.audio.Play();
	}
	
	public void playClickSound(){
		clickSound.audio.Play();
	}
	public void playCellVibrateSound(){
		cellVibrateSound.audio.Play();
	}
	public void playCellVibrate2Sound(){
		cellVibrate2Sound.audio.Play();
	}
	public void playPickupSound(){
		pickupSound.audio.Play();
	}
	public void playShieldHitSound(){
		shieldHitSound.audio.Play();
	}
	public void playPlanetBounceSound(){
		planetBounceSound.audio.Play();
	}
	public void playLoseSound(){
		loseSound.audio.Play();
	}
	public void playPassSound(){
		passSound.audio.Play();
	}
	public void playFriendPickupSound(){
		friendPickupSound.audio.Play();
	}
	public void playNudgeSound(){
		nudgeSound.audio.Play();
	}
	public void playeStormEnterSound(){
		eStormEnterSound.audio.Play();
	}
	public void playeStormStaticSound(){
		eStormStaticSound.audio.Play();
	}
	/// <summary>
	/// 1 starts the music only if it is not already playing, so repeated calls do not restart it. 0
	/// stops it, and other values do nothing.
	/// </summary>
	public void playTitleMusic(int playz){
		if(playz == 1 && !titleMusic.audio.isPlaying){
			titleMusic.audio.Play();
		}else if(playz == 0){
			titleMusic.audio.Stop();
		}
	}
	/// <summary>
	/// Unlike the title music, 1 restarts the black-hole sound even while it is already playing.
	/// </summary>
	public void playBlackHoleSound(int playz){
		if(playz == 1){
			 blackHoleSound.audio.Play();
		}else if(playz == 0){
			blackHoleSound.audio.Stop();
		}
	}
	/// <summary>
	/// Guarded like the title music. LevelManager.UpdateShieldCharge calls this on every shield
	/// change, with 1 at zero shield and 0 otherwise.
	/// </summary>
	public void playLowShieldSound(int playz){
		if(playz == 1 && !lowShieldSound.audio.isPlaying){
			lowShieldSound.audio.Play();
		}else if(playz == 0){
			lowShieldSound.audio.Stop();
		}
	}
	public void playEnemyDeathSound(){
		enemyDeathSound.audio.Play();
	}
	/// <summary>
	/// enemyLockCount counts the callers that currently want the enemy-near alarm. Callers pass +1
	/// to hold it and -1 to release it.
	/// </summary>
	private int enemyLockCount = 0;
	public void playEnemyNearSound(int playz){
		enemyLockCount += playz;
		// The count is clamped at zero so that extra releases cannot leave a negative count that
		// would swallow later holds. Example: +1 then +1 gives 2 and the loop plays. A -1 gives 1
		// and it keeps playing. Another -1 gives 0 and it stops.
		if(enemyLockCount < 0){
			enemyLockCount = 0;
		}
		if(enemyLockCount > 0 && !enemyNearSound.audio.isPlaying){
			enemyNearSound.audio.loop = true;
			enemyNearSound.audio.Play();
		}else if (enemyLockCount == 0){
			enemyNearSound.audio.Stop();
		}
	}
	/// <summary>
	/// The stuck sound uses the same counted loop as the enemy-near alarm.
	/// </summary>
	private int stickyStuckCount = 0;
	public void playStickyStuckSound(int playz){
		stickyStuckCount += playz;
		if(stickyStuckCount < 0){
			stickyStuckCount = 0;
		}
		if(stickyStuckCount > 0 && !stickyStuckSound.audio.isPlaying){
			stickyStuckSound.audio.loop = true;
			stickyStuckSound.audio.Play();
		}else if (stickyStuckCount == 0){
			stickyStuckSound.audio.Stop();
		}
	}


	/// <summary>
	/// timeOfLastBounce is compared with Time.fixedTime in playStarBounce to decide whether a
	/// bounce starts a new rising run.
	/// </summary>
	private float timeOfLastBounce = 0.0f;
	public int pitchCount = 1;
	/// <summary>
	/// currentMusicTime holds the title music's playback position across an application pause.
	/// </summary>
	private float currentMusicTime = 0.0f;

	void OnApplicationPause(bool pauseStatus){
		// Only these three scenes save and restore the title music position; in other scenes,
		// pause and resume are ignored here.
		if(Application.loadedLevelName == "Main" || Application.loadedLevelName == "Title" || Application.loadedLevelName == "LevelSelect"){
			if(pauseStatus){
				// Pausing stores the position. Resuming restarts the clip and seeks back to that
				// position, so the music continues rather than starting over.
				currentMusicTime = titleMusic.audio.time;
			}else if(pauseStatus==false){
				titleMusic.audio.Play();
				titleMusic.audio.time = currentMusicTime;
				// After resuming, the listener is muted again if the player had turned sound off.
				if(!audioOn){
					AudioListener.volume = 0;
				}
			}
		}
		
	}
}
