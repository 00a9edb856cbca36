/*
 * Runs the player's bike in a lane race. FixedUpdate reads the keyboard axis in the editor, or
 * touches elsewhere, into vertMovement and one-shot action flags. It then applies forward, braking
 * and reverse impulses to the rider's Rigidbody and picks the animation for the current state.
 * Update consumes the punch, kick, stunt and boost flags and uses Invoke to schedule punchOn,
 * attackOn or stuntOn, which undo each action when its clip ends. Collisions with opponents count
 * hits: the first two cause a wobble and the third a crash that crashOn clears. Static fields
 * outlive a scene load, so Start resets them along with the instance state.
 */
using UnityEngine;
using System.Collections;
using System;

public class PlayerControl : MonoBehaviour
{
	/// <summary>
	/// Spawned at smokePosition on every physics step while isReversing is true.
	/// </summary>
	public GameObject smoke;
	public Transform smokePosition;
    /// <summary>
    /// Loaded from the "cash" PlayerPrefs key in Start; GetInt gives 0 when the key has never been
    /// saved.
    /// </summary>
    public static int cash = 0;
    /// <summary>
    /// Gap on z from the rider to the object named "lapComplete"; reaching zero or less ends the
    /// lap in FixedUpdate.
    /// </summary>
    public static float distance = 0;
    /// <summary>
    /// Hits taken since the last crashOn; the third one starts a crash.
    /// </summary>
    private int attackCount;
    /// <summary>
    /// Makes the lap-end block run once, whether FixedUpdate's distance check or OnTriggerEnter
    /// reaches it first.
    /// </summary>
    public bool lapcompleted;
    /// <summary>
    /// Set back to true when a punch or kick ends; levelclear clears it.
    /// </summary>
    public static bool scoreOnce = true;
    public static bool soundOnce = true;
    public static string attackedOpponent="";
	/// <summary>
	/// This collider is enabled, with a Rigidbody added, only for the length of the punch clip;
	/// raycastkick does the same for the kick clip.
	/// </summary>
	public Transform raycastpunch;
	public Transform raycastkick;
    /// <summary>
    /// Set only when the lap ends in a clearing position; it stops distance updates, touch input,
    /// drive force and the racing animation.
    /// </summary>
    public bool lapCompletebool;
    /// <summary>
    /// Latch that lets one stunt start per press; it is cleared when the stunt button is touched
    /// and restored by stuntOn or setter.
    /// </summary>
    public bool leftstuntOnce;
	public Texture2D wrongwayTexture;
	/// <summary>
	/// While true, Update pushes the rider forward and shows the shift particles, and FixedUpdate
	/// skips its braking above 125. Lap end and crash clear it.
	/// </summary>
	public bool boostbool;
	/// <summary>
	/// While true, holding boost keeps widening the camera distance; it is cleared once the
	/// distance passes 9.5.
	/// </summary>
	private bool cameraScripton;
	/// <summary>
	/// Set when the rider's yaw points backward; wrongwayOn and OnGUI react to it.
	/// </summary>
	private bool wrongway;
	/// <summary>
	/// Pending-action flags (the ...bool fields) are set by touches and consumed in Update; the
	/// ...Once latches stop a held finger from setting them again before setter or the clip-end
	/// callback reopens them.
	/// </summary>
	private bool leftAttackbool;
	private  bool leftAttackOnce;
	private bool leftPunchOnce;
	private bool leftPunchbool;
	private bool stuntbool;
	public int count;
	public AudioClip brakeSound;
	public AudioClip surviveSound;
	public GameObject raceSound;
	public AudioClip lapClearSound;
	public AudioClip deathSound;
	/// <summary>
	/// Filled by soundOn from this object's AudioSource when sound is on.
	/// </summary>
	public static AudioSource audioSource;
	public AudioClip punchSound;
	public AudioClip kickSound;
	public GameObject shiftParticle;
	public GameObject shiftParticle2;
	public static bool rivalOnLeft=false;
	public static bool rivalOnRight=false; 

	// Set animations
	public AnimationClip idle;
	public AnimationClip race;
	public AnimationClip reverse;
	public AnimationClip brake;
	public AnimationClip oneWheeling;
	public AnimationClip death;
	public AnimationClip survive;
	public AnimationClip punch;
	public Transform player;
    public AnimationClip attack;
    public AnimationClip unstable;
	public AnimationClip stunt1;
	public AnimationClip boostAnimation;
	/// <summary>
	/// True from the third hit until crashOn; while set, FixedUpdate zeroes the rider's velocity on
	/// every step.
	/// </summary>
	public bool crash;
	/// <summary>
	/// Lets a finger lift zero the velocity once while the camera is in reverse mode; any brake
	/// input sets it again.
	/// </summary>
	private bool reverseforce;

	/// <summary>
	/// Forward direction; reverse and lap-end impulses push along -dir.
	/// </summary>
	public static Vector3 dir = Vector3.forward;

	public GUIStyle punchstyle;
	public GUIStyle skipstyle;
	public GUIStyle booststyle;
	public GUIStyle stuntstyle;
	public GUIStyle kickstyle;
	/// <summary>
	/// Copy of the rider's z, refreshed on every physics step.
	/// </summary>
	public static float playerPosition;


