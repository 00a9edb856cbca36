/*
 * Drives the main menu with immediate-mode GUI. Awake sizes every button as fractions of the
 * screen, Awake and Start apply the saved sound setting, Update handles Escape, touches and the
 * quit-menu timer, and OnGUI draws whichever layer is active and reacts to clicks. Flags shared
 * between Update and OnGUI choose the layer: helpbool shows the help picture, QuitMenu the exit
 * confirmation, and loadingbar with async the loading overlay, while mainSceen gates the normal
 * buttons. Pressing Play starts an asynchronous scene load, shows an ad and switches to the
 * loading overlay, whose bar grows with the load progress. The sound choice is stored under the
 * SoundOff preference, so it survives restarts.
 */
using UnityEngine;
using System.Collections;
using System;


public class MainMenuScript : MonoBehaviour {

	public static bool showInterstitial = true;
	/// <summary>
	/// Static, so it keeps its value across scene loads; Start sets it to false, so after the first
	/// menu visit it stays false.
	/// </summary>
	public static bool ads=true;

	/// <summary>
	/// Real seconds between the last two Update frames spent with the quit menu open, measured with
	/// realtimeSinceStartup so it keeps counting whatever Time.timeScale is.
	/// </summary>
	public static float deltaTime;
	private static float _lastframetime;
	/// <summary>
	/// Real time gathered toward the next 0.5 s toggle in reset1.
	/// </summary>
	float adder;
	public bool mainSceen=true;
	public Texture2D quitTexture ;
	public Texture2D helpTexture ;
	public GameObject BgMusic;
	public GUIStyle play;
	public GUIStyle noAdBtn;
	public GUIStyle nextBtn;
	public GUIStyle backBtn;
	public GUIStyle rateUs;
	public GUIStyle sound;
	public GUIStyle moreGames;
	public bool soundBool = true;
	public GUIStyle share;
	public GUIStyle levelSelcetion;
	public GUIStyle level1Unlocked;
	public  GUIStyle levelLocked;
	Rect playBtn;
	Rect MoreBtn;
	Rect SoundBtn;
	Rect shareBtn;
	public bool bikeSelectionBool;
	/* *************** Quit Btn *********/
	public Texture2D QuitMenuTexture;
	public GUIStyle YesBtn;
	public GUIStyle NoBtn;
	public Texture BgBar; 

	public AudioClip btnclickSound;
	bool QuitMenu;
	Rect YesRec;
	Rect NoRec; 
	public Texture2D Title; 

	int levelNo = 0; 
	bool levelSelectBool = false;
	public GUIStyle help;
	Rect helpBtn;
	Rect levelSelecBtn;

	Rect level1;
	Rect level2;
	Rect level3; 

	Rect shopBtn;
	Rect rateusBtn;
	Rect nextRect;
	Rect backRect;
	/// <summary>
	/// Static so that menuAnimate can read it and keep its bikes silent while the help picture is
	/// shown.
	/// </summary>
	public static bool helpbool =false;
	Rect helpScreenRect;

