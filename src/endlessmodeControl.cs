/*
 * Runs the player's bike in endless mode. Start resets the static and instance state, sets
 * animation layers and the touch rectangles, and loads skins and saved values from PlayerPrefs.
 * Each frame, FixedUpdate turns touches into one-shot punch and kick requests, OnGUI handles the
 * fire, stunt and skip buttons, and Update acts on those flags, including aiming at the nearest
 * hurdle ahead and destroying a car hit by a raycast. OnCollisionEnter counts opponent hits: hit
 * 3, 6 or 9 crashes the player until crashOn runs, hit 12 kills, and a hurdle launches the
 * ragdoll. Timed states end through Invoke callbacks that reset flags, so each Invoke must stay
 * paired with its reset method.
 */
using System.Collections;
using UnityEngine;
using ConsoliDLL;
using System;
using UnityEngine.EventSystems;
public class endlessmodeControl :MonoBehaviour {
	/// <summary>
	/// Set only while racing: in level 0 it is 1018 plus the player's z, and in level 1 it is the
	/// finish object's z minus the player's z.
	/// </summary>
	public static float distance;
	/// <summary>
	/// Opponent hits taken. Values 3, 6 and 9 crash the player, 12 or more kills, and a pickup
	/// rolls it back to an earlier multiple of three.
	/// </summary>
	public  int attackCount = 0;
	/// <summary>
	/// Raised on each counted hit and cleared by a pickup, a skip and crashOn.
	/// </summary>
	public  int newCount = 0;
	/// <summary>
	/// Set only in level 0, as the finish object's z minus the player's z.
	/// </summary>
	public static float triggerDistance;
	public bool skipClicked;
	public Transform leftTarget;
	public Transform rightTarget;
	/// <summary>
	/// Static one-shot flag that stuntOn and levelclear check before scoring. punchOn, attackOn and
	/// stuntOn set it back to true.
	/// </summary>
	public static bool scoreOnce;
	public static bool soundOnce;
	public static string attackedOpponent;
	public Transform raycastpunch;
	public Transform raycastkick;
	public bool leftstuntOnce=false;
	public static int Playerattackcount = 0;
	public static int crashCount = 0;
    public Texture2D skipTexture;
    public bool boostbool;
    public bool isPickup;
    /// <summary>
    /// One-frame request and re-arm flags. The touch loop in FixedUpdate sets a *bool flag and
    /// Update consumes it. The matching *Once flag blocks further requests until setter, punchOn or
    /// attackOn sets it to true again.
    /// </summary>
    private bool leftAttackbool = false;
    private bool leftAttackOnce;
	private bool leftPunchOnce;
	private bool leftPunchbool = false;
	public bool stuntbool;
	public int count = 0;
    public static int stuntCount = 0;
    public static int carHitCount = 0;
    public AudioClip surviveSound;
    public GameObject raceSound;
    public GameObject bikerShadow;
	public AudioClip hitgrunt;
	public AudioClip raceSnd;
	public AudioClip deathSound;
	public AudioClip hurdleSound;
    public static AudioSource audioSource;
    public AudioClip punchSound;
	public AudioClip kickSound;
	public AudioClip kickAttack;
	public AudioClip punchAttack;
	public AudioClip lapClearSound;
	public AudioClip expoSound;
	public AudioClip stuntSound;
	endlessmodeGraphics script;
	public static bool rivalOnLeft;
	public static bool rivalOnRight;
	public AnimationClip idle;
	public AnimationClip race;
	public AnimationClip oneWheeling;
	public AnimationClip death;
	public AnimationClip survive;
	public AnimationClip punch;
	public AnimationClip boostanim;
	public Transform player;
	public AnimationClip attack;
	public AnimationClip unstable;
	public AnimationClip stunt1;
	public AnimationClip reverse;
	public bool crash;
	public bool reverseForce;
	public static Vector3 dir;
	public GUIStyle punchstyle;
	public GUIStyle skipstyle;
	public GUIStyle booststyle;
	public GUIStyle stuntstyle;
	public GUIStyle kickstyle;
	public GUIStyle firestyle;
	public static float playerPosition;
	public static int high;
	public static int score;
	public static int newScore;
	public bool isDestroy;
	public static bool startGame;
	public bool isBoost;
	public bool isAttacking;
	public bool isStunting;
	public TextMesh scorePop;
	public static bool isdead;
	public Transform camTarget;
	public Transform camTarget2;
	private bool playOnce;
	private bool oneTime;
	private bool isragdollOn;
	public bool lapcompleted;
	private Rect raceRect;
	private Rect leftPunchRect;
	private Rect skipRect;
	private Rect leftAttackRect;
	private Rect rightAttackRect;
	private Rect fireRect;
	private Rect onewheelingRect;
	private Rect stuntRect;
	private Rect BrakeRect;
	private Rect brakeBtnRect;
	private Vector2 fp;
	private Vector2 lp;
	public Transform pistol;
	public Transform pistol2;
	public static bool isFire;
	public static bool camOn;
	public static int counter;
	public Camera cam;
	public Transform gunNozle;
	private Rect stuntBtnRect;
	private bool audioplayOnce;
	private bool flyover;
	private bool flyoverStart;
	public GameObject target_obj;
	public GameObject bullet;
	public GameObject bullet_point;
	public GameObject target_rotation;
	private Vector3 pos_1;
	private bool ismove;
	private GameObject bullet_pre;
	public GameObject damageCar;
	public Transform bluedamageCar;
	public Transform greydamageCar;
	public Transform blackdamageCar;
	public GameObject margaladamageCar;
	public GameObject explosionEffect;
	private float myTimer;
	private bool isGunAttack;
	private int myCounter;
	private double timer;
	public Transform bikeBody;
	public static bool moveBackwords;
	public Transform backTraget;
	public GameObject ragdoll;
	public GameObject rg_doll_rigid;
	public MotorCamera maincam;
	public Transform Biker;
	public GameObject leftNitro;
	public GameObject rightNitro;
	private string biker;
	public Transform lapComplete;
	private float vertMovement;
	private float steer;
	/// <summary>
	/// Read from the "levels" preference. Value 0 or 1 selects how distance is computed, and only 1
	/// enables the checkpoint clear in Update.
	/// </summary>
	private int levels;
	private Vector3 vel;
	/// <summary>
	/// True while the unstable animation plays after a hit that does not crash. It keeps
	/// FixedUpdate from switching back to the race animation until unstablebike clears it.
	/// </summary>
	private bool unstability;
	/// <summary>
	/// Attacking state of the last opponent touched. It keeps its old value when a collider is
	/// neither a Fatguy nor a Tallguys object.
	/// </summary>
	private bool oppoattack;
	/// <summary>
	/// Limits both the target distance check and the raycast length for the gun.
	/// </summary>
	private float maxRange = 50f;
	public static int cash = 0;

