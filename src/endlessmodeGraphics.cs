/*
 * Draws the in-race HUD and the pause, game-over and level-complete screens for four bike scenes
 * with immediate-mode GUI, and moves the game between those screens through the string in gameMode
 * ("Idle", "Pause", "GameOver", "LevelComplete"). Start reads PlayerPrefs and builds every
 * rectangle as a fraction of the screen size. OnGUI then reads the static run state of
 * endlessmodeControl or endlessTallguyControl, chosen by the loaded scene's name, and draws the
 * matching screen. Each transition also sets the global Time.timeScale and AudioListener.volume.
 * Update toggles pause on Escape and runs a real-time pulse timer while paused, and the dialogs
 * move earned score into saved cash and advance the saved Mission counter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System;

public class endlessmodeGraphics : MonoBehaviour
{

	public static int adCount=1;
    private bool scoreOnce;
    public  GUIStyle menuStyle = new GUIStyle();
    int cashDifference;
    private int checkpoints;
    public GUIStyle labels, mylabel, pauseStyle, nextStyle, resumeStyle, newGameStyle, retryStyle, replayStyle, rateUs;
    public Texture2D pauseaddtexture, gameoveraddtexture,leveladdtexture, timeBg;
	public Texture2D text1, text2, text3, text4, text5, text6, missionText;
    private bool showPauseAd;
    private bool showGameoverAd;
    private bool showLevelcompleteAd;
    /// <summary>
    /// Set to true once the level-complete screen is drawn and cleared again in Start. It is
    /// static, so its value survives a scene load until the next Start runs.
    /// </summary>
    public static bool isClear;
    public Texture2D transparent;
    bool level1, level2, level3, level4, level5, level6;
    public GUIStyle pauseaddbutton;
    public GUIStyle gameoveraddbutton;
    public GUIStyle leveladdbutton;
    bool blinking;
    /// <summary>
    /// True while any dialog (pause, game over or level complete) is on screen. Update uses it to
    /// decide whether to run the real-time timer that calls reset1. It is static and is cleared by
    /// the resume paths and before each scene change.
    /// </summary>
    public static bool ispaused;
    Rect addtextureRect;

    public Texture2D scoreDisplay;
    public Texture2D positionDisplay;
    public Texture2D checkPointDisplay;
    public Texture2D cashIcon, TcashIcon;
    public Texture2D distIcon;
    public Texture2D boostIcon;
    public Texture2D stuntIcon;
    public Texture2D checkpointBar;
    public Texture2D bikecrashIcon;
    public Texture2D carOvIcon;
    public Texture2D carHitedIcon;

    Rect pauseaddbuttonRect;
    Rect smallerRect;
    Rect biggerRect;
    public Texture2D pauseDialogue;
    public Texture2D timeBar;
    public Texture2D distBar;
    public Texture2D cashBar;
    public Texture2D overDialogue;
    public Texture2D levelclearDialog, congratsText;
    public Texture2D pausedText;
    public Texture2D BottomBar;
    public Texture crashTex, TimeOverTex;
    public Texture circle1, circle2, circle3, blank;

    string textTime;
    bool started;
    bool death;
    bool playonce, pauseadd, charboostonce, addonce;
    Rect dpGrp;
    public static Rect pausePos;
    Rect pausePosBtn;
    Rect grpRect;
    Rect pauseDialoguePos;
    Rect resumePos, rateUsPos, menuPos,pausenewGamePos,pausemenuPos;
    Rect newGamePos;
    bool loadingbar=false;
    public GameObject bip;
    private bool gameoveronce;
    /// <summary>
    /// Guard for the score-to-cash transfer in the dialogs. It is true on entry, set false after
    /// one transfer, and set true again only when play resumes. This keeps repeated OnGUI passes on
    /// the same dialog from adding the same score twice.
    /// </summary>
    bool addOneTime;
    private float myTimer;
    string text;
    private float w, h;
    /// <summary>
    /// State key for the OnGUI switch. Only the four strings matched there have effect; any other
    /// value is turned back into "Idle" by the default case. It is static, so a value left over
    /// from the previous scene is replaced in Start.
    /// </summary>
    public static string gameMode;
    AudioSource audioSource;
    private bool gameOverAd;
    private bool levelCompleteAdd;
    /// <summary>
    /// Becomes true when Next is pressed on the level-complete screen. From then on OnGUI stops
    /// drawing the dialog and shows the mission overlay and loading bar instead.
    /// </summary>
    private bool nextClicked;
    int counternew, klevel = 1, levels, distance;
    double distance1;
    float timer2;
    int temp;
    /// <summary>
    /// Real seconds between the last two paused Update calls. It is measured with
    /// Time.realtimeSinceStartup because Time.deltaTime stops advancing once timeScale is 0.
    /// </summary>
    public static float deltaTime;
    static float _lastframetime = 0.0f;
    public Texture2D fullProgressBar, emptyProgressBar, loadingText;
    /// <summary>
    /// Handle of the scene being loaded in the background after Next. The loading bar is drawn only
    /// while it is non-null, and its progress (0 to 1) sets the width of the filled bar.
    /// </summary>
    AsyncOperation async;
    string levelname;
	float adder;
	bool invoking;
    private bool isdelay;
    /// <summary>
    /// Saved mission number, read once in Start. Later writes to the "Mission" key in this scene do
    /// not change this field, so every check against it uses the value the scene started with.
    /// </summary>
    int mission;
	bool resize;
    /// <summary>
    /// Resets every per-run flag, applies the saved sound setting and precomputes the button and
    /// HUD rectangles from the current screen size. The rectangles are not rebuilt later, so a
    /// resolution change during the scene keeps the old layout.
    /// </summary>
    void Start()
    {
        mission = PlayerPrefs.GetInt("Mission");
        addOneTime = true;
        addonce = true;
        isdelay = false;
        // 1 means the timed, checkpoint-counting variant and 0 the plain distance run; these are
        // the only two values the HUD and dialogs test. Like mission, it is read once, so the
        // later PlayerPrefs.SetInt("levels", 0) does not affect this scene.
        levels = PlayerPrefs.GetInt("levels");
        level1 = level2 = level3 = level4 = level5 = level6 = false;
        showPauseAd = false;
        showGameoverAd = false;
        showLevelcompleteAd = false;
        blinking = true;
        checkpoints = 0;
        pauseadd = true;
        ispaused = false;
        scoreOnce = true;
        nextClicked = false;
        loadingbar = false;
        myTimer = 2;
        isClear = false;
        // Sets the starting point for the paused real-time measurement in Update. The stamp is
        // only moved forward while paused, so the first paused frame measures all the time since
        // the last paused frame (or since Start). After 10 s of play that is about 10 s, which
        // pushes adder past 0.5 at once.
        _lastframetime = Time.realtimeSinceStartup;
         gameoveronce = true;
        playonce = true;
        gameOverAd = true;
        levelCompleteAdd = true;
        charboostonce = true;
        // With sound enabled (SoundOff == 0) the local AudioSource keeps playing. Otherwise it is
        // paused here, and Update pauses it again every frame.
        if (PlayerPrefs.GetInt("SoundOff") == 0)
        {
            audioSource = (AudioSource)GetComponent(typeof(AudioSource));
            GetComponent<AudioSource>().playOnAwake = true;
        }
        else
        {
            GetComponent<AudioSource>().Pause();
        }

        // Time.timeScale is global and survives scene loads. If the previous scene left a paused
        // or game-over value of 0, this restores normal speed.
        Time.timeScale = 1;
        gameMode = "Idle";
        w = Screen.width;
        h = Screen.height;
        // Example: on a 1920x1080 screen GetFontSize(24) returns 1080 / 24 = 45. OnGUI overrides
        // this size before it draws any label.
        labels.fontSize = GetFontSize(24);
        labels.fontStyle = FontStyle.Bold;
        // Width is 75% of the screen, centred by the 12.5% left margin, and the height keeps a
        // 1024:80 aspect. At 1024 px wide this gives x 128, width 768, height 60.
        addtextureRect = new Rect(Screen.width * 0.125f, 0, Screen.width * 0.75f, Screen.width * 0.75f*80/1024);//set the position of the add
        dpGrp = new Rect(w * 0.02f, h * 0.02f, w * 0.5f, w * 0.5f);
        // The pause button's vertical position depends on the scene: 17.5% down in the two
        // distance scenes and 13% in the two mission scenes. In any other scene it stays an empty
        // Rect and the button cannot be clicked.
        if (Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("heavybikeGame"))
        {
            pausePosBtn = new Rect(Screen.width * 0, Screen.height * 0.175f, Screen.width * 0.05f, Screen.width * 0.05f);
        }
		if (Application.loadedLevelName.Equals("knockout") || Application.loadedLevelName.Equals("heavybikeGameNew"))
		{
			pausePosBtn = new Rect(Screen.width * 0, Screen.height * 0.13f, Screen.width * 0.05f, Screen.width * 0.05f);
		}

        grpRect = new Rect(0, 0, w, h);
        pauseDialoguePos = new Rect(0, 0, Screen.width, Screen.height);
        // The bottom-bar buttons sit in three columns at 4.5%, 38% and 72% of the width and at 92%
        // of the height. Their heights keep a 268:53 aspect, so at 1280 px wide each is 281.6 x
        // about 55.7. Pairs from different dialogs share one rectangle, for example resume with
        // Next, and rate-us with pause new game.
        resumePos = new Rect(grpRect.width * 0.72f, grpRect.height * 0.92f, grpRect.width * 0.22f, grpRect.width * 0.22f * 53 / 268);
        pausemenuPos = new Rect(grpRect.width * 0.38f, grpRect.height * 0.92f, grpRect.width * 0.22f, grpRect.width * 0.22f * 53 / 268);
        pausenewGamePos = new Rect(grpRect.width * 0.045f, grpRect.height * 0.92f, grpRect.width * 0.22f, grpRect.width * 0.22f * 53 / 268);
        rateUsPos = new Rect(grpRect.width * 0.045f, grpRect.height * 0.92f, grpRect.width * 0.22f, grpRect.width * 0.22f * 53 / 268);
        menuPos = new Rect(grpRect.width * 0.38f, grpRect.height * 0.92f, grpRect.width * 0.22f, grpRect.width * 0.22f * 53 / 268);
        // Same slot as resume but with a different height formula (0.24 * 45 / 286 of the width).
        // At 1280 px wide this is about 48.3 px tall, against 55.7 px for the other buttons.
        newGamePos = new Rect(grpRect.width * 0.72f, grpRect.height * 0.92f, grpRect.width * 0.22f, grpRect.width * 0.24f * 45 / 286);
        // pauseaddbuttonRect begins at the smaller size. reset1 later swaps it between smallerRect
        // and biggerRect.
        pauseaddbuttonRect = new Rect(Screen.width * 0.72f, Screen.height * 0.016f, Screen.width * 0.12f, Screen.width * 0.12f * 67 / 200);

        // biggerRect is centred horizontally on smallerRect: 0.71 + 0.14/2 and 0.72 + 0.12/2 both
        // give 0.78 of the width. Swapping the two therefore grows and shrinks the rectangle
        // around the same centre instead of sliding it.
        biggerRect = new Rect(Screen.width * 0.71f, Screen.height * 0.008f, Screen.width * 0.14f, Screen.width * 0.14f * 67 / 200);
        smallerRect = new Rect(Screen.width * 0.72f, Screen.height * 0.016f, Screen.width * 0.12f, Screen.width * 0.12f * 67 / 200);
			// The level-complete buttons reuse the same three column slots as the pause and
			// game-over dialogs, in the order restart, menu, next.
			levelclearRestart = new Rect(grpRect.width * 0.045f, grpRect.height * 0.92f, grpRect.width * 0.22f, grpRect.width * 0.22f * 53 / 268);
			levelclearMenu = new Rect(grpRect.width * 0.38f, grpRect.height * 0.92f, grpRect.width * 0.22f, grpRect.width * 0.22f * 53 / 268);
			levelclearnext = new Rect(grpRect.width * 0.72f, grpRect.height * 0.92f, grpRect.width * 0.22f, grpRect.width * 0.22f * 53 / 268);
        // The saved sound setting controls the global listener volume. The dialogs later mute and
        // unmute through this same volume, and only when sound is enabled.
        if (PlayerPrefs.GetInt("SoundOff") == 0)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
    }

	/// <summary>
	/// Declared after Start but assigned in it. OnGUI uses them only in the LevelComplete state,
	/// which comes after Start.
	/// </summary>
	Rect levelclearMenu;
	Rect levelclearRestart;
	Rect levelclearnext;
	
    /// <summary>
    /// Immediate-mode GUI: this runs at least once per frame, and more than once for layout and
    /// input events. Each state branch therefore redraws its whole screen on every pass, and all
    /// code inside a branch, including the PlayerPrefs writes and ad calls, repeats while that
    /// state lasts.
    /// </summary>
    void OnGUI()
    {
        switch (gameMode)
        {
            case "Idle":
                // Picks the static state source by scene. The two Harley scenes read
                // endlessmodeControl and the two heavy-bike scenes read endlessTallguyControl. In
                // any other scene started, death and counternew keep their last values.
                if (Application.loadedLevelName.Equals("endlessMode")||Application.loadedLevelName.Equals("knockout"))
                {
                    started = endlessmodeControl.startGame;
                    death = endlessmodeControl.isdead;
                    counternew = endlessmodeControl.counter;
                 }
				if (Application.loadedLevelName.Equals("heavybikeGame")||Application.loadedLevelName.Equals("heavybikeGameNew"))
                {
                    started = endlessTallguyControl.startGame;
                    death = endlessTallguyControl.isdead;
                    counternew = endlessTallguyControl.counter;
                }
                // Nothing is drawn once the rider is dead. The HUD comes back only if the control
                // class clears isdead or the scene reloads.
                if (death == false)
                {
                    GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));
                    string score = null;

                    if (started == true)
                    {
                        // Draws a three-slot start indicator stacked at 35%, 28.5% and 22% of the
                        // height. Traced by counternew: 3 puts blank in all three slots; 2 puts
                        // circle1 in the lowest; 1 adds circle2 in the middle; 0 adds circle3 in
                        // the top. Above 3, only the top slot is drawn, as blank.
                        if (counternew == 3)
                        {
                            GUI.DrawTexture(new Rect(Screen.width * 0.933f, Screen.height * 0.35f, Screen.width * 0.04f, Screen.width * 0.04f), blank);
                            GUI.DrawTexture(new Rect(Screen.width * 0.933f, Screen.height * 0.285f, Screen.width * 0.04f, Screen.width * 0.04f), blank);
                        }
                        else if (counternew < 3)
                        {
                            GUI.DrawTexture(new Rect(Screen.width * 0.933f, Screen.height * 0.35f, Screen.width * 0.04f, Screen.width * 0.04f), circle1);
                        }

                        if (counternew == 2)
                        {
                            GUI.DrawTexture(new Rect(Screen.width * 0.933f, Screen.height * 0.285f, Screen.width * 0.04f, Screen.width * 0.04f), blank);
                        }
                        else if (counternew < 2)
                        {
                            GUI.DrawTexture(new Rect(Screen.width * 0.933f, Screen.height * 0.285f, Screen.width * 0.04f, Screen.width * 0.04f), circle2);
                        }

                        if (counternew != 0)
                        {
                            GUI.DrawTexture(new Rect(Screen.width * 0.933f, Screen.height * 0.22f, Screen.width * 0.04f, Screen.width * 0.04f), blank);
                        }
                        else
                        {
                            GUI.DrawTexture(new Rect(Screen.width * 0.933f, Screen.height * 0.22f, Screen.width * 0.04f, Screen.width * 0.04f), circle3);
                        }

                        // Label size scales with width, for example 32 px at 1280 wide. Some
                        // branches below override it again before they draw.
                        labels.fontSize = Convert.ToInt32(Screen.width * 0.025f);
                        float x = 0;
						// Pausing sets timeScale to 0 and switches gameMode, so the next OnGUI
						// pass takes the Pause branch. The listener is muted only when sound is
						// enabled, and the pause-button ad is shown in either case.
						if (GUI.Button(pausePosBtn, string.Empty, pauseStyle)) {
							Time.timeScale = 0.0f;
							gameMode = "Pause";
							if (PlayerPrefs.GetInt ("SoundOff") == 0) {
								AudioListener.volume = 0;
							}
							ConsoliAds.Instance.Show (1);
						}

                        if (Application.loadedLevelName.Equals("heavybikeGame"))
                        {

                            // The scene must contain an object named exactly "Player" with a
                            // Rigidbody and a trackEndless component. Otherwise GameObject.Find
                            // returns null and this line throws. The cast to int truncates the
                            // distance, so 152.9 shows as 152.
                            x = GameObject.Find("Player").transform.GetComponent<Rigidbody>().velocity.magnitude * 2.5f;
                            distance = (int)endlessTallguyControl.distance;
                            score = endlessTallguyControl.score.ToString();

                            // Only the timed variant (levels == 1) shows the countdown panel at
                            // top left and the checkpoint count under the checkpoint bar.
                            if (levels == 1)
                            {
                                float timer1 = GameObject.Find("Player").GetComponent<trackEndless>().timer;
                                // Splits the timer seconds into mm : ss. For example, 125.6 s
                                // gives "02 : 05": the fraction is dropped.
                                float minutes1 = Mathf.Floor(timer1 / 60);
                                float seconds1 = Mathf.Floor(timer1 % 60);
                                textTime = string.Format("{0:00} : {1:00}", minutes1, seconds1);
                                GUI.DrawTexture(new Rect(Screen.width * 0.08f, Screen.height * 0f, Screen.width * 0.07f, Screen.width * 0.07f), timeBar);
                                GUI.Label(new Rect(Screen.width * 0.08f, Screen.height * 0.125f, dpGrp.width * 0.1f, dpGrp.width * 0.1f), textTime, labels);

                                GUI.DrawTexture(new Rect(Screen.width * 0.830f, Screen.height * 0f, Screen.width * 0.07f, Screen.width * 0.07f), checkpointBar);
                                GUI.Label(new Rect(Screen.width * 0.86f, Screen.height * 0.125f, dpGrp.width * 0.1f, dpGrp.width * 0.1f), "" + trackEndless.checkPoints, labels);
                            }
                        }

                        else if (Application.loadedLevelName.Equals("endlessMode"))
                        {

                            // In this scene the rider is found by its object name, and the forward
                            // speed is its velocity along z. Renaming that object in the scene
                            // breaks both this lookup and the timer lookup below.
                            x = GameObject.Find("Fatguy-on-harley_animated-FBX 1").transform.GetComponent<Rigidbody>().velocity.z;
                            distance = (int)endlessmodeControl.distance;
                            score = endlessmodeControl.score.ToString();

                            if (levels == 1)
                            {

                                float timer1 = GameObject.Find("Fatguy-on-harley_animated-FBX 1").GetComponent<trackEndless>().timer;
                                float minutes1 = Mathf.Floor(timer1 / 60);
                                float seconds1 = Mathf.Floor(timer1 % 60);
                                textTime = string.Format("{0:00} : {1:00}", minutes1, seconds1);

                                // The timed panel in this scene uses a slightly larger font (2.8%
                                // of the width) than in the heavy-bike scene.
                                labels.fontSize = Convert.ToInt32(Screen.width * 0.028f);
                                GUI.DrawTexture(new Rect(Screen.width * 0.08f, Screen.height * 0f, Screen.width * 0.07f, Screen.width * 0.07f), timeBar);
                                GUI.Label(new Rect(Screen.width * 0.08f, Screen.height * 0.125f, dpGrp.width * 0.1f, dpGrp.width * 0.1f), textTime, labels);
                                GUI.DrawTexture(new Rect(Screen.width * 0.830f, Screen.height * 0f, Screen.width * 0.07f, Screen.width * 0.07f), checkpointBar);
                                GUI.Label(new Rect(Screen.width * 0.86f, Screen.height * 0.125f, dpGrp.width * 0.1f, dpGrp.width * 0.1f), "" + trackEndless.checkPoints, labels);
                            }

                        }



                        // The distance and score readouts are drawn only in the two distance
                        // scenes. In the mission scenes score stays null, and the HUD is just the
                        // indicator circles and the pause button.
                        if (Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("heavybikeGame"))
                        {
                            if (levels == 0)
                            {
                                // With levels 0 or 1 the distance box sits at the far right (91%
                                // of the width). In the timed variant the checkpoint box sits just
                                // left of it at 83%.
                                GUI.DrawTexture(new Rect(Screen.width * 0.910f, Screen.height * 0f, Screen.width * 0.07f, Screen.width * 0.07f), distBar);
                                string distText = (distance + " m");
                                GUI.Label(new Rect(Screen.width * 0.91f, Screen.height * 0.125f, dpGrp.width * 0.1f, dpGrp.width * 0.1f), distText, labels);
                            }
                            else if (levels == 1)
                            {
                                GUI.DrawTexture(new Rect(Screen.width * 0.910f, Screen.height * 0f, Screen.width * 0.07f, Screen.width * 0.07f), distBar);
                                string distText = (distance + " m");
                                GUI.Label(new Rect(Screen.width * 0.91f, Screen.height * 0.125f, dpGrp.width * 0.1f, dpGrp.width * 0.1f), distText, labels);

                            }

                            GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * 0.07f, Screen.width * 0.07f), cashBar);

                            // The score label is shrunk to 2.2% of the width and drawn over the
                            // cash bar at top left.
                            labels.fontSize = Convert.ToInt32(Screen.width * 0.022f);
                            GUI.Label(new Rect(Screen.width * 0.01f, Screen.height * 0.125f, dpGrp.width * 0.1f, dpGrp.width * 0.1f), score, labels);

                        }
                    }
                    GUI.EndGroup();
                }
                break;
            case "Pause":
					// Time.timeScale is set to 0 again on every pass, so the game stays frozen
					// even if other code changed it after the pause was requested.
					Time.timeScale = 0.0f;
					ispaused = true;
					showPauseAd = true;
					
					
					GUI.BeginGroup (grpRect);
					
					GUI.DrawTexture (pauseDialoguePos, pauseDialogue, ScaleMode.StretchToFill);
					GUI.DrawTexture (new Rect (0, Screen.height * 0.88f, Screen.width, Screen.width * 99 / 1280), BottomBar, ScaleMode.StretchToFill);
					GUI.DrawTexture (new Rect (Screen.width * 0.4f, Screen.height * 0.17f, Screen.width * 0.2f, Screen.width * 0.2f * 43 / 228), pausedText);
					
					// The distance scenes show the same eight result icons in two columns at 8%
					// and 55% of the width. The rows are at 30%, 44.5%, 57.5% and 70% of the
					// height.
					if (Application.loadedLevelName.Equals ("endlessMode") || Application.loadedLevelName.Equals ("heavybikeGame"))
					{
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), cashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), distIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), boostIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.070f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), stuntIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.550f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), TcashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.550f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), bikecrashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.550f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carOvIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.55f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carHitedIcon);
					}
				// In the mission scenes the icon set and placement depend on the mission number
				// read in Start (1 to 6). Any other value draws no icons here.
				if(Application.loadedLevelName.Equals("knockout")||Application.loadedLevelName.Equals("heavybikeGameNew")){
					if (mission == 1) {
						GUI.DrawTexture (new Rect (Screen.width * 0.085f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), cashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carHitedIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), TcashIcon);
					} else if (mission == 2) {
						GUI.DrawTexture (new Rect (Screen.width * 0.085f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), cashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.485f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carHitedIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.555f, Screen.height * 0.485f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), TcashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.555f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), bikecrashIcon);
					} else if (mission == 3) {
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.3f, Screen.width * 0.26f, Screen.width * 0.26f * 65 / 309), cashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.075f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carHitedIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), TcashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), bikecrashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carOvIcon);
					} else if (mission == 4) {
						GUI.DrawTexture (new Rect (Screen.width * 0.085f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), cashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carHitedIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), stuntIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 62 / 290), bikecrashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carOvIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), TcashIcon);
					} else if (mission == 5) {
						GUI.DrawTexture (new Rect (Screen.width * 0.085f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), cashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carHitedIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.4f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), TcashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 62 / 290), bikecrashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carOvIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), stuntIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), boostIcon);
					} else if (mission == 6) {
						GUI.DrawTexture (new Rect (Screen.width * 0.085f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), cashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carHitedIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), distIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), bikecrashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carOvIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), stuntIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.085f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), boostIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), TcashIcon);


					}
				}
                    if (Application.loadedLevelName.Equals("heavybikeGame") || Application.loadedLevelName.Equals("heavybikeGameNew"))
                    {
                        if (addOneTime)
                        {
                            // Moves the score earned since the last transfer into cash. Example:
                            // score 500 and newscore 300 adds 200 to cash and sets newscore to
                            // 500. A later pause at score 650 then adds only 150. addOneTime
                            // limits this to one transfer per pause.
                            temp = endlessTallguyControl.score - endlessTallguyControl.newscore;
                            endlessTallguyControl.newscore = endlessTallguyControl.score;
                            endlessTallguyControl.cash += temp;
                            addOneTime = false;
                        }
                        // The running cash total is written and flushed on every pass of the pause
                        // screen, not only once.
                        PlayerPrefs.SetInt("cash", endlessTallguyControl.cash);
                        PlayerPrefs.Save();

                    }
                    else if (Application.loadedLevelName.Equals("endlessMode") ||Application.loadedLevelName.Equals("knockout"))
                    {
                        if (addOneTime)
                        {
                            temp = endlessmodeControl.score - endlessmodeControl.newScore;
                            endlessmodeControl.newScore = endlessmodeControl.score;
                            endlessmodeControl.cash += temp;
                            addOneTime = false;
                        }
                        PlayerPrefs.SetInt("cash", endlessmodeControl.cash);
                        PlayerPrefs.Save();

                    }
                    // Resume undoes the pause state: timeScale back to 1, the transfer guard
                    // re-armed for the next dialog, and gameMode "Idle" so the HUD is drawn again.
                    // The unmute and the ad call both happen only when sound is enabled.
                    if (GUI.Button(resumePos, string.Empty, resumeStyle))
                    {
                        gameMode = "Idle";
                        Time.timeScale = 1;
                        addOneTime = true;
                        ispaused = false;
                        pauseadd = true;
                        showPauseAd = false;
                        if (PlayerPrefs.GetInt("SoundOff") == 0)
                        {
                            AudioListener.volume = 1;
                            ConsoliAds.Instance.Show(1);
                        }
                    }
                    // Before leaving for the bike selection scene, this clears the static counters
                    // on hideit and boostercollision and sets bikeSelection.GameMode. These are
                    // statics, so without the reset their values would carry into the next scene.
                    if (GUI.Button(pausemenuPos, string.Empty, menuStyle))
                    {
                        hideit.carCount = 0;
                        boostercollision.boostCount = 0;
                        ispaused = false;
                        showPauseAd = false;
                        pauseadd = true;
                        bikeSelection.GameMode = true;
                        Application.LoadLevel("bikeSelectLevel 2");
                        // Time.timeScale persists across scene loads. Without this line the
                        // selection scene would open frozen at 0.
                        Time.timeScale = 1;
                        if (PlayerPrefs.GetInt("SoundOff") == 0)
                        {
                            AudioListener.volume = 1;
                        }
                        ConsoliAds.Instance.Show(1);
                        Debug.Log("Pause Ad Shown");
                    }
                    // Restarts by reloading the current scene index. The static counters are
                    // cleared first, and the flags here reset again in the new scene's Start.
                    if (GUI.Button(pausenewGamePos, string.Empty, newGameStyle))
                    {

                        hideit.carCount = 0;
                        boostercollision.boostCount = 0;
                        pauseadd = true;
                        ispaused = false;
                        showPauseAd = false;
                        Application.LoadLevel(Application.loadedLevel);
                        Time.timeScale = 1;
                        if (PlayerPrefs.GetInt("SoundOff") == 0)
                        {
                            AudioListener.volume = 1;
                        }
                        ConsoliAds.Instance.Show(3);
                    }
                GUI.EndGroup ();
                break;
		case "GameOver":
				// Like the pause screen, game over freezes time on every pass. It always mutes
				// when sound is enabled, without checking whether it was already muted.
				ispaused = true;
				Time.timeScale = 0.0f;
				if (PlayerPrefs.GetInt ("SoundOff") == 0) {
					AudioListener.volume = 0;
				}

				GUI.BeginGroup (grpRect);
				GUI.DrawTexture (pauseDialoguePos, overDialogue);
				GUI.DrawTexture (new Rect (0, Screen.height * 0.88f, Screen.width, Screen.width * 99 / 1280), BottomBar, ScaleMode.StretchToFill);
				// The distance scenes use the fixed eight-icon grid and the mission scenes use the
				// per-mission layouts, the same as the pause screen.
				if (Application.loadedLevelName.Equals ("endlessMode") || Application.loadedLevelName.Equals ("heavybikeGame")) {
					GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), cashIcon);
					GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), distIcon);
					GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), boostIcon);
					GUI.DrawTexture (new Rect (Screen.width * 0.070f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), stuntIcon);
					GUI.DrawTexture (new Rect (Screen.width * 0.550f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), TcashIcon);
					GUI.DrawTexture (new Rect (Screen.width * 0.550f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), bikecrashIcon);
					GUI.DrawTexture (new Rect (Screen.width * 0.550f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carOvIcon);
					GUI.DrawTexture (new Rect (Screen.width * 0.55f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carHitedIcon);
				}else if(Application.loadedLevelName.Equals("knockout")||Application.loadedLevelName.Equals("heavybikeGameNew")){
					if (mission == 1) {
						GUI.DrawTexture (new Rect (Screen.width * 0.085f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), cashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carHitedIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), TcashIcon);
					} else if (mission == 2) {
						GUI.DrawTexture (new Rect (Screen.width * 0.085f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), cashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.485f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carHitedIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.555f, Screen.height * 0.485f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), TcashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.555f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), bikecrashIcon);
					} else if (mission == 3) {
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.3f, Screen.width * 0.26f, Screen.width * 0.26f * 65 / 309), cashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.075f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carHitedIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), TcashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), bikecrashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carOvIcon);
					} else if (mission == 4) {
						GUI.DrawTexture (new Rect (Screen.width * 0.085f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), cashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carHitedIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), stuntIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 62 / 290), bikecrashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carOvIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), TcashIcon);
					} else if (mission == 5) {
						GUI.DrawTexture (new Rect (Screen.width * 0.085f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), cashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carHitedIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.4f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), TcashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 62 / 290), bikecrashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carOvIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), stuntIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), boostIcon);
					} else if (mission == 6) {
						GUI.DrawTexture (new Rect (Screen.width * 0.085f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), cashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carHitedIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), distIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), bikecrashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carOvIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), stuntIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.085f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), boostIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), TcashIcon);
						
						
					}
				}

					// Same one-shot score-to-cash transfer as on the pause screen. In the
					// heavy-bike scenes an ad call is also made here on every game-over pass.
					if (Application.loadedLevelName.Equals ("heavybikeGame") || Application.loadedLevelName.Equals ("heavybikeGameNew")) {
						if (addOneTime) {
							temp = endlessTallguyControl.score - endlessTallguyControl.newscore;
							endlessTallguyControl.newscore = endlessTallguyControl.score;
							endlessTallguyControl.cash += temp;
							addOneTime = false;
						}
						PlayerPrefs.SetInt ("cash", endlessTallguyControl.cash);
						PlayerPrefs.Save ();
					ConsoliAds.Instance.Show (1);
					}
				if (Application.loadedLevelName.Equals ("endlessMode") || Application.loadedLevelName.Equals ("knockout")) {
						if (addOneTime) {
							temp = endlessmodeControl.score - endlessmodeControl.newScore;
							endlessmodeControl.newScore = endlessmodeControl.score;
							endlessmodeControl.cash += temp;
							addOneTime = false;
						}
						PlayerPrefs.SetInt ("cash", endlessmodeControl.cash);
						PlayerPrefs.Save ();
					}
					
					string score1 = null;
					// The timer is read from the rider object of the current scene. Only the title
					// choice below uses it.
					if (Application.loadedLevelName.Equals ("heavybikeGame") || Application.loadedLevelName.Equals ("heavybikeGameNew")) {
						score1 = endlessTallguyControl.score.ToString ();
						timer2 = GameObject.Find ("Player").GetComponent<trackEndless> ().timer;
					}
					if (Application.loadedLevelName.Equals ("endlessMode") || Application.loadedLevelName.Equals ("knockout")) {
						score1 = endlessmodeControl.score.ToString ();
						timer2 = GameObject.Find ("Fatguy-on-harley_animated-FBX 1").GetComponent<trackEndless> ().timer;
					}

					labels.fontStyle = FontStyle.Bold;
					labels.fontSize = Convert.ToInt32 (Screen.width * 0.03f);
					// Chooses the heading. levels 0 always shows the crash title. levels 1 shows
					// the time-over title when the timer has reached 0 or below (for example
					// -0.2), and the crash title otherwise. Any other levels value shows no
					// heading.
					if (levels == 0) {
						GUI.DrawTexture (new Rect (Screen.width * 0.28f, Screen.height * 0.18f, Screen.width * 0.45f, Screen.width * 0.45f * 45 / 597), crashTex);
					}

					if (levels == 1) {
						if (timer2 <= 0) {

							GUI.DrawTexture (new Rect (Screen.width * 0.325f, Screen.height * 0.17f, Screen.width * 0.35f, Screen.width * 0.35f * 44 / 301), TimeOverTex);

						} else {
							GUI.DrawTexture (new Rect (Screen.width * 0.28f, Screen.height * 0.18f, Screen.width * 0.45f, Screen.width * 0.45f * 45 / 597), crashTex);
						}
					}

					
					
					// Opens an external store page in the system browser and leaves the game state
					// unchanged.
					if (GUI.Button (rateUsPos, string.Empty, rateUs)) {
					Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
					}
					// Leaves for bike selection with time restored and the statics cleared, the
					// same as the pause menu button but without an ad call.
					if (GUI.Button (menuPos, string.Empty, menuStyle)) {
						Time.timeScale = 1;
						hideit.carCount = 0;
						boostercollision.boostCount = 0;
						ispaused = false;
						bikeSelection.GameMode = true;
						Application.LoadLevel ("bikeSelectLevel 2");
						if (PlayerPrefs.GetInt ("SoundOff") == 0) {
							AudioListener.volume = 1;
						}
					}

					// Reloads the current scene. timeScale is not set here, and the new scene's
					// Start sets it back to 1.
					if (GUI.Button (newGamePos, string.Empty, retryStyle)) {
						hideit.carCount = 0;
						boostercollision.boostCount = 0;
						ispaused = false;
						Application.LoadLevel (Application.loadedLevel);
						if (PlayerPrefs.GetInt ("SoundOff") == 0) {
							AudioListener.volume = 1;
						}
				ConsoliAds.Instance.Show (0);
					}
					GUI.EndGroup ();
					break;
            case "LevelComplete":

                // Marks the run as cleared. The rewarded video is preferred when one is available
                // and the interstitial is used otherwise; this check runs on each pass of this
                // state.
                ispaused = true;

                isClear = true;
                if (ConsoliAds.Instance.IsRewardedVideoAvailable(4))
                {
                    ConsoliAds.Instance.ShowRewardedVideo(4);
                }
                else
                {
                    ConsoliAds.Instance.Show(3);
                }

                if (PlayerPrefs.GetInt("SoundOff") == 0)
                {
                    AudioListener.volume = 0;
                }


			// Deactivates the object assigned to bip in the inspector for as long as the
			// level-complete screen is shown.
			bip.SetActive(false);

			GUI.BeginGroup (grpRect);
			// Before Next is pressed, this draws the results dialog with its three buttons.
			// Afterwards it is replaced by the mission overlay below the group.
			if (nextClicked == false) {

				GUI.DrawTexture (pauseDialoguePos, levelclearDialog);

				GUI.DrawTexture (new Rect (0, Screen.height * 0.88f, Screen.width, Screen.width * 99 / 1280), BottomBar, ScaleMode.StretchToFill);

				labels.fontStyle = FontStyle.Bold;
					labels.fontStyle = FontStyle.Bold;
				// In the distance scenes the result icons appear only for the timed variant. A
				// cleared run with levels 0 shows just the dialog, the title and the buttons.
				if (Application.loadedLevelName.Equals ("endlessMode") || Application.loadedLevelName.Equals ("heavybikeGame")) {
					if (levels == 1) {
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), cashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), distIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), boostIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.070f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), stuntIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.550f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), TcashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.550f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), bikecrashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.550f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carOvIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.55f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carHitedIcon);
					}
				}

				if(Application.loadedLevelName.Equals("knockout")||Application.loadedLevelName.Equals("heavybikeGameNew"))
				{
					if (mission == 1) {
						GUI.DrawTexture (new Rect (Screen.width * 0.085f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), cashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carHitedIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), TcashIcon);
					} else if (mission == 2) {
						GUI.DrawTexture (new Rect (Screen.width * 0.085f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), cashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.485f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carHitedIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.555f, Screen.height * 0.485f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), TcashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.555f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), bikecrashIcon);
					} else if (mission == 3) {
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.3f, Screen.width * 0.26f, Screen.width * 0.26f * 65 / 309), cashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.075f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carHitedIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), TcashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), bikecrashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carOvIcon);
					} else if (mission == 4) {
						GUI.DrawTexture (new Rect (Screen.width * 0.085f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), cashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carHitedIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), stuntIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 62 / 290), bikecrashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carOvIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), TcashIcon);
					} else if (mission == 5) {
						GUI.DrawTexture (new Rect (Screen.width * 0.085f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), cashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carHitedIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.4f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), TcashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 62 / 290), bikecrashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carOvIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), stuntIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), boostIcon);
					} else if (mission == 6) {
						GUI.DrawTexture (new Rect (Screen.width * 0.085f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), cashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carHitedIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), distIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.445f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), bikecrashIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), carOvIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), stuntIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.085f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), boostIcon);
						GUI.DrawTexture (new Rect (Screen.width * 0.65f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.width * 0.22f * 65 / 309), TcashIcon);
						
						
					}
				}

					// The same one-shot cash transfer and save, followed by an ad call on each
					// pass in both scene pairs.
					if (Application.loadedLevelName.Equals ("heavybikeGame") || Application.loadedLevelName.Equals ("heavybikeGameNew")) {
						if (addOneTime) {
							temp = endlessTallguyControl.score - endlessTallguyControl.newscore;
							endlessTallguyControl.newscore = endlessTallguyControl.score;
							endlessTallguyControl.cash += temp;
							addOneTime = false;
						}
						PlayerPrefs.SetInt ("cash", endlessTallguyControl.cash);
						PlayerPrefs.Save ();
						ConsoliAds.Instance.Show (1);
					} else if (Application.loadedLevelName.Equals ("endlessMode") || Application.loadedLevelName.Equals ("knockout")) {
						if (addOneTime) {
							temp = endlessmodeControl.score - endlessmodeControl.newScore;
							endlessmodeControl.newScore = endlessmodeControl.score;
							endlessmodeControl.cash += temp;
							addOneTime = false;
						}
						PlayerPrefs.SetInt ("cash", endlessmodeControl.cash);
						PlayerPrefs.Save ();
					ConsoliAds.Instance.Show (1);
					}
				

				labels.fontSize = Convert.ToInt32 (Screen.width * 0.032f);
				// The congratulations title uses a 495:45 aspect, unlike the 597:45 crash title,
				// at the same position.
				GUI.DrawTexture (new Rect (Screen.width * 0.28f, Screen.height * 0.18f, Screen.width * 0.45f, Screen.width * 0.45f * 45 / 495), congratsText);

				// Back to bike selection with the same static resets as the other menu buttons.
				if (GUI.Button (levelclearMenu, string.Empty, menuStyle)) {
					ispaused = false;
					Time.timeScale = 1;
					hideit.carCount = 0;
					boostercollision.boostCount = 0;
					bikeSelection.GameMode = true;
					Application.LoadLevel ("bikeSelectLevel 2");
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume = 1;
					}
				}

				// Replays the same scene with time restored. The static counters are cleared
				// first.
				if (GUI.Button (levelclearRestart, string.Empty, replayStyle)) {
					ispaused = false;
					hideit.carCount = 0;
					boostercollision.boostCount = 0;
					Application.LoadLevel (Application.loadedLevel);
					Time.timeScale = 1;
					if (PlayerPrefs.GetInt ("SoundOff") == 0) {
						AudioListener.volume = 1;
					}
				ConsoliAds.Instance.Show (0);
				}


				// Next restores time, sets nextClicked so the overlay takes over from the next
				// pass, and picks what loads next from the saved progress and the selected bike.
				if (GUI.Button (levelclearnext, string.Empty, nextStyle)) {
					ispaused = false;
					Time.timeScale = 1;
					nextClicked = true;
					hideit.carCount = 0;
					bool missionUnlocked = false;

				// In a distance scene, clearing the timed variant with at least 5 checkpoints
				// starts the mission chain. It saves Mission 1 and levels 0, and sets level1 so
				// the overlay shows the first mission brief. Four checkpoints do not qualify.
				if(Application.loadedLevelName.Equals("endlessMode")||Application.loadedLevelName.Equals("heavybikeGame"))
				{
					if(levels==1 && trackEndless.checkPoints>=5)
					{
						PlayerPrefs.SetInt("Mission",1);
						PlayerPrefs.Save();
						PlayerPrefs.SetInt("levels",0);
						level1=true;
						missionUnlocked = true;
					}
				}

				// When the mission chain was not just started, each saved cleared key read as the
				// string "True" sets level1 to false, and the ad is shown.
				if (!missionUnlocked)
				{
					if(PlayerPrefs.GetString("LevelbClear")=="True")
					{
						level1=false;
						
					}
					if(PlayerPrefs.GetString("LevelcClear")=="True")
					{
						level1=false;
						
					}
					if(PlayerPrefs.GetString("LeveldClear")=="True")
					{
						level1=false;
						
					}
					if(PlayerPrefs.GetString("LeveleClear")=="True")
					{
						level1=false;
						
					}

					
					ConsoliAds.Instance.Show (0);
				}
				
			
				// Uses the mission value from Start. For 0 to 5 the next mission scene is loaded
				// in the background: bike numbers 1, 3, 5, 6, 7 and 8 go to knockout, and 2, 4, 9
				// and 10 go to heavybikeGameNew. Any other bike number starts no load, so async
				// stays null and no progress bar appears.
				if (mission < 6) {
					if (bikeSelection.bikeCount == 1 || bikeSelection.bikeCount == 3 || bikeSelection.bikeCount == 5 || bikeSelection.bikeCount == 6 || bikeSelection.bikeCount == 7 || bikeSelection.bikeCount == 8) {

						levelname = "knockout";
						async = Application.LoadLevelAsync (levelname);

						loadingbar = true;
					} else if (bikeSelection.bikeCount == 2 || bikeSelection.bikeCount == 4 || bikeSelection.bikeCount == 9 || bikeSelection.bikeCount == 10) {
						levelname = "heavybikeGameNew";
						async = Application.LoadLevelAsync (levelname);
						loadingbar = true;
					}

					

				
					}
					// Unmutes after Next when sound is enabled. The mute applied by the
					// level-complete branch would otherwise carry into the loading overlay.
					if(PlayerPrefs.GetInt("SoundOff")==0)
					{
						AudioListener.volume=1;
					}
				}
			}
			GUI.EndGroup();
			// The overlay covers the whole screen with the transparent texture and then shows the
			// brief for the mission being entered.
			if (nextClicked == true) {

                GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), transparent, ScaleMode.StretchToFill);
                // level1 is set only by the checkpoint unlock above, and it shows the first brief
                // (text1).
                if (level1 == true)
				{
					GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.1f, Screen.width * 0.3f, Screen.width * 0.3f*74/565),missionText);
					GUI.DrawTexture(new Rect(Screen.width * 0.15f, Screen.height * 0.2f, Screen.width * 0.5f, Screen.width * 0.5f*522/593),text1);
				}
				// Each block advances the saved mission by one and shows the next brief. Because
				// the mission field still holds the Start value, only one block matches. Example:
				// mission 2 with levels 0 saves Mission 3 and draws text3. The same write repeats
				// on every pass while the overlay is up.
				if(mission==1 && levels!=1)
				{
					PlayerPrefs.SetInt("Mission",2);
					PlayerPrefs.Save();
					GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.1f, Screen.width * 0.3f, Screen.width * 0.3f*74/565),missionText);
					GUI.DrawTexture(new Rect(Screen.width * 0.15f, Screen.height * 0.2f, Screen.width * 0.5f, Screen.width * 0.5f*522/593),text2);
				}
				if(mission==2&& levels!=1)
				{
					PlayerPrefs.SetInt("Mission",3);
					PlayerPrefs.Save();
					GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.1f, Screen.width * 0.3f, Screen.width * 0.3f*74/565),missionText);
					GUI.DrawTexture(new Rect(Screen.width * 0.15f, Screen.height * 0.2f, Screen.width * 0.5f, Screen.width * 0.5f*522/593),text3);
				}
				if(mission==3&& levels!=1)
				{
					PlayerPrefs.SetInt("Mission",4);
					PlayerPrefs.Save();
					GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.1f, Screen.width * 0.3f, Screen.width * 0.3f*74/565),missionText);
					GUI.DrawTexture(new Rect(Screen.width * 0.15f, Screen.height * 0.125f, Screen.width * 0.5f, Screen.width * 0.5f*522/593),text4);
				}
				if(mission==4&& levels!=1)
				{
					PlayerPrefs.SetInt("Mission",5);
					PlayerPrefs.Save();
					GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.1f, Screen.width * 0.3f, Screen.width * 0.3f*74/565),missionText);
					GUI.DrawTexture(new Rect(Screen.width * 0.15f, Screen.height * 0.185f, Screen.width * 0.4f, Screen.width * 0.4f*522/593),text5);
				}
				if(mission==5&& levels!=1)
				{
					PlayerPrefs.SetInt("Mission",6);
					PlayerPrefs.Save();
					GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.1f, Screen.width * 0.3f, Screen.width * 0.3f*74/565),missionText);
					GUI.DrawTexture(new Rect(Screen.width * 0.15f, Screen.height * 0.2f, Screen.width * 0.4f, Screen.width * 0.4f*522/593),text6);
				}
				// After mission 6 the chain ends. Mission becomes 7, levels goes back to 0, and
				// the matching distance scene loads directly. Since mission was not below 6, no
				// background load was started for this case.
				if(mission==6&& levels!=1)
				{
					PlayerPrefs.SetInt("Mission",7);
					PlayerPrefs.Save();
					PlayerPrefs.SetInt("levels",0);
					if (bikeSelection.bikeCount == 1 || bikeSelection.bikeCount == 3 || bikeSelection.bikeCount == 5 || bikeSelection.bikeCount == 6 || bikeSelection.bikeCount == 7 || bikeSelection.bikeCount == 8) {  
                        Application.LoadLevel("endlessMode");						
                    } 
					else if (bikeSelection.bikeCount == 2 || bikeSelection.bikeCount == 4 || bikeSelection.bikeCount == 9 || bikeSelection.bikeCount == 10) {  
                        Application.LoadLevel("heavybikeGame");
                    }					
				}
				// The bar is drawn only while the saved mission is at most 6 and a background load
				// exists. The filled width is 25% of the screen times async.progress. At 1280 px
				// wide and progress 0.5 that is 160 px of the 320 px frame.
				if (PlayerPrefs.GetInt("Mission") <= 6 ) { 
					if(async!=null){
				GUI.DrawTexture(new Rect(Screen.width - Screen.width*0.6f, Screen.height * 0.79f,Screen.width*0.25f,Screen.width*0.25f*122/507),loadingText);
				GUI.DrawTexture(new Rect(Screen.width - Screen.width*0.6f,Screen.height*0.89f,Screen.width*0.25f,Screen.width*0.25f*72/853),emptyProgressBar);
				GUI.DrawTexture(new Rect(Screen.width - Screen.width*0.595f,Screen.height*0.8904f, Screen.width*0.25f*async.progress, Screen.width*0.24f*51/828),fullProgressBar);
					}
				}
			}
                
                break;
            // An unknown state string falls back to the in-race HUD on the next pass.
            default:
                gameMode = "Idle";
                break;
        }
    }
	/// <summary>
	/// Swaps pauseaddbuttonRect between the larger and the smaller rectangle on each call, so
	/// repeated calls make it pulse around the same centre.
	/// </summary>
	void reset1()
	{
		if (resize) {
			pauseaddbuttonRect = biggerRect;
			resize = false;
		} else {
			pauseaddbuttonRect = smallerRect;
			resize = true;
		}
	}
    void Update()
    {
		if (loadingbar) {
			LoadALevel(levelname);
		
	}
		// Runs on unscaled real time because the game is frozen while paused. Once more than 0.5 s
		// has accumulated, reset1 is called and the sum restarts from 0. With steady 0.1 s frames
		// that is every sixth frame.
		if(ispaused == true){
			deltaTime = Time.realtimeSinceStartup - _lastframetime;
			_lastframetime = Time.realtimeSinceStartup;
			adder += deltaTime;
			if (adder > 0.5f) {
				this.Invoke ("reset1", 0);
				adder = 0;
			}
		}
        // With sound turned off, the local AudioSource is paused every frame so nothing restarts
        // it. The sound-on branch does nothing.
        if (PlayerPrefs.GetInt("SoundOff") == 0)
        {
        }
        else
        {
            GetComponent<AudioSource>().Pause();
        }
        // Escape works only during a live, started run in the Harley scenes. It flips between Idle
        // and Pause, with the same time and volume changes as the on-screen buttons but without
        // the ad calls. On the game-over and level-complete screens neither branch matches, so
        // Escape is ignored.
        if (Application.loadedLevelName.Equals("endlessMode")||Application.loadedLevelName.Equals("knockout"))
        {
            if (endlessmodeControl.isdead == false)
            {


                if (Input.GetKeyDown(KeyCode.Escape)
                    && endlessmodeControl.startGame == true)
                {

                    if (gameMode == "Idle")
                    {
                        Time.timeScale = 0.0f;
                        gameMode = "Pause";
                        if (levelCompleteAdd == true)
                        {
                            levelCompleteAdd = false;
                        }
                        if (PlayerPrefs.GetInt("SoundOff") == 0)
                        {
                            AudioListener.volume = 0;
                        }
                    }
                    else
                        if (gameMode.Equals("Pause"))
                        {
                            showPauseAd = false;
                            ispaused = false;
                            addOneTime = true;
                            gameMode = "Idle";
                            Time.timeScale = 1;
                            if (PlayerPrefs.GetInt("SoundOff") == 0)
                            {
                                AudioListener.volume = 1;
                            }
                            pauseadd = true;
                        }
                }
            }
        }


		// The same Escape toggle for the heavy-bike scenes, driven by endlessTallguyControl's dead
		// and started flags.
		if (Application.loadedLevelName.Equals("heavybikeGame") ||Application.loadedLevelName.Equals("heavybikeGameNew"))
        {
            if (endlessTallguyControl.isdead == false)
            {

                if (Input.GetKeyDown(KeyCode.Escape)
                    && endlessTallguyControl.startGame == true)
                {

                    if (gameMode == "Idle")
                    {
                        Time.timeScale = 0.0f;
                        gameMode = "Pause";
                        if (levelCompleteAdd == true)
                        {
                            levelCompleteAdd = false;
                        }

                        if (PlayerPrefs.GetInt("SoundOff") == 0)
                        {
                            AudioListener.volume = 0;

                        }

                    }
                    else
                        if (gameMode.Equals("Pause"))
                        {
                            showPauseAd = false;
                            ispaused = false;
                            gameMode = "Idle";
                            addOneTime = true;
                            Time.timeScale = 1;
                            if (PlayerPrefs.GetInt("SoundOff") == 0)
                            {
                                AudioListener.volume = 1;
                            }
                            pauseadd = true;
                        }
                }
            }
        }
		
    }

    /// <summary>
    /// Integer division of the smaller screen side. At 1000x600 with a ratio of 24 this gives 600 /
    /// 24 = 25, with the remainder dropped.
    /// </summary>
    int GetFontSize(int Ratio)
    {
        return (Mathf.Min(Screen.width, Screen.height) / Ratio);
    }
	

    /// <summary>
    /// Switches OnGUI to the game-over screen and freezes time. Unlike the other mute paths, it
    /// sets the volume to 0 without checking the sound setting.
    /// </summary>
    void gameoverstatus()
    {
		AudioListener.volume = 0;
        gameMode = "GameOver";
        Time.timeScale = 0.0f;

    }
			
	/// <summary>
	/// Coroutine body: starts an asynchronous load of the named scene, stores the operation in
	/// async so the progress bar can read it, and yields on it until loading completes.
	/// </summary>
	IEnumerator LoadALevel (string levelname)
	{
	
			async = Application.LoadLevelAsync(levelname);
			
			// Wait until the level finish loading
		yield return async;
	}


}