	Rect pauseaddbuttonRect;
	Rect smallerRect;
	Rect biggerRect;
	/// <summary>
	/// Set once Play is pressed; it hides the main buttons and keeps Update from restoring full
	/// volume.
	/// </summary>
	bool loadingbar;
	public Texture2D fullProgressBar;
	public Texture2D emptyProgressBar;
	public Texture2D loadingText;
	public Texture2D quitText;
	public Texture2D quitText2;
	public Texture2D BottomBar;
	public Texture transparent;
	/// <summary>
	/// Non-null only after a load has begun; OnGUI uses it both as the switch for the loading
	/// overlay and as the source of the bar's fill.
	/// </summary>
	AsyncOperation async;
	string levelname;
	public Texture2D pauseaddtexture;
	public GUIStyle pauseaddbutton;
	private Rect addtextureRect;
	private bool invoking = false;
	private bool resize = false;
	private bool showPauseAd = false;
	private bool ispaused = false;
	void Start()
	{
		// Returns time to normal speed, so the menu runs even if the scene that loaded it had
		// changed the time scale.
		Time.timeScale = 1;

		if(ads) {
			ads = false;

		}
		// Keeps the screen from dimming while the menu sits idle.
		Screen.sleepTimeout  = SleepTimeout.NeverSleep;
		// Heights are derived from width to keep each image's aspect. For example, on a 1280-wide
		// screen the rectangle is 0.12*1280 = 153.6 px wide and 153.6*67/200 ≈ 51.5 px high.
		pauseaddbuttonRect = new Rect(Screen.width*0.72f, Screen.height*0.016f, Screen.width*0.12f, Screen.width*0.12f*67/200);
		biggerRect = new Rect(Screen.width*0.71f, Screen.height*0.008f, Screen.width*0.14f, Screen.width*0.14f*67/200);
		smallerRect = new Rect(Screen.width*0.72f, Screen.height*0.016f, Screen.width*0.12f, Screen.width*0.12f*67/200);
		addtextureRect = new Rect(Screen.width*0.125f, 0, Screen.width*0.75f, Screen.width*0.75f*80/1024);

		levelname = "abc";
		loadingbar = false;
		// GetInt returns 0 when the key was never written, so sound starts on at first launch;
		// Awake, which runs earlier, makes the same check.
		if(PlayerPrefs.GetInt("SoundOff") == 0)
		{
			soundBool = true;
			sound.normal.background = Resources.Load<Texture2D>("Sound-On");
			BgMusic.GetComponent<AudioSource>().Play();
			AudioListener.volume = 1f;
		}
		else
		{
			soundBool = false;
			AudioListener.volume = 0f;
			BgMusic.GetComponent<AudioSource>().Pause();
			sound.normal.background = Resources.Load<Texture2D>("Sound-Off");
		}
		bikeSelectionBool = false;
		helpScreenRect = new Rect(0, 0 , Screen.width , Screen.height);
		levelSelectBool = false;
		QuitMenu = false;
		helpbool=false;

	}

	/// <summary>
	/// Alternates pauseaddbuttonRect between biggerRect and smallerRect on each call; Update calls
	/// it about every half second of real time while the quit menu is open.
	/// </summary>
	void reset1() {
		if(resize) {
			pauseaddbuttonRect = biggerRect;
			resize = false;
		} else {
			pauseaddbuttonRect = smallerRect;
			resize = true;
		}
	}

	void Awake()
	{
		showPauseAd = false;
		ispaused = false;
		mainSceen = true;
		if(PlayerPrefs.GetInt("SoundOff") == 0)
		{
			soundBool = true;
			sound.normal.background = Resources.Load<Texture2D>("Sound-On");
			BgMusic.GetComponent<AudioSource>().Play();
			AudioListener.volume = 1f;
		}
		else
		{
			soundBool = false;
			BgMusic.GetComponent<AudioSource>().Pause();
			AudioListener.volume = 0f;
			sound.normal.background = Resources.Load<Texture2D>("Sound-Off");
		}
		helpScreenRect = new Rect(0, 0 , Screen.width , Screen.height);
		// Rectangles are computed once here from the screen size, so a resolution change after
		// Awake does not move them. For example, rate-us on a 1280-wide screen is 294.4 px wide
		// and 294.4*45/286 ≈ 46.3 px high.
		playBtn = new Rect(Screen.width * 0.8f, Screen.height * 0.75f, Screen.width * 0.2f, Screen.width * 0.18f*88/230);
		shareBtn=new Rect(Screen.width * 0.77f, Screen.height * 0.92f,Screen.width * 0.23f , Screen.width * 0.23f * 45/286);
		rateusBtn = new Rect(Screen.width * 0f, Screen.height * 0.92f, Screen.width * 0.23f, Screen.width * 0.23f*45/286);
		MoreBtn = new Rect(Screen.width * 0.52f, Screen.height * 0.92f,Screen.width * 0.23f , Screen.width * 0.23f * 45/286);
		SoundBtn = new Rect(Screen.width * 0.9f, Screen.height * 0.01f, Screen.width * 0.09f, Screen.width * 0.09f);
		helpBtn = new Rect(Screen.width * 0.25f, Screen.height *0.92f, Screen.width * 0.23f, Screen.width * 0.23f * 45/286);
		YesRec = new Rect (Screen.width * 0.15f, Screen.height * 0.9f, Screen.width * 0.2f, Screen.width * 0.2f *74/251);
		NoRec = new Rect (Screen.width * 0.64f, Screen.height * 0.9f, Screen.width * 0.2f, Screen.width * 0.2f *70/234);
		level1 = new Rect (Screen.width * 0.25f, Screen.height * 0.49f, Screen.width * 0.1f, Screen.width * 0.1f);
		level2 = new Rect (Screen.width * 0.45f, Screen.height * 0.49f, Screen.width * 0.1f, Screen.width * 0.1f);
		level3 = new Rect (Screen.width * 0.65f, Screen.height * 0.49f, Screen.width * 0.1f, Screen.width * 0.1f);

	}