	/// <summary>
	/// Static fields keep their values between scene loads, so Start resets every one this class
	/// uses before play begins.
	/// </summary>
	void Start () {
        isPickup = false;
		opponentMovement.playerCrashed = opponentMovement.skip = false;
		isragdollOn = false;
		oneTime = true;
		moveBackwords = false;
		isDestroy = false;
		isGunAttack = true;
        Playerattackcount = 0;
        crashCount = 0;
        counter = 0;
        newCount = 0;
        levels = PlayerPrefs.GetInt("levels");
        stuntCount = 0;
        carHitCount = 0;
        script = (endlessmodeGraphics)GameObject.Find("graphics").GetComponent("endlessmodeGraphics");
		skipClicked = false;
		flyoverStart = false;
		attackCount = 0;
        scoreOnce = true;
        soundOnce = true;
		isFire = false;
		camOn = false;
		flyover = false;
		lapcompleted = false;
        // A sleep timeout of -1 is SleepTimeout.NeverSleep, which keeps the screen awake during
        // the run.
        Screen.sleepTimeout = (-1);
        myCounter = 0;
		leftAttackbool = false;
		leftPunchbool = false;
		leftAttackOnce = true;
		leftPunchOnce = true;
		stuntbool = false;
		leftstuntOnce = true;
		isBoost = false;
		unstability = false;
        count = 0;
        audioplayOnce = true;
		rivalOnLeft=false;
		rivalOnRight=false;
		crash = false;
        bikerShadow.SetActive(false);
        // GUI rectangles use a top-left origin, and both sides are fractions of screen width so
        // the buttons stay square. On a 1920x1080 screen, stuntBtnRect sits at (0, 540) and is
        // 230.4 wide and 230.4 high.
        raceRect = new Rect(Screen.width * 0.5f, 0f, Screen.width * 0.35f, Screen.height);
        stuntBtnRect = new Rect(Screen.width * 0f, Screen.height * 0.5f, Screen.width * 0.12f, Screen.width * 0.12f);
        stuntRect = new Rect(Screen.width * 0f, Screen.height * 0.5f, Screen.width * 0.12f, Screen.width * 0.12f);
        fireRect = new Rect(Screen.width * 0.87f, Screen.height * 0.5f, Screen.width * 0.12f, Screen.width * 0.12f);
        BrakeRect = new Rect(Screen.width * 0.022f, Screen.height * 0.54f, Screen.width * 0.12f, Screen.width * 0.10f);
        brakeBtnRect = new Rect(Screen.width * 0.022f, Screen.height * 0.54f, Screen.width * 0.12f, Screen.width * 0.10f);
        // The skip button's height is its width times 59/365. At 1920 wide the button is 576 wide
        // and about 93.1 high.
        skipRect = new Rect(Screen.width * 0.65f, Screen.height * 0.78f, Screen.width * 0.30f, Screen.width * 0.30f * (59f/365f));
		leftPunchRect = new Rect(Screen.width * 0.0f, Screen.height * 0.76f, Screen.width * 0.16f, Screen.width * 0.16f);
		leftAttackRect = new Rect(Screen.width * 0.84f, Screen.height * 0.76f, Screen.width * 0.16f, Screen.width * 0.16f);
        playOnce = true;
		dir=Vector3.forward;
		startGame = false;
		isAttacking=false;
		isStunting=false;
		isdead = false;
        cash = 0;
        high = PlayerPrefs.GetInt("high");
		cash = PlayerPrefs.GetInt("cash");
        score = 0;
        newScore = 0;
		// Assigns a layer to each clip. Punch and attack play at double speed, so a clip of length
		// L finishes in L/2 seconds.
		player.GetComponent<Animation>()[idle.name].layer = 0;
		player.GetComponent<Animation>()[race.name].layer= 1;
		player.GetComponent<Animation>()[oneWheeling.name].layer= 4;
		player.GetComponent<Animation>()[death.name].layer= 5;
		player.GetComponent<Animation>()[punch.name].speed= 2;
		player.GetComponent<Animation>()[punch.name].layer= 7;
		player.GetComponent<Animation>()[attack.name].speed= 2;
		player.GetComponent<Animation>()[attack.name].layer=8;
		player.GetComponent<Animation>()[boostanim.name].layer=21;
		player.GetComponent<Animation>()[stunt1.name].layer=17;
		player.GetComponent<Animation>()[survive.name].layer= 9;
		player.GetComponent<Animation>()[unstable.name].layer=20;
		player.GetComponent<Animation>().Play("startBike",PlayMode.StopAll);
		// Delays the engine audio decision by 0.8 seconds after the intro clip starts.
		Invoke("soundOn",0.8f);
        pistol.gameObject.SetActive(false);
        pistol2.gameObject.SetActive(false);
		// The biker texture name is kept in a field so the ragdoll can be given the same texture
		// when a hurdle is hit.
		biker = PlayerPrefs.GetString ("bikerMesh");
		string bike = PlayerPrefs.GetString ("bikeMesh");
		this.transform.Find ("biker_fat-01").GetComponent<Renderer> ().material.mainTexture = Resources.Load (biker) as Texture;
		this.transform.Find ("bike_body").GetComponent<Renderer> ().material.mainTexture = Resources.Load (bike) as Texture;
        boostbool = false;
    }