	public static int high = 0;
	public static int score = 0;
	public static bool startGame = false;
	public bool oneWheel = false;
	public bool isAttacking = false;
	bool isStunting = false;
	public static bool isReversing = false;
	public static bool isdead = false;
	/// <summary>
	/// Lets the lap-end brake sound play only once.
	/// </summary>
	private bool playOnce = true;
	/// <summary>
	/// Touch and button areas in GUI coordinates, with y measured from the top. Touch positions are
	/// flipped to match before they are tested.
	/// </summary>
	Rect BrakeRect;
	Rect raceRect;
	Rect leftPunchRect;
	Rect skipRect;
	Rect leftAttackRect;
	Rect rightAttackRect;
	Rect onewheelingRect;
	Rect stuntRect;
	Rect boostRect;
	Rect boostBtnRect;
	Vector2 fp;
	Vector2 lp;
	Rect stuntBtnRect;
	private bool audioplayOnce;
	/// <summary>
	/// Set by flyoverOn; FixedUpdate clears it and the rider's drag once y falls to 14.2 or below.
	/// </summary>
	bool flyover = false;
	bool flyoverStart=false;
	/// <summary>
	/// Negative means brake or reverse, zero or more means forward. Its value persists between
	/// steps until an input changes it.
	/// </summary>
	private float vertMovement = 0F;
	private float steer = 0F;
	Vector3 vel;
	public bool tunnel;
	public bool flyoverStarted;
    /// <summary>
    /// Resets every flag, because static fields keep their values from the previous run of the
    /// scene.
    /// </summary>
    void Start()
    {
        lapcompleted = false;
        flyoverStart = false;
        attackCount = 0;
        scoreOnce = true;
        soundOnce = true;
        lapCompletebool = false;
        flyover = false;
        boostbool = false;
        cameraScripton = true;
        // A value of -1 is SleepTimeout.NeverSleep, which keeps the screen on during play.
        Screen.sleepTimeout = -1;
        wrongway = false;
        leftAttackbool = false;
        leftPunchbool = false;
        leftAttackOnce = true;
        leftPunchOnce = true;
        stuntbool = false;
        leftstuntOnce = true;
        unstability = false;
        count = 0;
        audioplayOnce = true;
        reverseforce = true;
        rivalOnLeft = false;
        rivalOnRight = false;
        crash = false;

        // Sizes are fractions of the screen, and button heights use the width so the buttons stay
        // square. On a 1920x1080 screen, leftPunchRect starts at (1497.6, 820.8) and is 230.4 on
        // each side.
        BrakeRect = new Rect(Screen.width * 0.34F, 10, Screen.width * 0.35F, Screen.height);
        raceRect = new Rect(Screen.width * 0.5F, 0, Screen.width * 0.35F, Screen.height);
        stuntRect = new Rect(Screen.width * 0.12F, Screen.height * 0.76F, Screen.width * 0.12F, Screen.width * 0.12F);
        stuntBtnRect = new Rect(Screen.width * 0.12F, Screen.height * 0.78F, Screen.width * 0.12F, Screen.width * 0.11F);
        boostRect = new Rect(Screen.width * 0.022F, Screen.height * 0.56F, Screen.width * 0.12F, Screen.width * 0.1F);
        boostBtnRect = new Rect(Screen.width * 0.022F, Screen.height * 0.56F, Screen.width * 0.12F, Screen.width * 0.12F);
        leftPunchRect = new Rect(Screen.width * 0.78F, Screen.height * 0.76F, Screen.width * 0.12F, Screen.width * 0.12F);
        // Keeps a 365:59 width-to-height ratio; at a width of 1920 the button is 576 by about
        // 93.1.
        skipRect = new Rect(Screen.width * 0.65F, Screen.height * 0.78F, Screen.width * 0.3F, Screen.width * 0.3F * 59 / 365);
        leftAttackRect = new Rect(Screen.width * 0.87F, Screen.height * 0.56F, Screen.width * 0.12F, Screen.width * 0.12F);
        onewheelingRect = new Rect(Screen.width * 0.15F, Screen.height * 0.74F, Screen.width * 0.1F, Screen.width * 0.1F);
        rightAttackRect = new Rect(Screen.width * 0.87F, Screen.height * 0.03F, Screen.width * 0.1F, Screen.width * 0.1F);
        playOnce = true;
        dir = Vector3.forward;
        startGame = false;
        oneWheel = false;
        isAttacking = false;
        isStunting = false;
        isReversing = false;
        isdead = false;
        score = 0;
        cash = 0;
        // The saved values are read back; GetInt returns 0 for keys never written.
        high = PlayerPrefs.GetInt("high");
        cash = PlayerPrefs.GetInt("cash");
        score = PlayerPrefs.GetInt("cash");
        // Gives each clip its own animation layer before the idle clip is started with StopAll.
        player.GetComponent<Animation>()[idle.name].layer = 0;
        player.GetComponent<Animation>()[race.name].layer = 1;
        player.GetComponent<Animation>()[reverse.name].layer = 2;
        player.GetComponent<Animation>()[brake.name].layer = 3;
        player.GetComponent<Animation>()[oneWheeling.name].layer = 4;
        player.GetComponent<Animation>()[death.name].layer = 5;
        player.GetComponent<Animation>()[punch.name].layer = 7;
        player.GetComponent<Animation>()[attack.name].layer = 8;
        player.GetComponent<Animation>()[stunt1.name].layer = 17;
        player.GetComponent<Animation>()[reverse.name].layer = 10;
        player.GetComponent<Animation>()[unstable.name].layer = 20;
        player.GetComponent<Animation>().Play(idle.name, PlayMode.StopAll);
        // Sound starts 1.5 seconds after load, in soundOn.
        Invoke("soundOn", 1.5F);
        // The saved strings are used as Resources paths, and the loaded textures become the main
        // textures of the rider's two child renderers.
        string bikerMesh = PlayerPrefs.GetString("bikerMesh");
        string bikeMesh = PlayerPrefs.GetString("bikeMesh");
        transform.Find("biker_fat-01").transform.GetComponent<Renderer>().material.mainTexture = Resources.Load(bikerMesh) as Texture;
        transform.Find("bike_body").transform.GetComponent<Renderer>().material.mainTexture = Resources.Load(bikeMesh) as Texture;
    }
    /// <summary>
    /// A stored "SoundOff" value of 0 means sound is on; any other value pauses this object's
    /// AudioSource.
    /// </summary>
    void soundOn()
	{
		if(PlayerPrefs.GetInt("SoundOff")==0){
			audioSource=(AudioSource) GetComponent(typeof(AudioSource));
			GetComponent<AudioSource> ().playOnAwake = true;
			AudioListener.volume = 1.0F;
			GetComponent<AudioSource> ().Play ();
		}
		else{
			GetComponent<AudioSource> ().Pause ();
		}
	}
	/// <summary>
	/// Hides and shows both renderers three times, with 0.05 s between switches. That takes five
	/// waits, about 0.25 s in all, and the rider ends visible.
	/// </summary>
	IEnumerator flashPlayer()
	{
		player.Find("biker_fat-01").GetComponent<Renderer>().enabled=false;
		player.Find("bike_body").GetComponent<Renderer>().enabled=false;
		yield return new WaitForSeconds(0.05f);
		player.Find("biker_fat-01").GetComponent<Renderer>().enabled=true;
		player.Find("bike_body").GetComponent<Renderer>().enabled=true;
		yield return new WaitForSeconds(0.05f);
		player.Find("biker_fat-01").GetComponent<Renderer>().enabled=false;
		player.Find("bike_body").GetComponent<Renderer>().enabled=false;
		yield return new WaitForSeconds(0.05f);
		player.Find("biker_fat-01").GetComponent<Renderer>().enabled=true;
		player.Find("bike_body").GetComponent<Renderer>().enabled=true;
		yield return new WaitForSeconds(0.05f);
		player.Find("biker_fat-01").GetComponent<Renderer>().enabled=false;
		player.Find("bike_body").GetComponent<Renderer>().enabled=false;
		yield return new WaitForSeconds(0.05f);
		player.Find("biker_fat-01").GetComponent<Renderer>().enabled=true;
		player.Find("bike_body").GetComponent<Renderer>().enabled=true;
	}
	/// <summary>
	/// Runs 1.5 s after the wrong-way flag rises. If the flag is still set, it turns the rider back
	/// to about 179.2 degrees of yaw, moves the roll a Time.deltaTime*5 fraction toward zero, and
	/// blinks the rider.
	/// </summary>
	void wrongwayOn(){
        if (wrongway)
        {
            player.localEulerAngles = new Vector3(359.4005f, 179.2074f, Mathf.LerpAngle(transform.localEulerAngles.z, 0.006270825f, Time.deltaTime * 5));
            StartCoroutine("flashPlayer");
        }
	}
    /// <summary>
    /// Steps run in order: lap end, flyover fixes, wrong-way check, racing animation, crash freeze,
    /// speed control, reverse, input. The sign of vertMovement then sets isReversing, which the
    /// next step uses.
    /// </summary>
    void FixedUpdate()
    {
        if (startGame && !lapCompletebool)
        {
            // Stays positive while the lap marker is still ahead on z.
            distance = GameObject.Find("lapComplete").transform.position.z - transform.position.z;
        }
        if (startGame && distance <= 0 && !lapcompleted)
        {
            lapcompleted = true;
            // A Common.position below styleGui.totalOpp clears the level and anything else is game
            // over. With totalOpp 3, positions 0 to 2 clear and 3 or more lose.
            int opponents = GameObject.Find("graphics").GetComponent<styleGui>().totalOpp;
            shiftParticle.SetActive(false);
            shiftParticle2.SetActive(false);
            boostbool = false;
            oneWheel = false;
            if (transform.GetComponent<Common>().position < opponents)
            {
                // In FixedUpdate, Time.deltaTime is the fixed step, so at 0.02 s this is a
                // backward impulse of 60.
                player.GetComponent<Rigidbody>().AddForce(-dir * 3000 * Time.deltaTime, ForceMode.Impulse);
                lapCompletebool = true;
                if (playOnce)
                {
                    GetComponent<AudioSource>().PlayOneShot(brakeSound);
                    playOnce = false;
                }
                MotorCamera.reverse = true;
                // Three x bands set the sign of the x scale. Left of 4.642, a scale of -1.5 or
                // less becomes positive. From 4.642 to 7.107903, a scale of 1.5 or more becomes
                // negative. Beyond 7.107903 the scale is left alone.
                if (player.transform.position.x < 4.642F && player.transform.position.x >= -0.81528F)
                {
                    if (transform.localScale.x <= -1.5F)
                    {
                        Vector3 theScale = transform.localScale;
                        theScale.x *= -1;
                        transform.localScale = theScale;
                    }
                }
                if (player.transform.position.x <= 7.107903F && player.transform.position.x >= 4.642F)
                {
                    if (transform.localScale.x >= 1.5F)
                    {
                        Vector3 theScale = transform.localScale;
                        theScale.x *= -1;
                        transform.localScale = theScale;
                    }

                }
                if (player.transform.position.x < -0.81528F)
                {
                    if (transform.localScale.x <= -1.5F)
                    {
                        Vector3 theScale = transform.localScale;
                        theScale.x *= -1;
                        transform.localScale = theScale;
                    }
                }
                // levelclear runs once the stunt clip has played through.
                player.GetComponent<Animation>().Play(stunt1.name, PlayMode.StopAll);
                Invoke("levelclear", stunt1.length);
            }
            else if (transform.GetComponent<Common>().position >= opponents)
            {
                styleGui.gameMode = "GameOver";
            }
        }
        if (startGame && !crash && !isdead)
        {
            // Drag is reset to 0 once the rider drops back to 14.2 or below after a flyover.
            if (flyover)
            {
                if (player.position.y <= 14.2f)
                {
                    player.GetComponent<Rigidbody>().drag = 0;
                    flyover = false;
                }
            }
            if (flyoverStarted)
            {
                // A pitch between 35 and 150 degrees above a height of 17 snaps back to about
                // 359.93, keeping yaw and roll.
                if (player.localEulerAngles.x >= 35f && player.localEulerAngles.x <= 150f)
                {
                    if (player.position.y > 17f)
                    {
                        player.localEulerAngles = new Vector3(359.9307f, player.localEulerAngles.y, player.localEulerAngles.z);
                    }
                }
            } 
        }
        // A yaw of 310 or more, or 45 or less, counts as wrong way; the racing yaw of 177.3 does
        // not. Any other yaw clears the flag.
        if (player.localRotation.eulerAngles.y >= 310 || player.localRotation.eulerAngles.y <= 45)
        {
            if (!wrongway)
            {
                wrongway = true;
                // Scheduled only when the flag rises, because the flag stays true while the yaw
                // stays in the wrong-way range.
                Invoke("wrongwayOn", 1.5f);
            }
        }
        else if (player.localRotation.eulerAngles.y < 315 || player.localRotation.eulerAngles.y > 50)
        {
            wrongway = false;
        }
        playerPosition = player.position.z;
        // With no other action running, each step forces the race clip, the racing yaw of 177.3
        // and the raceSound object, and pauses this object's own AudioSource.
        if (startGame && !unstability && !lapCompletebool && !crash && !isdead && !oneWheel && !isAttacking && !isStunting && !isReversing && !isdead)
        {
            player.GetComponent<Animation>().Play(race.name, PlayMode.StopAll);
            MotorCamera.reverse = false;
            player.localEulerAngles = new Vector3(player.localEulerAngles.x, 177.3f, player.localEulerAngles.z);
            GetComponent<AudioSource>().Pause();
            raceSound.SetActive(true);
        }
        // Zeroing both velocities every step holds the rider still through the survive clip.
        if (crash)
        {
            shiftParticle.SetActive(false);
            shiftParticle2.SetActive(false);
            player.GetComponent<Rigidbody>().velocity = Vector3.zero;
            player.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        }
        // The boost clip shows during oneWheel unless a crash, attack or stunt takes over.
        if (oneWheel && !crash && !isdead && !isAttacking && !isStunting)
        {
            player.GetComponent<Animation>().Play(boostAnimation.name, PlayMode.StopAll);
        }
        // Speed is velocity magnitude times 1.5. At 120 or less (magnitude 80) the rider is pushed
        // forward, unless a punch or kick is pending. Above 125 (magnitude about 83.3), and not
        // boosting, it is pushed back. Between 120 and 125 nothing is applied; a magnitude of 82
        // gives 123 and no force.
        if (startGame && !isdead && !isReversing && !crash && !lapCompletebool && !unstability)
        { 
            isReversing = false;
            if (transform.GetComponent<Rigidbody>().velocity.magnitude * 1.5f <= 120f)
            {
                if (!leftPunchbool && !leftAttackbool)
                {
                    // At a 0.02 s step this is a forward impulse of 14; the braking impulse below
                    // is 24.
                    player.GetComponent<Rigidbody>().AddForce(Vector3.forward * 700 * Time.deltaTime, ForceMode.Impulse);
                }
            }
            else if (transform.GetComponent<Rigidbody>().velocity.magnitude * 1.5f > 125f && !boostbool)
            {
                player.GetComponent<Rigidbody>().AddForce(Vector3.back * 1200 * Time.deltaTime, ForceMode.Impulse);
            }

        }
        // While reversing, smoke is spawned every step. The camera closes in by 0.015 per step
        // toward a distance of about 6.5 until reverse camera mode begins.
        if (isReversing)
        {
            Instantiate(smoke, smokePosition.position, Quaternion.identity);
            if (!MotorCamera.reverse && GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance >= 6.5f)
            {
                GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance -= 0.015f;
            }    
           
            // A backward z speed of 1 or more switches to the reverse clip and reverse camera.
            // After that, the impulse only applies while speed times 1.5 is under 20 (magnitude
            // about 13.3), which caps reverse speed. Before the switch it always applies and acts
            // as a brake.
            if (player.GetComponent<Rigidbody>().velocity.z <= -1)
            {
                player.GetComponent<Animation>().Play(reverse.name, PlayMode.StopAll);
                MotorCamera.reverse = true;
            }
            if (MotorCamera.reverse)
            {
                if (player.GetComponent<Rigidbody>().velocity.magnitude * 1.5f < 20f)
                {
                    player.GetComponent<Rigidbody>().AddForce(-dir * 1800 * Time.deltaTime, ForceMode.Impulse);
                }
            }
            else
                player.GetComponent<Rigidbody>().AddForce(-dir * 1800 * Time.deltaTime, ForceMode.Impulse);
        }
        // In the editor only the Vertical axis drives vertMovement, and the touch buttons are not
        // read.
        if (Application.isEditor)
        {
            vertMovement =
            Input.GetAxisRaw("Vertical");
        }
        else
        {
            if (handleArrow.start)
            {
                startGame = true;
            }
            // Every touch is tested against every button area, so several buttons can act on the
            // same step.
            if (startGame && !lapCompletebool && !isdead && !crash)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    // Touch y counts up from the bottom and Rect y counts down from the top, so y
                    // is flipped before Contains.
                    Vector2 pos = new Vector2(touch.position.x, Screen.height - touch.position.y);
                    if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                    {
                        // Holding the brake area sets vertMovement to -0.75, which turns on
                        // isReversing at the end of the step. The brake sound plays once per
                        // press, because audioplayOnce comes back only when vertMovement is zero
                        // or more.
                        if (BrakeRect.Contains(pos) && !crash && !isdead)
                        {
                            vertMovement = -0.75f;
                            reverseforce = true;
                            if (!isdead || !crash)
                            {
                                if (audioplayOnce)
                                {
                                    GetComponent<AudioSource>().PlayOneShot(brakeSound);
                                    audioplayOnce = false;
                                }
                            }
                        }
                        // While pressed, the drawn button grows from 0.12 to 0.14 of the screen
                        // width. The latch lets one punch start per press, and setter reopens it
                        // after the punch clip's length.
                        if (leftPunchRect.Contains(pos))
                        {
                            leftPunchRect = new Rect(Screen.width * 0.77F, Screen.height * 0.75F, Screen.width * 0.14F, Screen.width * 0.14F);
                            if (leftPunchOnce)
                            {
                                leftPunchbool = true;
                                leftPunchOnce = false;
                                Invoke("setter", punch.length);
                            }

                        }
                        else
                        {
                            leftPunchRect = new Rect(Screen.width * 0.78F, Screen.height * 0.76F, Screen.width * 0.12F, Screen.width * 0.12F);
                        }
                        // The stunt is blocked while flyoverStart is set. The hit test uses
                        // stuntBtnRect while OnGUI draws stuntRect, which is only resized here for
                        // pressed feedback.
                        if (stuntBtnRect.Contains(pos) && !flyoverStart)
                        {
                            stuntRect = new Rect(Screen.width * 0.11F, Screen.height * 0.75F, Screen.width * 0.14F, Screen.width * 0.14F);
                            if (leftstuntOnce)
                            {
                                stuntbool = true;
                                leftstuntOnce = false;
                            }

                        }
                        else
                        {
                            stuntRect = new Rect(Screen.width * 0.12F, Screen.height * 0.76F, Screen.width * 0.12F, Screen.width * 0.12F);
                        }
                        // The kick follows the punch pattern, with setter invoked after the attack
                        // clip's length.
                        if (leftAttackRect.Contains(pos))
                        {

                            leftAttackRect = new Rect(Screen.width * 0.86F, Screen.height * 0.55F, Screen.width * 0.14F, Screen.width * 0.14F);
                            if (leftAttackOnce)
                            {
                                leftAttackbool = true;
                                leftAttackOnce = false;
                                Invoke("setter", attack.length);
                            }
                        }
                        else
                        {
                            leftAttackRect = new Rect(Screen.width * 0.87F, Screen.height * 0.56F, Screen.width * 0.12F, Screen.width * 0.12F);
                        }
                        // Holding boost only acts when boostbool is already set. It then widens
                        // the camera by 0.015 per step until the distance passes 9.5, then hands
                        // control back through afterboost.
                        if (boostRect.Contains(pos) && !crash && !isdead)
                        {
                            if (boostbool)
                            {
                                boostBtnRect = new Rect(Screen.width * 0.012F, Screen.height * 0.55F, Screen.width * 0.14F, Screen.width * 0.14F);
                                if (cameraScripton)
                                {
                                    if (GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance <= 9.5F)
                                    {
                                        GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance += 0.015F;
                                    }
                                    if (GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance > 9.5F)
                                    {
                                        MotorCamera.afterboost = true; 
                                        cameraScripton = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Any active touch outside boostRect, including a second finger held
                            // elsewhere, turns off oneWheel and the shift particles on this step.
                            boostBtnRect = new Rect(Screen.width * 0.022F, Screen.height * 0.56F, Screen.width * 0.12F, Screen.width * 0.12F);
                            oneWheel = false;
                            shiftParticle.SetActive(false);
                            shiftParticle2.SetActive(false);
                            cameraScripton = true;
                            MotorCamera.afterboost = true;
                        }
                    }
                    else
                    {
                        // A lifted finger returns the controls to forward: the velocity is zeroed
                        // once if the camera is reversing, vertMovement becomes 0.5, and the
                        // button sizes and pending action flags are reset.
                        if (MotorCamera.reverse && reverseforce)
                        {
                            player.GetComponent<Rigidbody>().velocity = Vector3.zero;
                            reverseforce = false;
                        }
                        isReversing = false;
                        vertMovement = 0.5f;
                        reverseforce = true;
                        oneWheel = false;
                        cameraScripton = true;
                        MotorCamera.afterboost = true;
                        shiftParticle.SetActive(false);
                        shiftParticle2.SetActive(false);
                        leftPunchRect = new Rect(Screen.width * 0.78F, Screen.height * 0.76F, Screen.width * 0.12F, Screen.width * 0.12F);
                        leftAttackRect = new Rect(Screen.width * 0.87F, Screen.height * 0.56F, Screen.width * 0.12F, Screen.width * 0.12F);
                        stuntRect = new Rect(Screen.width * 0.12F, Screen.height * 0.76F, Screen.width * 0.12F, Screen.width * 0.12F);
                        boostBtnRect = new Rect(Screen.width * 0.022F, Screen.height * 0.56F, Screen.width * 0.12F, Screen.width * 0.12F);
                        stuntbool = false;
                        leftPunchbool = false;
                        leftAttackbool = false;
                    }
                    // Releasing the boost area hands the camera back to MotorCamera and lets a
                    // later hold widen it again.
                    if (boostRect.Contains(pos) && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled))
                    {
                        cameraScripton = true;
                        MotorCamera.afterboost = true;

                    }
                    // Releasing the brake area widens the camera by 0.015, but only while its
                    // distance is 8 or less.
                    if (BrakeRect.Contains(pos) && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled))
                    {
                        
                        if (GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance <= 8F)
                        {
                            GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance += 0.015F;
                        }
                       
                    }
                }
            }
        }
        // The last value written to vertMovement decides reversing, so a held brake keeps
        // reversing until a touch ends and writes 0.5.
        if (vertMovement < 0&&startGame&&!isdead&&!crash)
        {
            isReversing = true;
            reverseforce = true;
        }
        if (vertMovement >= 0&&startGame&&!isdead&&!crash)
        {
            isReversing = false;
            audioplayOnce = true;
        }
    }
    /// <summary>
    /// Reopens all three action latches. Punch and kick both invoke it after their clip lengths.
    /// </summary>
    void setter()
    {
        leftAttackOnce=true;
        leftPunchOnce = true;
        leftstuntOnce = true;
    }
    /// <summary>
    /// Turns MotorCamera back on and sets its distance to the z gap between the rider and the
    /// camera.
    /// </summary>
    void camScript()
    {
        GameObject.Find("Main Camera").GetComponent<MotorCamera>().enabled = true;
        MotorCamera.afterboost = true;
        GameObject.Find("Main Camera").GetComponent<MotorCamera>().distance = player.position.z - GameObject.Find("Main Camera").transform.position.z;

    }
    /// <summary>
    /// Runs the actions that FixedUpdate flagged, once per frame, and only while racing.
    /// </summary>
    void Update()
    {
        if (startGame && !isdead && !crash && !lapCompletebool)
        {
            // Outside a stunt, a rider who sinks below local y 0 is put back at y 0.0294692.
            if (player.localPosition.y < 0 && !isStunting)
            {
                player.position = new Vector3(player.position.x, 0.0294692F, player.position.z);
            }
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                if (boostRect.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
                {
                    if ((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled))
                    {
                        cameraScripton = true;
                        MotorCamera.afterboost = true;
                    }
                }
            }

            // The flag is consumed here, so each press runs the punch once. The Rigidbody added to
            // the hit collider is destroyed by punchOn after the clip. The leftPunchOnce latch
            // stops another AddComponent from starting before then.
            if (leftPunchbool)
            {
                leftPunchbool = false;
                raycastpunch.gameObject.AddComponent<Rigidbody>();
                raycastpunch.GetComponent<Collider>().enabled = true;
                isAttacking = true;
                GetComponent<AudioSource>().PlayOneShot(punchSound);
                player.GetComponent<Animation>().Play(punch.name, PlayMode.StopAll);
                Invoke("punchOn", punch.length);
            }
            if (leftAttackbool)
            {
                leftAttackbool = false;
                raycastkick.gameObject.AddComponent<Rigidbody>();
                raycastkick.GetComponent<Collider>().enabled = true;
                isAttacking = true;
                GetComponent<AudioSource>().PlayOneShot(kickSound);
                player.GetComponent<Animation>().Play(attack.name, PlayMode.StopAll);
                Invoke("attackOn", attack.length);
            }
            // isStunting blocks the racing animation and the ground clamp until stuntOn runs at
            // the end of the oneWheeling clip.
            if (stuntbool)
            {
                isStunting = true;
                player.GetComponent<Animation>().Play(oneWheeling.name, PlayMode.StopAll);
                Invoke("stuntOn", oneWheeling.length);
                stuntbool = false;
            }
            // Applied every frame while boost is on. Time.deltaTime scales each frame's push so
            // the total stays near 1200 per second whatever the frame rate.
            if (boostbool)
            {
                MotorCamera.reverse = false;
                shiftParticle.SetActive(true);
                shiftParticle2.SetActive(true);
                player.localEulerAngles = new Vector3(player.localEulerAngles.x, 179.5f, player.localEulerAngles.z);
                player.GetComponent<Rigidbody>().AddForce(Vector3.forward * 1200 * Time.deltaTime, ForceMode.Impulse);
                oneWheel = true;

            }
            }
            print("boost: " + boostbool);
        }
    /// <summary>
    /// The buttons are drawn with empty labels and their click results are ignored, because the
    /// touch loop in FixedUpdate tests the same Rects.
    /// </summary>
    void OnGUI()
    {

        if (startGame && !crash && !isdead && !lapCompletebool && styleGui.gameMode == "Idle")
        {
            if (wrongway)
            {
                // The banner keeps a 740:90 width-to-height ratio at 0.3 of the screen width.
                GUI.DrawTexture(new Rect(Screen.width * 0.4F, Screen.height * 0.4F, Screen.width * 0.3F, Screen.width * 0.3F * 90 / 740), wrongwayTexture);
            }
            if (GUI.Button(leftAttackRect, "", kickstyle))
            {
            }
            if (GUI.Button(leftPunchRect, "", punchstyle))
            {

            }
            if (GUI.Button(stuntRect, "", stuntstyle))
            {

            }
        }
        // A skip costs 100 score. With a score of 250, two skips leave 50 and the button then
        // stays hidden.
        if (startGame && crash && !lapCompletebool && score >= 100)
        {
            if (GUI.Button(skipRect, "", skipstyle))
            {
                // A delay of 0 runs crashOn on a later frame, not at once; the collision's pending
                // crashOn is cancelled so that it cannot end a later crash early.
                CancelInvoke("crashOn");
                Invoke("crashOn", 0);
                score -= 100;
                StartCoroutine("flashPlayer");
            }
        }
    }
    /// <summary>
    /// Runs at the end of the punch clip. It drops the FreezePositionY that collisions add, in
    /// scenes whose name contains "scene". It turns the punch collider off again and resets the
    /// per-hit flags, including scoreOnAttack.opponentCrashedonce, so the next punch can score.
    /// </summary>
    void punchOn()
    {
        if (Application.loadedLevelName.Contains("scene"))
        {
            player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        }
        scoreOnce = true;
        soundOnce = true;
        raycastpunch.GetComponent<Collider>().enabled = false;
        Destroy(raycastpunch.GetComponent<Rigidbody>());
        isAttacking = false;
        leftPunchOnce = true;
        scoreOnAttack.opponentCrashedonce = true;
    }
    /// <summary>
    /// The kick counterpart of punchOn, undoing raycastkick and reopening leftAttackOnce.
    /// </summary>
    void attackOn()
    {
        if (Application.loadedLevelName.Contains("scene"))
        {
            player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        }
        scoreOnce = true;
        soundOnce=true;
        raycastkick.GetComponent<Collider>().enabled = false;
        Destroy(raycastkick.GetComponent<Rigidbody>());
        isAttacking = false;
        leftAttackOnce = true;
        scoreOnAttack.opponentCrashedonce = true;
    }
    /// <summary>
    /// Ends the stunt so the racing animation and ground clamp take over again.
    /// </summary>
    void stuntOn()
    {
        isStunting = false;
        leftstuntOnce = true;
    }
    /// <summary>
    /// Starts the flyover state that FixedUpdate ends once the rider is low enough.
    /// </summary>
    void flyoverOn()
    {
        flyover = true;
        flyoverStart = false;
    }
    /// <summary>
    /// Ends the lap when the rider touches the lap marker, using the same rules as FixedUpdate.
    /// This path pushes along Vector3.back and also plays lapClearSound. Setting distance to 0
    /// keeps the two paths in agreement.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name.Contains("lapComplete") && !lapcompleted)
        {
            distance = 0;
            lapcompleted = true;
            int opponents = GameObject.Find("graphics").GetComponent<styleGui>().totalOpp;
            shiftParticle.SetActive(false);
            shiftParticle2.SetActive(false);
            boostbool = false;
            oneWheel = false;
            if (transform.GetComponent<Common>().position < opponents)
            {
                player.GetComponent<Rigidbody>().AddForce(Vector3.back * 3000 * Time.deltaTime, ForceMode.Impulse);
                lapCompletebool = true;
                if (playOnce)
                {
                    GetComponent<AudioSource>().PlayOneShot(brakeSound);
                    GetComponent<AudioSource>().PlayOneShot(lapClearSound);
                    playOnce = false;
                }
                MotorCamera.reverse = true;
                if (player.transform.position.x < 4.642F && player.transform.position.x >= -0.81528F)
                {
                    if (transform.localScale.x <= -1.5F)
                    {
                        Vector3 theScale = transform.localScale;
                        theScale.x *= -1;
                        transform.localScale = theScale;
                    }
                }
                if (player.transform.position.x <= 7.107903F && player.transform.position.x >= 4.642F)
                {
                    if (transform.localScale.x >= 1.5F)
                    {
                        Vector3 theScale = transform.localScale;
                        theScale.x *= -1;
                        transform.localScale = theScale;
                    }

                }
                if (player.transform.position.x < -0.81528F)
                {
                    if (transform.localScale.x <= -1.5F)
                    {
                        Vector3 theScale = transform.localScale;
                        theScale.x *= -1;
                        transform.localScale = theScale;
                    }
                }
                player.GetComponent<Animation>().Play(stunt1.name, PlayMode.StopAll);
                Invoke("levelclear", stunt1.length);
            }
            else if (transform.GetComponent<Common>().position >= opponents)
            {
                styleGui.gameMode = "GameOver";
            }
        }
    }
    /// <summary>
    /// Runs after the lap-end stunt clip and hands the result to styleGui.
    /// </summary>
    void levelclear()
    {
        styleGui.gameMode = "LevelComplete";
        if (scoreOnce)
        {
            scoreOnce = false;
        }
    }
    /// <summary>
    /// True for the length of the unstable clip after a first or second hit; while set, the racing
    /// animation and drive force are skipped.
    /// </summary>
    bool unstability=false;
    void unstablebike()
    {
        unstability = false;
    }
    /// <summary>
    /// Locks rotation and sets the rider's mass to 150.
    /// </summary>
    void settingConstraints()
    {
        player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        player.GetComponent<Rigidbody>().mass = 150;
    }
    /// <summary>
    /// Only objects tagged "attack" or "Opponent" matter here. A hit counts when the first contact
    /// is not on backPoint, the rider is not attacking, and the lap is not complete. Hits one and
    /// two cause a wobble and hit three crashes; hits during a crash are not counted.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "attack" || col.gameObject.tag == "Opponent")
        {
            if (!col.contacts[0].thisCollider.name.Equals("backPoint") && !isAttacking)
            {
                player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation |
                                                                RigidbodyConstraints.FreezePositionY;
                if (!lapCompletebool){
                    if (!crash)
                    {
                        attackCount ++;
                    }

                    if (attackCount >= 3 && !crash)
                    {
                        crash = true;
                        // During a crash the backPoint box moves to a center x of -0.2 and widens
                        // to 0.76; crashOn sets it back to 0.16 and 0.29.
                        Transform child=transform.Find("backPoint");
                        BoxCollider box = child.GetComponent<BoxCollider>();
                        box.center=new Vector3(-0.2F,box.center.y,box.center.z);
                        box.size=new Vector3(0.76F,box.size.y,box.size.z);

                        boostbool = false;
                        isReversing = false;
                        player.GetComponent<Rigidbody>().velocity = Vector3.zero;
                        player.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                        player.GetComponent<Animation>().Play(survive.name, PlayMode.StopAll);
                        raceSound.SetActive(false);
                        if (audioplayOnce)
                        {
                            GetComponent<AudioSource>().PlayOneShot(surviveSound);
                            audioplayOnce = false;
                        }
                        // The crash ends after the survive clip, unless the skip button in OnGUI
                        // runs crashOn sooner.
                        Invoke("crashOn", survive.length);
                    }
                    else if (attackCount < 3 && attackCount > 0 && !crash)
                    {
                        unstability = true;
                        player.GetComponent<Animation>().Play(unstable.name, PlayMode.StopAll);
                        Invoke("unstablebike", unstable.length);

                    }
                }
            }
            // A touch on backPoint from an opponent nudges the rider forward by 0.5 on z.
            if (col.contacts.Length > 0 && col.contacts[0].thisCollider.name.Equals("backPoint") && !crash)
            {
                transform.GetComponent<Rigidbody>().velocity += new Vector3(0, 0, 0.5F);
            }
        }
        // Every contact with these tags locks height and rotation, including backPoint contacts
        // and hits taken while attacking; OnCollisionExit unlocks the height.
        if (col.gameObject.tag.Equals("Opponent")||col.gameObject.tag.Equals("attack")){
		player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation |
		                                               RigidbodyConstraints.FreezePositionY;
		}
    }

    /// <summary>
    /// Leaving an opponent lets the rider move on y again while rotation stays locked.
    /// </summary>
    void OnCollisionExit(Collision col)
    {
        if (col.gameObject.tag.Equals("Opponent") || col.gameObject.tag.Equals("attack"))
        {
            player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        }
    }
    /// <summary>
    /// Ends a crash. attackCount goes back to 0, so the next crash again needs three hits.
    /// vertMovement becomes 0.5, so the next step clears isReversing. The race clip, race sound and
    /// narrow backPoint box are restored.
    /// </summary>
    void crashOn()
    {
        if (Application.loadedLevelName.Contains("scene"))
        {
            player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        }
        attackCount = 0;
        vertMovement = 0.5F;
        audioplayOnce = true;
        crash = false;
        player.GetComponent<Animation>().Play(race.name, PlayMode.StopAll);
        raceSound.SetActive(true);
        isReversing = false;
        Transform child = transform.Find("backPoint");
        BoxCollider box = child.GetComponent<BoxCollider>();
        box.center = new Vector3(0.16F, box.center.y, box.center.z);
        box.size = new Vector3(0.29F, box.size.y, box.size.z);
       
    }
}