	void Update()
	{
		if(loadingbar) {
			LoadALevel(levelname);
		}

		// Escape toggles the quit menu only when neither level selection nor help is open. This
		// check runs before the help-closing check below, so the press that closes help cannot
		// also open the quit menu.
		if (Input.GetKeyDown (KeyCode.Escape) && levelSelectBool == false && helpbool == false)
		{
			QuitMenu = !QuitMenu;
		}

		if (QuitMenu == true)
		{
			// _lastframetime changes only here, so the first frame after the menu opens measures
			// the gap since the previous open, or since startup. That large delta can push adder
			// past 0.5 at once.
			deltaTime = Time.realtimeSinceStartup - _lastframetime;
			_lastframetime = Time.realtimeSinceStartup;
			adder = adder + deltaTime;
			if(adder > 0.5f) {
				Invoke("reset1", 0f);
				adder = 0f;
			}
			// Mutes the listener only for players with sound on, so a muted player's setting is
			// never touched; OnGUI repeats this check.
			if(PlayerPrefs.GetInt("SoundOff") == 0)
			{
				AudioListener.volume = 0f;
			}
		}

		// With no overlay and no load under way, full volume returns for players with sound on,
		// undoing the quit-menu mute even when Escape rather than No closed it.
		if(QuitMenu == false && helpbool == false && loadingbar == false) {
			if(PlayerPrefs.GetInt("SoundOff") == 0)
			{
				AudioListener.volume = 1f;
			}
			ispaused = false;
			showPauseAd = false;
		}

		if (Input.GetKeyDown (KeyCode.Escape) && levelSelectBool == true && helpbool == false)
		{
			levelSelectBool = false;
			mainSceen = true; 
		}
		if (Input.GetKeyDown (KeyCode.Escape) && levelSelectBool == false && helpbool == true)
		{
			helpbool = false;
			mainSceen = true; 
		}
		// Any touch that is not ending closes the help picture, because helpScreenRect covers the
		// whole screen. The y value is flipped because touch coordinates start at the bottom-left
		// and GUI rectangles at the top-left.
		foreach (Touch touch in Input.touches) 
		{
			if(touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended){
				Vector2 pos = new Vector2(touch.position.x,Screen.height - touch.position.y);
					if(helpScreenRect.Contains(pos) && helpbool == true) {
					helpbool = false;
				}
			}
		}
	

	}