	/// <summary>
	/// Plays this object's AudioSource and caches it in the static audioSource only when the
	/// "SoundOff" preference is 0. Any other value pauses it.
	/// </summary>
	void soundOn(){
		if (PlayerPrefs.GetInt ("SoundOff") == 0) {
			audioSource = (AudioSource)GetComponent (typeof(AudioSource));
			GetComponent<AudioSource> ().playOnAwake = true;
			AudioListener.volume = 1f;
			GetComponent<AudioSource> ().Play ();
		} else {
			GetComponent<AudioSource> ().Pause();
		}
	}
	/// <summary>
	/// Hides and shows the biker and bike renderers three times, with five 0.05-second waits, and
	/// ends with both visible. WaitForSeconds uses scaled time, so the flashing runs slower while
	/// timeScale is below 1.
	/// </summary>
	IEnumerator flashPlayer(){
		player.Find ("biker_fat-01").GetComponent<Renderer>().enabled = false;
		player.Find ("bike_body").GetComponent<Renderer>().enabled = false;
		yield return new WaitForSeconds(.05f);
		player.Find ("biker_fat-01").GetComponent<Renderer>().enabled = true;
		player.Find ("bike_body").GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds(.05f);
		player.Find ("biker_fat-01").GetComponent<Renderer>().enabled = false;
		player.Find ("bike_body").GetComponent<Renderer>().enabled = false;
		yield return new WaitForSeconds(.05f);
		player.Find ("biker_fat-01").GetComponent<Renderer>().enabled =true;
		player.Find ("bike_body").GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds(.05f);
		player.Find ("biker_fat-01").GetComponent<Renderer>().enabled = false;
		player.Find ("bike_body").GetComponent<Renderer>().enabled =false;
		yield return new WaitForSeconds(.05f);
		player.Find ("biker_fat-01").GetComponent<Renderer>().enabled = true;
		player.Find ("bike_body").GetComponent<Renderer>().enabled = true;
	}
    /// <summary>
    /// Runs every physics step. It updates the distances, freezes the body on a crash, chooses the
    /// race or boost animation, and on devices reads touches.
    /// </summary>
    void FixedUpdate(){
		if(levels==0){
			if (startGame && !crash && !isdead) {
				// Requires an object named exactly "TimeFinishTimeMode(Clone)"; if it is absent,
				// Find returns null and the position access throws. Example: in level 1, with the
				// finish at z 500 and the player at z 200, distance is 300.
				distance = 1018f + this.transform.position.z;
				triggerDistance = GameObject.Find("TimeFinishTimeMode(Clone)").transform.position.z - this.transform.position.z;
			} 
		}else if(levels==1){
			if (startGame && !crash && !isdead) {
				distance = GameObject.Find("TimeFinishTimeMode(Clone)").transform.position.z - this.transform.position.z;
			}
		}
		playerPosition = player.position.z;
		if (crash) {
			// While crashed, the rigidbody is frozen and its velocities are zeroed on every step,
			// so no physics push moves the player.
			player.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
			player.GetComponent<Rigidbody> ().velocity = Vector3.zero;
			player.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
		}

		if (startGame && !isAttacking && !isStunting && !crash && !isdead && !unstability && !boostbool && !GetComponent<Animation>().IsPlaying("attack")
			&& !GetComponent<Animation>().IsPlaying("punch") && !GetComponent<Animation>().IsPlaying("startBike")&& !lapcompleted && !GetComponent<Animation>().IsPlaying("boost1")) {
			// The race animation resumes only when no attack, stunt, crash, death, wobble, boost,
			// intro or lap state is active. The yaw is pinned to 177.5 degrees.
			player.GetComponent<Animation> ().Play (race.name, PlayMode.StopAll);
			MotorCamera.reverse = false;
			player.localEulerAngles = new Vector3(player.localEulerAngles.x, 177.5f, player.localEulerAngles.z);
			// Every qualifying step schedules another driveSound call. The crash and death paths
			// call CancelInvoke("driveSound") to drop all pending calls at once.
			Invoke ("driveSound", 3f);
		}
			
		else if (boostbool && !lapcompleted && startGame && !isAttacking && !isStunting) {
			player.GetComponent<Animation> ().Play (boostanim.name, PlayMode.StopAll);
			raceSound.GetComponent<AudioSource>().pitch=2f;
			leftNitro.SetActive (true);
			rightNitro.SetActive (true);
		}
		if (Application.isEditor) {
			vertMovement = Input.GetAxis ("Vertical");


		} else {
		
			// On devices the run starts once handleArrow.start is true. In the editor only the
			// Vertical axis is read.
			if (handleArrow.start) {

				startGame = true;
			}

  		if (startGame && !isdead && !crash && !lapcompleted) {
				for (int i = 0; i < Input.touchCount; i++) {
					Touch touch = Input.GetTouch (i);
					if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) {
						// Touch positions have a bottom-left origin, so y is flipped to match the
						// GUI rectangles. A touch at y 100 on a 1080-high screen becomes 980.
						Vector2 fingerPos = new Vector2 (touch.position.x, Screen.height - touch.position.y);
						if (leftPunchRect.Contains (fingerPos)) {
							// A held finger enlarges the punch button to 0.18 of screen width.
							// Touches are tested in turn, so a later touch outside the rectangle
							// shrinks it back. leftPunchOnce allows one request per press until
							// setter runs one second later.
							leftPunchRect = new Rect (Screen.width * 0.0f, Screen.height * 0.75f, Screen.width * 0.18f, Screen.width * 0.18f);
							if (leftPunchOnce) {
								leftPunchbool = true;
								leftPunchOnce = false;
								Invoke ("setter", 1f);
							}
						} else {
							leftPunchRect = new Rect (Screen.width * 0.0f, Screen.height * 0.76f, Screen.width * 0.16f, Screen.width * 0.16f);
						}
						// Only the stunt button's look changes here. stuntbool itself is set by
						// the GUI button in OnGUI.
						if (stuntBtnRect.Contains (fingerPos) && !flyoverStart) {
							stuntRect = new Rect (Screen.width * 0.0f, Screen.height * 0.495f, Screen.width * 0.13f, Screen.width * 0.13f);
						} else {
							stuntRect = new Rect (Screen.width * 0f, Screen.height * 0.5f, Screen.width * 0.12f, Screen.width * 0.12f);
						}
						if(leftAttackRect.Contains(fingerPos)){
							leftAttackRect=new Rect(Screen.width*0.83f, Screen.height*0.75f, Screen.width*0.18f, Screen.width*0.18f);
							if(leftAttackOnce){
								leftAttackbool=true;
								leftAttackOnce=false;
								// The 0.9165-second re-arm matches the attackOn delay used when
								// the kick plays.
								Invoke ("setter",0.9165f);
							}
						}else{
							leftAttackRect=new Rect (Screen.width * 0.84f, Screen.height * 0.76f, Screen.width * 0.16f, Screen.width * 0.16f);
						}
					} else {
						// When a touch ends or is cancelled, all pending requests are dropped and
						// the rectangles return to their resting sizes.
						vertMovement = 0.5f;
						leftPunchRect = new Rect (Screen.width * 0.0f, Screen.height * 0.76f, Screen.width * 0.16f, Screen.width * 0.16f);
						leftAttackRect = new Rect (Screen.width * 0.84f, Screen.height * 0.76f, Screen.width * 0.16f, Screen.width * 0.16f);
						stuntRect = new Rect (Screen.width * 0f, Screen.height * 0.5f, Screen.width * 0.12f, Screen.width * 0.12f);
						stuntbool = false;
						leftPunchbool = false;
						leftAttackbool = false;
					}
				}
			}
		}
	}
		
		
		
	void driveSound(){
		GetComponent<AudioSource>().Pause ();
		raceSound.SetActive (true);
	}
	/// <summary>
	/// Shared by the punch and kick timers, so either timer re-arms all three buttons.
	/// </summary>
	void setter(){
		leftAttackOnce = true;
		leftPunchOnce = true;
		leftstuntOnce = true;
	}

	void Update(){
		// In level 1, reaching five checkpoints clears the lap and saves the "knockoutunlock"
		// preference. oneTime makes this happen only once per run.
		if (levels == 1 && trackEndless.checkPoints >= 5 && oneTime) {
			mylapClear ();
			oneTime = false;
			PlayerPrefs.SetString ("knockoutunlock","True");
			PlayerPrefs.Save ();
		}
		if (startGame && !isdead && !crash && !lapcompleted) {
			player.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
			// If the player sinks below a local y of -0.05, its world y is snapped back to
			// 0.0294692.
			if (player.localPosition.y < -0.05) {
				player.position = new Vector3 (player.position.x, 0.0294692f, player.position.z);
			}
            // A pickup rolls earlier hits back toward the previous multiple of three: 2 becomes 0,
            // 4 becomes 3 and 8 becomes 6. It also clears newCount.
            if (isPickup)
            {
                newCount = 0;
                if (attackCount > 0 && attackCount < 3)
                {
                    attackCount = 0;
                }
                if (attackCount > 3 && attackCount < 6)
                {
                    attackCount = 3;
                }
                else if (attackCount > 6 && attackCount < 9)
                {
                    attackCount = 6;
                }
                else if (attackCount > 9 && attackCount < 12)
                {
                    attackCount = 9;
                }
                isPickup = false;
            }

				if (leftPunchbool) {
					leftPunchbool = false;
					// A rigidbody is added if missing because Unity reports contacts only when one
					// of the pair has one. punchOn removes it again after one second.
					if (!raycastpunch.GetComponent<Rigidbody>()) {
						raycastpunch.gameObject.AddComponent<Rigidbody> ();
					}
					raycastpunch.GetComponent<Collider> ().enabled = true;
					isAttacking = true;
					GetComponent<AudioSource> ().PlayOneShot (punchSound);
					GetComponent<AudioSource> ().PlayOneShot (punchAttack);
					player.GetComponent<Animation> ().Play (punch.name, PlayMode.StopAll);
					Invoke ("punchOn", 1.0f);
				} 

				if (leftAttackbool) {
					leftAttackbool = false;
					// The kick uses the same hitbox pattern with its own collider. attackOn closes
					// it after 0.9165 seconds.
					if (!raycastkick.GetComponent<Rigidbody>()) {
						raycastkick.gameObject.AddComponent<Rigidbody> ();
					}
					raycastkick.GetComponent<Collider>().enabled=true;
					isAttacking = true;
					GetComponent<AudioSource> ().PlayOneShot (kickSound);
					GetComponent<AudioSource> ().PlayOneShot (kickAttack);
					player.GetComponent<Animation> ().Play (attack.name, PlayMode.StopAll);
					Invoke ("attackOn", 0.9165f);
				}

				if (stuntbool) { 
					
					isStunting = true;
					// audioplayOnce stops the stunt sound from stacking until stuntOn resets it.
					// stuntOn runs after one oneWheeling clip length, and firing cancels it, so an
					// interrupted stunt earns no score.
					if (audioplayOnce) {
						GetComponent<AudioSource> ().PlayOneShot (stuntSound);
						audioplayOnce = false;
					}
					player.GetComponent<Animation> ().Play (oneWheeling.name, PlayMode.StopAll);
					Invoke ("stuntOn", (oneWheeling.length));
					stuntbool = false;
				}
				if (camOn) {
					if (boostbool) {
						// Vector3.Lerp clamps t to 1, so a t of 1.2 snaps the camera to camTarget2
						// while boosting. Otherwise the camera moves 47% of the way toward
						// camTarget each frame. The pistols appear through a 0.2-second Invoke,
						// and boolFalse later restores the bike body.
						cam.transform.position = Vector3.Lerp (cam.transform.position, camTarget2.position, 1.2f);
                        pistol.gameObject.SetActive(false);
                        Invoke("gun2On", 0.2f);
					} else {
                        cam.transform.position = Vector3.Lerp(cam.transform.position, camTarget.position, 0.47f);
                        Invoke("gunOn", 0.2f);
					}
					bikeBody.gameObject.SetActive (false);
				}
				if (isFire) {
					if (target_obj != null) {
						// Aims 1.2 units above the target's origin. If there is no target, the
						// nearest hurdle ahead is picked instead.
						Vector3 newPosition = new Vector3 (target_obj.transform.position.x, target_obj.transform.position.y + 1.2f, target_obj.transform.position.z);
						target_rotation.transform.LookAt(newPosition);
					} else {
						target_obj = GetTarget ();
					}
					RaycastHit hit = new RaycastHit ();
					// Damage applies only when the target is within 50 units and a ray toward it
					// hits a collider within 50. The collider hit may be a different object than
					// the target.
					if (target_obj != null && Vector3.Distance (target_obj.transform.position, bullet_point.transform.position) < maxRange
						&& Physics.Raycast (bullet_point.transform.position,
							target_obj.transform.position - bullet_point.transform.position, out hit, maxRange)) {
						Debug.DrawRay (bullet_point.transform.position, target_obj.transform.position - bullet_point.transform.position, Color.blue);
							// The car's name chooses its damaged replacement. Each car hit removes
							// the car, adds 50 to score and carHitCount, shows "+50" with an
							// explosion, and halves timeScale until boolFalse sets it back to 1.
							if (hit.collider.name.Contains ("whictecar(Clone)")) {
								Destroy (hit.collider.gameObject);
								carHitCount++;
								score += 50;
								scorePop.GetComponent<TextMesh> ().text = "+50";
								Instantiate (scorePop, hit.point + new Vector3 (0f, 0f, 0f), Quaternion.identity);
								GameObject thisDamageCar = (GameObject)Instantiate (damageCar, hit.point, Quaternion.identity);
								GameObject thisExp = (GameObject)Instantiate (explosionEffect, hit.point + new Vector3 (0, 0.5f, 0), transform.rotation);
								GetComponent<AudioSource> ().PlayOneShot (expoSound);
								Time.timeScale = 0.5f;
							}
							if (hit.collider.name.Contains ("CarParent(Clone)")) {
								Destroy (hit.collider.gameObject);
								carHitCount++;
								score += 50;
								scorePop.GetComponent<TextMesh> ().text = "+50";
								Instantiate (scorePop, hit.point, Quaternion.identity);
								Transform thisBlueDamageCar = (Transform)Instantiate (bluedamageCar, hit.point, Quaternion.identity);
								GameObject thisExp = (GameObject)Instantiate (explosionEffect, hit.point, transform.rotation);
								GetComponent<AudioSource> ().PlayOneShot (expoSound);
								Time.timeScale = 0.5f;
							}
							if (hit.collider.name.Contains ("greyCar(Clone)")) {
								Destroy (hit.collider.gameObject);
								carHitCount++;
								score += 50;
								scorePop.GetComponent<TextMesh> ().text = "+50";
								Instantiate (scorePop, hit.point, Quaternion.identity);
								Transform thisGreyDamageCar = (Transform)Instantiate (greydamageCar, hit.point, Quaternion.identity);
								GameObject thisExp = (GameObject)Instantiate (explosionEffect, hit.point, transform.rotation);
								GetComponent<AudioSource> ().PlayOneShot (expoSound);
								Time.timeScale = 0.5f;
							}
							if (hit.collider.name.Contains ("blackParent(Clone)")) {
								Destroy (hit.collider.gameObject);
								carHitCount++;
								score += 50;
								scorePop.GetComponent<TextMesh> ().text = "+50";
								Instantiate (scorePop, hit.point, Quaternion.identity);
								Transform thisBlackDamageCar = (Transform)Instantiate (blackdamageCar, hit.point, Quaternion.identity);
								GameObject thisExp = (GameObject)Instantiate (explosionEffect, hit.point, transform.rotation);
								GetComponent<AudioSource> ().PlayOneShot (expoSound);
								Time.timeScale = 0.5f;
							}
							if (hit.collider.name.Contains ("car5parent(Clone)")) {
								Destroy (hit.collider.gameObject);
								carHitCount++;
								score += 50;
								scorePop.GetComponent<TextMesh> ().text = "+50";
								Instantiate (scorePop, hit.point, Quaternion.identity);
								GameObject thisDownloadCar = (GameObject)Instantiate (margaladamageCar, hit.point, Quaternion.identity);
								GameObject thisExp = (GameObject)Instantiate (explosionEffect, hit.point, transform.rotation);
								GetComponent<AudioSource> ().PlayOneShot (expoSound);
								Time.timeScale = 0.5f;
							}
							if (hit.collider.gameObject == null) {
								isFire=false;
							}
					} 
					// Unity's Vector3 equality treats nearly equal positions as equal, so firing
					// stops once the camera settles on camTarget.
					if (cam.transform.position == camTarget.position) {
						isFire=false;
					}
				}else if(!isFire) {
					pistol.gameObject.SetActive (false);
					pistol2.gameObject.SetActive (false);
				}
		}
		if (moveBackwords) {
			// Started by boolFalse. Each frame the camera moves 47% of the way toward backTraget,
			// and back clears the flag 0.2 seconds later.
			cam.transform.position = Vector3.Lerp (cam.transform.position, backTraget.position, 0.47f);
			Invoke ("back", 0.2f);
		}
	}

	void back(){
		moveBackwords = false;
	}

	void gunOn(){
		pistol.gameObject.SetActive (true);
	}
	void gun2On(){
		pistol2.gameObject.SetActive (true);
	}

	/// <summary>
	/// Returns the hurdle-tagged object ahead of the player (greater z) with the smallest squared
	/// distance, or null if there is none. Squared distance keeps the same order as true distance.
	/// Example: of hurdles 10 and 30 ahead and one 2 behind, the one 10 ahead is returned.
	/// </summary>
	GameObject GetTarget(){
		GameObject[] target_game_object_list = GameObject.FindGameObjectsWithTag ("hurdle");
		GameObject target = null;
		float target_distance = Mathf.Infinity;
		Vector3 position = this.transform.position; 
		foreach(GameObject go in target_game_object_list)
		{ 
			Vector3 diff = (go.transform.position - position);
			float curDistance = diff.sqrMagnitude;
			if (curDistance < target_distance && go.transform.position.z > this.gameObject.transform.position.z)
			{
				target = go;
				target_distance = curDistance;
			}
		}
		return target;
	}

	/// <summary>
	/// Ends the fire window. Invoke uses scaled time, so after a car hit has set timeScale to 0.5,
	/// a 0.7-second window lasts about 1.4 real seconds.
	/// </summary>
	void boolFalse(){
		isFire = false;
		camOn = false;
		moveBackwords = true;
		bikeBody.gameObject.SetActive (true);
		player.GetComponent<turn> ().enabled = true;
		Time.timeScale = 1f;
	}

	/// <summary>
	/// Buttons are drawn only in the "Idle" game mode while the run is active. Device touches are
	/// read here for the fire button only.
	/// </summary>
	void OnGUI(){
		if (startGame && !crash && !isdead && !lapcompleted && endlessmodeGraphics.gameMode=="Idle") {
            foreach (Touch t in Input.touches)
            {
                Vector2 fingerPos = t.position;
                fingerPos.y = Screen.height - fingerPos.y;
                if (fireRect.Contains(fingerPos))
                {
                    fireRect = new Rect(Screen.width * 0.865f, Screen.height * 0.495f, Screen.width * 0.13f, Screen.width * 0.13f);
                    // Firing starts only in the touch's Began phase, so holding the button does
                    // not refire. The rectangle is enlarged only in that frame.
                    if (t.phase == TouchPhase.Began)
                    {
                        isFire = true;
                        camOn = true;
                        Invoke("boolFalse", 0.7f);
                        CancelInvoke("stuntOn");
                        player.GetComponent<Animation>().Play(race.name, PlayMode.StopAll);
                        player.GetComponent<turn>().enabled = false;
                    }
                    else
                    {
                        fireRect = new Rect(Screen.width * 0.87f, Screen.height * 0.5f, Screen.width * 0.12f, Screen.width * 0.12f);
                    }
                }
                else
                {
                    fireRect = new Rect(Screen.width * 0.87f, Screen.height * 0.5f, Screen.width * 0.12f, Screen.width * 0.12f);
                }
            }
            // The fire, kick and punch GUI buttons act only in the editor. On devices they are
            // drawn, while the touch code handles fire here and FixedUpdate handles kick and
            // punch.
            if (GUI.Button(fireRect, string.Empty, firestyle) && Application.isEditor){
                camOn = true;
                isFire = true;
                Invoke("boolFalse", 1.5f);
                CancelInvoke("stuntOn");
                player.GetComponent<Animation>().Play(race.name, PlayMode.StopAll);
                player.GetComponent<turn>().enabled = false;
            }
			if(GUI.Button(leftAttackRect,string.Empty,kickstyle) && Application.isEditor){
				isAttacking = true;
				if(!raycastkick.GetComponent<Rigidbody>()){
					raycastkick.gameObject.AddComponent<Rigidbody>();
				}
				raycastkick.GetComponent<Collider>().enabled=true;
				player.GetComponent<Animation>().Play(attack.name, PlayMode.StopAll);
				Invoke("attackOn",0.9165f);
			}
			if(GUI.Button(leftPunchRect,string.Empty,punchstyle) && Application.isEditor){
				if(!raycastpunch.GetComponent<Rigidbody>()){
					raycastpunch.gameObject.AddComponent<Rigidbody>();
				}
				raycastpunch.GetComponent<Collider>().enabled=true;
				isAttacking=true;
				player.GetComponent<Animation>().Play(punch.name, PlayMode.StopAll);
				Invoke("punchOn",1.0f);
			}
			// The stunt button has no editor check, so GUI.Button is its input on every platform.
			// It is ignored while firing.
			if (GUI.Button (stuntRect, string.Empty, stuntstyle)&& !isFire) {
				stuntbool = true;
			}
		}if(startGame && crash && !isdead && endlessmodeGraphics.gameMode=="Idle" && score>=100){
			if (GUI.Button (skipRect, string.Empty, skipstyle)) {
				skipClicked = true;
				newCount = 0;
				opponentMovement.skip = true;
				Invoke("shadowOff",0f);
				crashOn ();
				CancelInvoke ("crashOn");
				score -= 100;
				StartCoroutine (flashPlayer ());
			}
		}
		
	}
	void skipp(){
		skipClicked = false;
	}
	/// <summary>
	/// Closes the punch window. The hitbox collider is disabled and its rigidbody destroyed so the
	/// next punch adds a fresh one, and the shared one-shot flags are set back to true.
	/// </summary>
	void punchOn(){
		scoreOnce = true;
        soundOnce = true;
		raycastpunch.GetComponent<Collider> ().enabled = false;
		Destroy (raycastpunch.GetComponent<Rigidbody> ());
		isAttacking = false;
		leftPunchOnce = true;
		scoreOnAttack.opponentCrashedonce = true;
	}
    /// <summary>
    /// Mirrors punchOn for the kick hitbox, timed to the 0.9165-second kick.
    /// </summary>
    void attackOn(){
		scoreOnce = true;
        soundOnce = true;
		raycastkick.GetComponent<Collider>().enabled=false;
		Destroy(raycastkick.GetComponent<Rigidbody>());
		isAttacking=false;
		leftAttackOnce=true;
		scoreOnAttack.opponentCrashedonce=true;
	}
    /// <summary>
    /// Adds 50 points and one stuntCount when scoreOnce is set, for example taking 200 to 250. The
    /// "+50" pop appears 1 unit above and 7 units ahead of the player. scoreOnce is then set again,
    /// so later stunts can score too.
    /// </summary>
    void stuntOn(){
        if (scoreOnce)
        {
            score += 50;
            stuntCount++;
            scorePop.GetComponent<TextMesh>().text = "+50";
            Instantiate(scorePop, player.transform.position + new Vector3(0f, 1, 7f), Quaternion.identity);
            scoreOnce = false;
        }
        isStunting = false;
		scoreOnce = true;
		leftstuntOnce = true;
		audioplayOnce = true;
	}
    /// <summary>
    /// Invoked after one unstable clip length to let FixedUpdate resume the race animation.
    /// </summary>
    void unstablebike(){
		unstability = false;
	}
    void OnCollisionEnter(Collision col){
		if (col.gameObject.name.Contains("Fatguy")) {
			// Reads the attacking state from the first child of the collider's root, using
			// controls for Fatguy objects and Opponentendless for Tallguys objects.
			oppoattack = col.transform.root.GetChild (0).GetComponent<controls> ().isAttacking;
		}
		if (col.gameObject.name.Contains("Tallguys")) {
			oppoattack = col.transform.root.GetChild (0).GetComponent<Opponentendless> ().isAttacking;
		}
		if(col.gameObject.tag=="attack" || col.gameObject.tag=="Opponent"){
			// A hit counts only while the player is not attacking and the opponent is, so an
			// attacking player takes no damage.
			if (!isAttacking && oppoattack && !crash && !isdead) {
				newCount++;
				attackCount++;
				if(attackCount==3 || attackCount==6 || attackCount==9){
					TrafficManager.gameStatus = false;
					crash = true;
					isFire = false;
					pistol.gameObject.SetActive (false);
					opponentMovement.playerCrashed = true;
                    // Nudges the player 0.5 units back inside x 0.6 to 5.3: x 5.5 becomes 5.0 and
                    // x 0.4 becomes 0.9. The side targets are then moved to the player's z.
                    if (transform.position.x >= 5.3f)
                    {
                        transform.position -= new Vector3(0.5f, 0, 0);
                    }
                    if (transform.position.x <= 0.6f)
                    {
                        transform.position += new Vector3(0.5f, 0, 0);
                    }
					leftTarget.position=new Vector3(leftTarget.position.x,leftTarget.position.y,player.position.z);
					rightTarget.position=new Vector3(rightTarget.position.x,rightTarget.position.y,player.position.z);
					player.GetComponent<Rigidbody> ().velocity = Vector3.zero;
					player.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
					counter++;
					player.GetComponent<Animation>().Play(survive.name, PlayMode.StopAll);
					Invoke ("shadowOn", 1f);
					CancelInvoke ("driveSound");
                    raceSound.SetActive(false);
                    GetComponent<AudioSource>().Pause ();
					GetComponent<AudioSource> ().PlayOneShot (surviveSound);
					// The crash lasts 17.5 seconds of scaled time unless the skip button calls
					// crashOn sooner.
					Invoke ("crashOn",17.5f);
				}
				else if(attackCount!=3 && attackCount!=6 && attackCount!=9 && attackCount!=12 && !crash){
					unstability = true;
					player.GetComponent<Animation>().Play(unstable.name, PlayMode.StopAll);
					GetComponent<AudioSource> ().PlayOneShot (hitgrunt);
					Invoke("unstablebike",unstable.length);
				}
				// Death plays its clip only if no ragdoll is active, and gameover is scheduled
				// after that clip's length.
				if (attackCount >= 12) {
					boostbool = false;
					if (!isragdollOn) {
						player.GetComponent<Animation> ().Play (death.name, PlayMode.StopAll);
					}
					ragdoll.SetActive (false);
					Invoke ("gameover", (death.length));
					isdead = true;
					CancelInvoke ("driveSound");
                    raceSound.SetActive(false);
                    crash = true;
					isFire = false;
					GetComponent<AudioSource>().Pause ();
					GetComponent<AudioSource> ().PlayOneShot (deathSound);
				}
			}
		}
		// Hitting a hurdle ends the run. The ragdoll is detached, the camera follows its
		// rigidbody, it is thrown forward at 85 on z, and gameover runs after 3 seconds at a
		// timeScale of 0.8, about 3.75 real seconds.
		if (col.gameObject.tag.Equals("hurdle")) {
			boostbool = false;
			Biker.gameObject.SetActive (false);
			GetComponent<AudioSource>().Pause ();
			CancelInvoke ("driveSound");
            raceSound.SetActive(false);
            isragdollOn = true;
            AudioSource.PlayClipAtPoint(hurdleSound, cam.transform.position);
            // Gives the ragdoll the same texture chosen for the biker in Start.
            ragdoll.transform.Find ("biker_fat-01").transform.GetComponent<Renderer>().material.mainTexture = Resources.Load (biker) as Texture;
			if (attackCount != 12) {
				ragdoll.SetActive (true);
			}
			ragdoll.transform.parent = null;
			maincam.target = rg_doll_rigid.transform;

			rg_doll_rigid.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 85f);
			gameObject.GetComponent<Rigidbody> ().velocity = Vector3.zero;
			gameObject.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
			rg_doll_rigid.GetComponent<Rigidbody> ().AddForce (new Vector3 (0, 0, 85f), ForceMode.Force);
			Time.timeScale = .8f;
			player.GetComponent<Animation> ().Play (death.name, PlayMode.StopAll);
			isFire = false;
			TrafficManager.gameStatus = false;
			Invoke ("gameover", 3);
			isdead = true;
			crash = true;
			
		}	
	}

	void shadow(){
		bikerShadow.SetActive (true);
	}
	/// <summary>
	/// Shows the shadow and hides it 3.1 seconds later. shadowOff cancels any pending shadowOn, so
	/// a skip within the first second keeps the shadow from appearing.
	/// </summary>
	void shadowOn(){
        bikerShadow.SetActive(true);
        Invoke ("shadowOff", 3.1f);
	}

	void shadowOff(){
        bikerShadow.SetActive(false);
        CancelInvoke ("shadowOn");
	}
    /// <summary>
    /// Changes the game mode string that OnGUI checks, which stops the controls from being drawn.
    /// </summary>
    void gameover(){
		endlessmodeGraphics.gameMode ="GameOver";
        
	}
    /// <summary>
    /// Ends a crash after the 17.5-second timer or a skip. It restarts traffic and opponents,
    /// clears newCount and resumes the race animation and engine sound.
    /// </summary>
    void crashOn(){
		TrafficManager.gameStatus = true;
		opponentMovement.playerCrashed = opponentMovement.skip = false;
		crash = false;
		vertMovement = 0.5f;
		audioplayOnce = true;
		newCount = 0;
        player.GetComponent<Animation>().Play(race.name, PlayMode.StopAll);
        raceSound.SetActive(true);
    }
    /// <summary>
    /// A playerTarget trigger ends the boost. A lapComplete trigger zeroes distance and plays the
    /// lap stunt.
    /// </summary>
    void OnTriggerEnter(Collider col){
		if (col.gameObject.name.Contains ("playerTarget")) {
			raceSound.GetComponent<AudioSource>().pitch=1f;
			isBoost = true;
			boostbool = false;
			player.GetComponent<Animation> ().Play (race.name, PlayMode.StopAll);
		}
		if (col.gameObject.name.Contains ("lapComplete")) {
			distance = 0;
			lapcompleted = true;
			MotorCamera.reverse = true;
			player.GetComponent<Animation> ().Play (stunt1.name, PlayMode.StopAll);
			// The level is cleared two seconds before the lap stunt clip ends.
			Invoke ("levelclear", (stunt1.length-2));
		}
	}
	/// <summary>
	/// Level 1 checkpoint version of the lapComplete trigger. It forces the stunt clip to play once
	/// before calling levelclear.
	/// </summary>
	void mylapClear(){
		lapcompleted = true;
		MotorCamera.reverse = true;
		player.GetComponent<Animation> ()[stunt1.name].wrapMode= WrapMode.Once;
		player.GetComponent<Animation> ().Play (stunt1.name, PlayMode.StopAll);
		Invoke ("levelclear", (stunt1.length-2));
	}
    /// <summary>
    /// The score is saved only while scoreOnce is set. The high score is replaced when beaten: a
    /// score of 900 over a high of 750 stores 900.
    /// </summary>
    void levelclear()
    {
        endlessmodeGraphics.gameMode = "LevelComplete";
		if (scoreOnce) {
			PlayerPrefs.SetInt ("score", score);
			PlayerPrefs.Save ();
			scoreOnce = false;
		}
		if (score > high) {
			PlayerPrefs.SetInt ("high", score);
			PlayerPrefs.Save ();
		}
	}
}