	void OnGUI()
	{
		// The fill width is a quarter of the screen width times async.progress; at progress 0.5 on
		// a 1280-wide screen that is 160 px.
		if(async != null){
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), transparent);
				GUI.DrawTexture (new Rect (Screen.width -Screen.width * 0.6f, Screen.height * 0.75f, 
				Screen.width * 0.25f, Screen.width * 0.25f*122/507), loadingText);
				GUI.DrawTexture (new Rect (Screen.width -Screen.width * 0.6f, Screen.height * 0.87f, 
				Screen.width * 0.25f, Screen.width * 0.25f*72/853), emptyProgressBar);
				GUI.DrawTexture (new Rect (Screen.width -Screen.width * 0.595f, Screen.height * 0.8704f, 
				Screen.width * 0.25f * async.progress, Screen.width * 0.24f*51/828), fullProgressBar);
			}
		// The title stays visible while loading because this test, unlike the next one, ignores
		// loadingbar.
		if (mainSceen == true && QuitMenu == false && levelSelectBool == false && helpbool == false) 
		{
			GUI.DrawTexture (new Rect (Screen.width * 0.32f, Screen.height * -0.08f, 
				Screen.width * 0.4f, Screen.width * 0.6f * 239 / 453), Title);

          
		}
		if (mainSceen == true && QuitMenu == false && levelSelectBool == false && helpbool == false && loadingbar == false) 
		{
			GUI.DrawTexture(new Rect(0,Screen.height * 0.88f,Screen.width, Screen.width * 99/1280),BgBar);


			// After this click loadingbar hides the buttons, so the load and the ad start only
			// once.
			if (GUI.Button (playBtn, string.Empty, play)) 
			{
				GetComponent<AudioSource>().PlayOneShot(btnclickSound);
				levelname = "bikeSelectLevel 2";
				async = Application.LoadLevelAsync(levelname);
				loadingbar = true;
				bikeSelection.bikeCount = 1;
				Debug.Log("Ad");
				ConsoliAds.Instance.Show(2);

			}
			if (GUI.Button (rateusBtn, string.Empty, rateUs))
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bikegame");
				GetComponent<AudioSource>().PlayOneShot(btnclickSound);
			}
  

			if (GUI.Button(MoreBtn, string.Empty, moreGames)) 
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
				GetComponent<AudioSource>().PlayOneShot(btnclickSound);
			}

			if(GUI.Button(helpBtn, string.Empty, help))
			{
				helpbool = true;
				GetComponent<AudioSource>().PlayOneShot(btnclickSound);
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
			}

			// The toggle writes SoundOff at once (1 = off, 0 = on) and also pauses or resumes the
			// background music and the global listener volume.
			if(GUI.Button(SoundBtn, string.Empty, sound))
			{
				if(soundBool == true)
				{
					GetComponent<AudioSource>().PlayOneShot(btnclickSound);
					soundBool = false;
					BgMusic.GetComponent<AudioSource>().Pause();
					sound.normal.background = Resources.Load<Texture2D>("Sound-Off");
					PlayerPrefs.SetInt("SoundOff",1);
					AudioListener.volume =0f;
				}
				else
				{
					GetComponent<AudioSource>().PlayOneShot(btnclickSound);
					soundBool = true;
					BgMusic.GetComponent<AudioSource>().Play();
					sound.normal.background = Resources.Load<Texture2D>("Sound-On");
					PlayerPrefs.SetInt("SoundOff",0);
					AudioListener.volume =1f;
				}
			}

			if(GUI.Button(shareBtn, string.Empty, share))
			{
				GetComponent<AudioSource>().PlayOneShot(btnclickSound);
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");

			}
		}

		// Drawn over everything while helpbool is set; Update clears the flag on Escape or any
		// touch.
		if(helpbool == true)
		{
			GUI.DrawTexture(new Rect( 0 , 0 , Screen.width , Screen.height),helpTexture);
		}
			
		// Runs every frame the quit menu is open and keeps ispaused and showPauseAd set; Update
		// clears them once no overlay remains.
		if(QuitMenu == true)
		{
			ispaused = true;
			showPauseAd = true;
			GUI.DrawTexture(new Rect( 0 , 0 , Screen.width , Screen.height),QuitMenuTexture);

			GUI.DrawTexture(new Rect( Screen.width* 0.425f , Screen.height*0.22f , Screen.width *
				0.14f , Screen.width*0.14f*48/134),quitText);
			GUI.DrawTexture(new Rect( Screen.width* 0.25f , Screen.height *0.45f , Screen.width *
				0.5f , Screen.width*0.5f*53/724),quitText2);
			GUI.DrawTexture(new Rect(0,Screen.height * 0.88f,Screen.width, Screen.width * 99/1280), BottomBar);

			if(PlayerPrefs.GetInt("SoundOff") == 0)
			{
				AudioListener.volume = 0f;
			}
			// Writes KnockOutLevel before Application.Quit, which ends the app on device builds
			// and does nothing in the editor.
			if(GUI.Button(YesRec, string.Empty, YesBtn))
			{
				PlayerPrefs.SetInt("KnockOutLevel",1);
				GetComponent<AudioSource>().PlayOneShot(btnclickSound);
				Application.Quit();
			}
			// No restores volume only for players with sound on and clears every quit-menu flag,
			// so Update resumes normal handling.
			if(GUI.Button(NoRec,string.Empty,NoBtn))
			{
				GetComponent<AudioSource>().PlayOneShot(btnclickSound);
				if(PlayerPrefs.GetInt("SoundOff") == 0)
				{
					AudioListener.volume = 1f;
				}
				QuitMenu = false;
				mainSceen = true;
				ispaused = false;
				showPauseAd = false;
			}
		}
		if(levelSelectBool ==true)
		{

		}
	}
				
	/// <summary>
	/// Replaces async with a new asynchronous load of the given scene and yields it, so a caller
	/// enumerating it waits until loading ends.
	/// </summary>
	IEnumerator LoadALevel(string levelname)
	{
		async = Application.LoadLevelAsync(levelname);
		yield return async;
	}
}
