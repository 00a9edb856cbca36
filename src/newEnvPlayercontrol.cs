/*
 * Runs the player's bike during a race. It turns touch input on device, or the vertical axis in
 * the editor, into flags such as braking, punch, kick, stunt and boost. It then turns those flags
 * into animations, particles, speed values and camera distance changes. FixedUpdate reads touches,
 * tracks lap distance, sets engine sound pitch and detects facing the wrong way. Update acts on
 * the one-shot attack and stunt flags, and callbacks scheduled with Invoke clear them once each
 * clip's length has passed. The lap ends by comparing Common.position with the opponent count.
 * Hits from attacking opponents are counted toward an unstable state and then a crash. State is
 * shared with other scripts through public statics and through the writes this class makes to
 * camFollow, styleGui and scoreOnAttack.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;
public class newEnvPlayercontrol : MonoBehaviour
{
	/// <summary>
	/// Skidmark component on the rear wheel, fetched and enabled every physics step once the lap
	/// has been cleared.
	/// </summary>
	WheelSkidmarks jsScript;
	public GameObject smoke;
	public Transform smokePosition;
	/// <summary>
	/// Assigned only in soundOn when sound is enabled, so the engine-sound handling in FixedUpdate
	/// is skipped while this is still null.
	/// </summary>
	public static AudioSource audioSource;
	public static bool playAnimationOnce;
	public static bool hitOnce;
	public AudioClip lapClearSound;
	/// <summary>
	/// Set by flyoverOn two seconds after entering the flyover trigger; FixedUpdate clears it and
	/// resets drag once the player's local z drops to 24.8 or below.
	/// </summary>
	bool flyover;
	/// <summary>
	/// Lets a finger release zero the bike's velocity only once while the camera is in reverse
	/// mode; each brake touch or release re-arms it.
	/// </summary>
	bool reverseforce;
	private int stuntCount;
	bool lapcompleted;
	public static int cash;
	/// <summary>
	/// Best score loaded in Start; levelclear compares against this loaded value, not against
	/// anything saved during the run.
	/// </summary>
	public static int high;
	public static int score;
    public Transform player;
	/// <summary>
	/// 1500 while boostbool is set during a running race, otherwise 1000; Start also initialises it
	/// to 1000.
	/// </summary>
	public static float speed;
	public static bool scoreOnce;
	private float steer_max = 20f;
	private float motor_max = 10f;
	private float brake_max = 100f;
	/// <summary>
	/// Forward (z) gap from this object to the "lapComplete" object; a value of 0 or below ends the
	/// lap in FixedUpdate.
	/// </summary>
	public static float distance;
	public GameObject raceSound;
	/// <summary>
	/// Counts hits taken from attacking opponents: 1 or 2 make the bike unstable, 3 causes a crash,
	/// and crashOn resets it to 0.
	/// </summary>
	public static int attackCount = 0;
	public AnimationClip race;
	public AnimationClip idle;
	public AnimationClip reverse;
	public AnimationClip kick;
	public AnimationClip punch;
	public AnimationClip death;
	public AnimationClip survive;
	public AnimationClip oneWheeling;
	public AnimationClip unstable;
	public AnimationClip boostAnimation;
	public AnimationClip stunt1;
	public WheelCollider rearWheel1;
	public WheelCollider frontWheel1;
	public Transform wheelFL;
	public Transform wheelRL;
	/// <summary>
	/// Screen rects use GUI coordinates with the origin at the top left, so touch positions are
	/// flipped in y before being tested against them.
	/// </summary>
	Rect BrakeRect;
	Rect stuntRect;
	Rect stuntBtnRect;
	Rect boostRect;
	Rect boostBtnRect;
	Rect rightPunchRect;
	Rect rightKickRect;
	Rect rightKickBtnRect;
	/// <summary>
	/// -0.75 while the brake area is held and 0.5 after a release on device; in the editor it is
	/// the raw vertical axis. Its sign decides isReversing.
	/// </summary>
	float vertMovement = 0f;
	/// <summary>
	/// Gates the brake one-shot sound and the crash sound; it is re-armed whenever vertMovement is
	/// not negative and again in crashOn.
	/// </summary>
	bool audioplayOnce;
	/// <summary>
	/// Shared by punch and kick, so only one attack can start until punchOn or attackOn sets it
	/// back to true.
	/// </summary>
	bool attackOnce;
	bool leftPunchbool;
	bool leftAttackbool;
	bool stuntbool;
	/// <summary>
	/// True from entering the flyoverStart trigger until flyoverOn or the flyoverend trigger; while
	/// it is true, touching the brake area does nothing.
	/// </summary>
	bool flyoverStart;
	bool stuntOnce;
	public AudioClip brakeSound;
	public AudioClip surviveSound;
	public AudioClip deathSound;
	/// <summary>
	/// True while the camera may still be pulled outward by holding boost; cleared once the camera
	/// distance passes 9.5.
	/// </summary>
	bool cameraScripton;
	bool isStunting;
	bool wrongway;
	public static bool isReversing;
	public GameObject shiftParticle;
	public GameObject shiftParticle2;
	public static bool rivalOnLeft;
	public static bool rivalOnRight;
	public static bool isdead;
	public static bool startGame;
	public static bool boostbool;
	public Transform raycastpunch;
	public Transform raycastkick;
	public static bool lapCompletebool;
	public  GUIStyle stuntstyle;
	public GUIStyle booststyle;
	public GUIStyle punchstyle;
	public GUIStyle kickstyle;
	public Texture2D wrongwayTexture;

	public bool isAttacking;
	public bool crash;
	public bool oneWheel;
	/// <summary>
	/// True between the flyoverStart and flyoverend triggers; it also decides which constraints
	/// crashOn restores.
	/// </summary>
	bool flyoverStarted;
	/// <summary>
	/// Lets the brake sound play only once at the end of the lap, whichever lap-end path runs
	/// first.
	/// </summary>
	bool playOnce = true;
	bool unstability;

	/// <summary>
	/// Invoked 1.5 s after Start. PlayerPrefs.GetInt returns 0 for a missing key, so sound is on
	/// unless "SoundOff" was saved as non-zero.
	/// </summary>
	void soundOn()
	{
		if(PlayerPrefs.GetInt("SoundOff")==0){
			audioSource = (AudioSource)GetComponent(typeof(AudioSource));
			GetComponent<AudioSource>().playOnAwake = true;
			AudioListener.volume = 1;
			GetComponent<AudioSource>().Play();
		}
		else
			GetComponent<AudioSource>().Pause();
	    
	}

	/// <summary>
	/// Statics keep their values across scene loads, so every shared flag is reset here before the
	/// race starts.
	/// </summary>
	void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		lapcompleted = false;
		startGame = false;
		boostbool = false;
		stuntCount = 0;
		isAttacking = false;
		crash = false;
		isdead = false;
		lapCompletebool = false;
		attackOnce = true;
		stuntOnce = true;
		reverseforce = true;
		hitOnce = true;
		isReversing = false;
		score = 0;
		// The zeroes set just above are replaced at once by the saved PlayerPrefs values, which
		// are themselves 0 when no value has been saved.
		cash = 0;
		high = PlayerPrefs.GetInt ("high");
		cash = PlayerPrefs.GetInt ("cash");
		score = PlayerPrefs.GetInt ("score");
		speed = 1000;


		// Sizes are fractions of the screen. On a 1920x1080 screen the brake area starts at
		// x=652.8 and is 672 wide, covering the full height below y=10. The button rects use
		// screen width for both sides so they stay square.
		BrakeRect = new Rect(Screen.width*0.34f, 10, Screen.width*0.35f, Screen.height);
		stuntRect = new Rect (Screen.width * 0.12f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f);
		stuntBtnRect = new Rect (Screen.width * 0.12f, Screen.height * 0.78f, Screen.width * 0.12f, Screen.width * 0.11f);
		boostRect = new Rect (Screen.width * 0.022f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.1f);
		boostBtnRect = new Rect (Screen.width * 0.022f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);
		rightKickRect = new Rect(Screen.width * 0.87f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);
		rightPunchRect = new Rect(Screen.width * 0.78f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f);

		// Kick, punch, death and survive share layer 3, above reverse (2), race (1) and idle (0).
		// Every Play call in this class uses StopAll anyway.
		player.GetComponent<Animation> ()[idle.name].layer = 0;
		player.GetComponent<Animation> ()[race.name].layer = 1;
		player.GetComponent<Animation> ()[reverse.name].layer = 2;
		player.GetComponent<Animation> () [kick.name].layer = 3;
		player.GetComponent<Animation> () [punch.name].layer = 3;
		player.GetComponent<Animation> () [death.name].layer = 3;
		player.GetComponent<Animation> () [survive.name].layer = 3;
		player.GetComponent<Animation>().Play (race.name, PlayMode.StopAll);
		Invoke("soundOn", 1.5f);
		string text = PlayerPrefs.GetString ("bikerMesh");
		print (text);
	}

	/// <summary>
	/// Blinks the renderers of the "biker-v3" and "bike_crb" children off and on three times, 0.05
	/// s per change, about 0.3 s in total, and always ends with them visible.
	/// </summary>
	IEnumerator flashPlayer(){
		player.Find ("biker-v3").GetComponent<Renderer> ().enabled = false;
		player.Find ("bike_crb").GetComponent<Renderer> ().enabled = false;
		yield return new WaitForSeconds(0.05f);
		player.Find ("biker-v3").GetComponent<Renderer> ().enabled = true;
		player.Find ("bike_crb").GetComponent<Renderer> ().enabled = true;
		yield return new WaitForSeconds(0.05f);
		player.Find ("biker-v3").GetComponent<Renderer> ().enabled = false;
		player.Find ("bike_crb").GetComponent<Renderer> ().enabled = false;
		yield return new WaitForSeconds(0.05f);
		player.Find ("biker-v3").GetComponent<Renderer> ().enabled = true;
		player.Find ("bike_crb").GetComponent<Renderer> ().enabled = true;
		yield return new WaitForSeconds(0.05f);
		player.Find ("biker-v3").GetComponent<Renderer> ().enabled = false;
		player.Find ("bike_crb").GetComponent<Renderer> ().enabled = false;
		yield return new WaitForSeconds(0.05f);
		player.Find ("biker-v3").GetComponent<Renderer> ().enabled = true;
		player.Find ("bike_crb").GetComponent<Renderer> ().enabled = true;

	}

	/// <summary>
	/// Invoked 1.5 s after wrongway is first set. If the bike still faces the wrong way, it snaps
	/// the player to a fixed heading near 179° yaw, lerps z from this object's own z toward about
	/// 0, and blinks the bike.
	/// </summary>
	void wrongwayOn(){
		if (wrongway) {
			player.localEulerAngles = new Vector3(359.4005f, 179.2074f, Mathf.LerpAngle(transform.localEulerAngles.z, 0.006270825f, (Time.deltaTime*5f)));
			StartCoroutine("flashPlayer");
		}
	}
	void FixedUpdate()
	{
		if(startGame && !lapCompletebool){
			// GameObject.Find runs every physics step while the lap is in progress.
			distance = GameObject.Find ("lapComplete").transform.position.z - transform.position.z;

			if(audioSource!=null){
				// Pitch steps with speed: below 60 it is 1.0, from 60 it is 1.25, and from 120 the
				// third block overrides the second to give 1.5.
				if(transform.GetComponent<Rigidbody>().velocity.magnitude<60f){
					raceSound.GetComponent<AudioSource>().pitch = 1.0f;
					// Volume moves from this object's own AudioSource volume toward 1 by 0.02 per
					// step, so 0.5 becomes 0.52, and the result is written to raceSound.
					raceSound.GetComponent<AudioSource>().volume = Mathf.MoveTowards(GetComponent<AudioSource>().volume, 1, 0.02f);
				}

				if(transform.GetComponent<Rigidbody>().velocity.magnitude>=60f){
					raceSound.GetComponent<AudioSource>().pitch = 1.25f;
					raceSound.GetComponent<AudioSource>().volume = Mathf.MoveTowards(GetComponent<AudioSource>().volume, 1, 0.02f);
				}
				if(transform.GetComponent<Rigidbody>().velocity.magnitude>=120f){
					raceSound.GetComponent<AudioSource>().pitch = 1.5f;
					raceSound.GetComponent<AudioSource>().volume = Mathf.MoveTowards(GetComponent<AudioSource>().volume, 1, 0.02f);
				}
			}

		}
		if(lapCompletebool && startGame)
		{
			jsScript = rearWheel1.GetComponent<WheelSkidmarks>();
			jsScript.enabled = true;

		}
		// Lap end by distance. OnTriggerEnter has a matching path for the lapComplete trigger, and
		// lapcompleted makes sure only the first one to fire runs.
		if(distance<=0f && !lapcompleted && startGame)
		{
			distance=0f;
			lapcompleted = true;
			int initRivalposition = GameObject.Find ("graphics").GetComponent<styleGui> ().totalOpp;
			shiftParticle.SetActive (false);
			shiftParticle2.SetActive (false);
			boostbool = false;
			oneWheel = false;

			// A win needs a position below totalOpp. For example, with totalOpp 3, position 2
			// clears the level and position 3 sets GameOver.
			if(transform.GetComponent<Common>().position < initRivalposition)
			{
				print (transform.GetComponent<Common>().position + " : " + initRivalposition);
				lapCompletebool = true;
				if(playOnce){
					GetComponent<AudioSource>().PlayOneShot(brakeSound);
					playOnce = false;
				}
				camFollow.reverse = true;
				// The sign of localScale.x sets which way the bike faces. Between y -5.495 and
				// 14.035 it is forced positive, and from 14.035 up to 17.645 it is forced
				// negative.
				if(transform.position.y > -5.495418f && transform.position.y < 14.03454f){
					if(transform.localScale.x <= -1.5f){
						transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
					}
				} else if(transform.position.y >= 14.03454){
					if(transform.position.y < 17.64518f ){
						if(transform.localScale.x >= 1.5f){
							transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
						}
					}
				}
				player.GetComponent<Animation>().Play(stunt1.name, PlayMode.StopAll);
				// levelclear runs only after the stunt1 celebration clip has finished.
				Invoke("levelclear", stunt1.length);
			}
			else if(transform.GetComponent<Common>().position >= initRivalposition)
			{
				print (transform.GetComponent<Common>().position + " : " + initRivalposition);
				styleGui.gameMode = "GameOver";
			}
		}
		if(startGame && !crash && !isdead){
			if(flyover){
				if(player.localPosition.z <= 24.8f){
					player.GetComponent<Rigidbody> ().drag = 0f;
					flyover = false;
				}
			}
			if(flyoverStarted){
				// During a flyover, once yaw reaches 35° past z 27, the yaw is forced back to 0
				// with z roll 90.
				if(player.localEulerAngles.y >= 35f ){
					if(player.position.z > 27f){
						player.localEulerAngles = new Vector3 (player.localEulerAngles.x, 0f, 90f);
					}
				}
			}
		}
		// Yaw of 310 or more, or 45 or less, counts as wrong way. The check is scheduled only once
		// per entry. Any angle is either below 315 or above 50, so the else branch clears wrongway
		// whenever yaw lies strictly between 45 and 310.
		if(player.localRotation.eulerAngles.y >=310 || player.localRotation.eulerAngles.y <=45){
			if(!wrongway){
				wrongway = true;
				Invoke("wrongwayOn",1.5f);
			}
		} else if(player.localRotation.eulerAngles.y < 315 || player.localRotation.eulerAngles.y > 50){
			wrongway = false;
		}

		if(crash){
			shiftParticle.SetActive (false);
			shiftParticle2.SetActive (false);
			// Velocity and spin are zeroed on every physics step for as long as the crash lasts.
			player.GetComponent<Rigidbody>().velocity = Vector3.zero;
			player.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

		}

		if(isReversing && !crash && !isdead && startGame){
			// Spawns one smoke object per physics step while reversing.
			Instantiate (smoke, smokePosition.position, Quaternion.identity);
			if(!camFollow.reverse) {
				// Pulls the camera in by 0.015 per step until its distance falls just below 6.5,
				// but only while the reverse camera is not yet active.
				if(GameObject.Find("Main Camera").GetComponent<camFollow>().distance>=6.5f)
					GameObject.Find("Main Camera").GetComponent<camFollow>().distance-=0.015f;
			}
			// The reverse animation and reverse camera start only once the bike is actually moving
			// backward at 1 unit/s or more.
			if(player.GetComponent<Rigidbody>().velocity.z <=-1) {		
				player.GetComponent<Animation>().Play(reverse.name, PlayMode.StopAll);
				camFollow.reverse = true;
			}
		}

		if (oneWheel && !crash && !isdead  && !isAttacking && !isStunting) {
			player.GetComponent<Animation>().Play(boostAnimation.name, PlayMode.StopAll);
		}
		// handleArrow.start promotes startGame only on device builds; this block never sets it in
		// the editor.
		if (Application.isEditor) {
			vertMovement = Input.GetAxisRaw("Vertical");
		} else {

			if(handleArrow.start){
				startGame = true;
			}
			if(startGame && !lapCompletebool && !isdead && !crash)
			{
				for(int i=0; i< Input.touchCount; i++)
				{
					Touch adutch = Input.GetTouch(i);
					// Touch positions have their origin at the bottom left, so y is flipped to
					// match the GUI rects.
					Vector2 temp = new Vector2(adutch.position.x, Screen.height-adutch.position.y);
					if(adutch.phase != TouchPhase.Ended && adutch.phase != TouchPhase.Canceled){

						if(BrakeRect.Contains(temp) && !crash && !isdead && !flyoverStart){

							isReversing = true;
							vertMovement = -0.75f;
							reverseforce = true;
							if(!isdead || !crash){
								if(audioplayOnce)
								{
									GetComponent<AudioSource>().PlayOneShot(brakeSound);
									audioplayOnce = false;

								}
							}



						} else {
						}
						if(rightPunchRect.Contains(temp))
						{
							// The pressed rect is 0.14 of the screen width instead of 0.12, so a
							// held button is drawn larger; it snaps back when the finger leaves.
							rightPunchRect = new Rect(Screen.width * 0.77f, Screen.height * 0.75f, Screen.width * 0.14f, Screen.width * 0.14f);
							if(attackOnce)
							{
								leftPunchbool = true;
								attackOnce = false;
							}
						} else{
							rightPunchRect = new Rect (Screen.width * 0.78f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f);
						}
						// Hits are tested against stuntBtnRect, while stuntRect is the rect drawn
						// in OnGUI. Stunts cannot start during a flyover.
						if(stuntBtnRect.Contains(temp) && !flyoverStarted)
						{
							stuntRect = new Rect (Screen.width * 0.11f, Screen.height * 0.75f, Screen.width * 0.14f, Screen.width * 0.14f);
							if(stuntOnce)
							{
								stuntbool = true;
								stuntOnce = false;
							}
						} else {
							stuntRect = new Rect (Screen.width * 0.12f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f);

						}

						if(rightKickRect.Contains(temp))
						{
							rightKickRect = new Rect(Screen.width * 0.86f, Screen.height * 0.55f, Screen.width * 0.14f, Screen.width * 0.14f);
							if(attackOnce)
							{
								leftAttackbool = true;
								attackOnce = false;
							}

						}else{
							rightKickRect = new Rect (Screen.width * 0.87f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);
						}
						// Holding boost pulls the camera out by 0.015 per step. Once the distance
						// passes 9.5, afterboost is set and the pull stops until cameraScripton is
						// re-armed.
						if(boostRect.Contains(temp) && !crash &&!isdead ){
							boostBtnRect = new Rect (Screen.width * 0.012f, Screen.height * 0.55f, Screen.width * 0.14f, Screen.width * 0.14f);
							boostbool = true;
							if(cameraScripton){
								if(GameObject.Find("Main Camera").GetComponent<camFollow>().distance <= 9.5f){
									GameObject.Find("Main Camera").GetComponent<camFollow>().distance +=0.015f;
								}
								if(GameObject.Find("Main Camera").GetComponent<camFollow>().distance > 9.5f){
									camFollow.afterboost = true;
									cameraScripton = false;
								}
							}
						}else if(Input.touchCount == 1){
							boostBtnRect = new Rect (Screen.width * 0.022f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);
							oneWheel = false;
							boostbool = false;
							shiftParticle.SetActive (false);
							shiftParticle2.SetActive (false);
							cameraScripton = true;
							camFollow.afterboost = true;
						}


					} else {
						
						// On release after reversing, velocity is zeroed once and then the bike
						// rolls forward again, because vertMovement becomes 0.5.
						if(camFollow.reverse && reverseforce){

							player.GetComponent<Rigidbody>().velocity = Vector3.zero;
							reverseforce = false;
						}
						isReversing = false;
						vertMovement = 0.5f;
						reverseforce = true;
						boostbool = false;
						oneWheel = false;
						cameraScripton = true;
						camFollow.afterboost = true;
						shiftParticle.SetActive (false);
						shiftParticle2.SetActive (false);
						// Every button rect is restored to its normal size and every pending input
						// flag is cleared on any finger release.
						rightPunchRect = new Rect (Screen.width * 0.78f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f);
						rightKickRect = new Rect (Screen.width * 0.87f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);
						stuntRect = new Rect (Screen.width * 0.12f, Screen.height * 0.76f, Screen.width * 0.12f, Screen.width * 0.12f);
						boostBtnRect = new Rect (Screen.width * 0.022f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);
						stuntbool = false;
						leftPunchbool = false;
						leftAttackbool = false;
					}
					// Lifting a finger from boost re-arms the camera pull-out for the next boost.
					if(boostRect.Contains(temp) && (adutch.phase == TouchPhase.Ended || adutch.phase == TouchPhase.Canceled)){
						cameraScripton = true;
						camFollow.afterboost = true;
					}
					if(BrakeRect.Contains(temp) && (adutch.phase == TouchPhase.Ended || adutch.phase == TouchPhase.Canceled)){
						// Lifting a finger from the brake area eases the camera out by 0.015, but
						// only while the distance is 8 or less.
						if(GameObject.Find("Main Camera").GetComponent<camFollow>().distance <= 8f){
							GameObject.Find("Main Camera").GetComponent<camFollow>().distance +=0.015f;
						}
					}
				}
			}
			// isReversing follows the sign of vertMovement. A non-negative value also re-arms the
			// brake and crash sounds.
			if (vertMovement < 0 && startGame && !isdead && !crash) {
				isReversing = true;
				reverseforce = true;
			}
			if (vertMovement >= 0 && startGame && !isdead && !crash) {
				isReversing = false;
				audioplayOnce = true;
			}



		}
	}

	/// <summary>
	/// Enables the main camera's follow script and starts it at the current z gap between the
	/// player and the camera.
	/// </summary>
	void camScript()
	{
		((camFollow)GameObject.Find("Main Camera").GetComponent(typeof(camFollow))).enabled = true;	
		camFollow.afterboost = true;
		GameObject.Find("Main Camera").GetComponent<camFollow>().distance = player.position.z - GameObject.Find("Main Camera").transform.position.z;
	}

	private void Update()
	{
		// Race animation is the default. It plays, and the engine sound and forward camera come
		// back, only when no attack, crash, death, lap end, instability, boost, reverse or stunt
		// state holds.
		if (!isAttacking && startGame && !crash && !isdead && !lapCompletebool && !unstability && !oneWheel && !isReversing && !isStunting) {
			player.GetComponent<Animation>().Play(race.name, PlayMode.StopAll);
			raceSound.SetActive (true);
			camFollow.reverse = false;
		}
		// Visual wheel spin in degrees per frame. For example, 300 rpm with a 0.02 s frame gives
		// 300 × 10 × 0.02 = 60°.
		wheelFL.Rotate(0f,0f,frontWheel1.rpm * 10 * Time.deltaTime);
		wheelRL.Rotate(0f,0f,rearWheel1.rpm * 10 * Time.deltaTime);

		if (startGame && !isdead && !crash && !lapCompletebool) {
			for(int i=0; i< Input.touchCount; i++)
			{
				Touch adutch = Input.GetTouch (i);
				if (boostRect.Contains(new Vector2(adutch.position.x, Screen.height-adutch.position.y))) {
						if (adutch.phase == TouchPhase.Ended || adutch.phase == TouchPhase.Canceled) {
						cameraScripton = true;
						camFollow.afterboost = true;
					}
				}
			}
			if(leftPunchbool)
			{
				isAttacking = true;
				// The punch probe gets a Rigidbody and an enabled collider for the length of the
				// clip; punchOn removes the Rigidbody and disables the collider again.
				raycastpunch.gameObject.AddComponent<Rigidbody>();
				raycastpunch.GetComponent<Collider>().enabled = true;
				// Punch turns the bike to face the rival: a rival on the right forces negative x
				// scale, and a rival on the left forces positive. Kick uses the opposite signs.
				if(rivalOnRight)
				{
					if(transform.localScale.x >= 1.5f)
					{
						transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
					}
					
				}
				else if(rivalOnLeft){
					if(transform.localScale.x <= -1.5f)
					{
						transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
					}
					
				}
				player.GetComponent<Animation>().Play(punch.name, PlayMode.StopAll);
				Invoke("punchOn",punch.length);
				leftPunchbool = false;
			}
			if(leftAttackbool)
			{
				leftAttackbool = false;
				isAttacking = true;
				// Same probe setup as the punch, but on the kick probe; attackOn undoes it once
				// the kick clip ends.
				raycastkick.gameObject.AddComponent<Rigidbody>();
				raycastkick.GetComponent<Collider>().enabled = true;
				if(rivalOnRight)
				{
					if(transform.localScale.x <= -1.5f)
					{
						transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
					}
					
				} else if(rivalOnLeft){
					if(transform.localScale.x >= 1.5f)
					{
						transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
						
					}
					
				}
				player.GetComponent<Animation>().Play(kick.name, PlayMode.StopAll);

				Invoke("attackOn", kick.length);

			}
			// Each stunt increments stuntCount. isStunting keeps Update from replacing the clip
			// until stuntOn runs.
			if(stuntbool){
				isStunting = true;
				stuntCount+=1;
				print (stuntCount);
				player.GetComponent<Animation>().Play (oneWheeling.name, PlayMode.StopAll);
				Invoke ("stuntOn", oneWheeling.length);
				stuntbool = false;


			}
			if(boostbool){
				// Boost particles are hidden during attacks and stunts, but the speed and oneWheel
				// still apply.
				if(!isAttacking && !isStunting){
					shiftParticle.SetActive (true);
					shiftParticle2.SetActive (true);
				}
				else if(isAttacking || isStunting){
					shiftParticle.SetActive (false);
					shiftParticle2.SetActive (false);
				}
				speed = 1500f;
				// oneWheel makes FixedUpdate play the boost animation unless an attack or stunt is
				// running.
				oneWheel = true;


			}else{
				speed = 1000f;
			}
		}
	}
	/// <summary>
	/// Ends the stunt state and allows the next stunt touch.
	/// </summary>
	void stuntOn()
	{
		isStunting = false;
		stuntOnce = true;
	}
	/// <summary>
	/// Ends a punch. It re-arms both attacks, and it sets scoreOnce so levelclear will save the
	/// score.
	/// </summary>
	void punchOn()
	{
		scoreOnce = true;
		raycastpunch.GetComponent<Collider>().enabled = false;
		Destroy(raycastpunch.GetComponent<Rigidbody>());
		hitOnce = true;
		isAttacking = false;
		attackOnce = true;
		scoreOnAttack.opponentCrashedonce = true;
		playAnimationOnce = true;
	}
	/// <summary>
	/// Kick counterpart of punchOn, removing the kick probe instead.
	/// </summary>
	void attackOn()
	{
		scoreOnce = true;
		hitOnce = true;
		raycastkick.GetComponent<Collider>().enabled = false;
		Destroy(raycastkick.GetComponent<Rigidbody>());
		isAttacking = false;
		scoreOnAttack.opponentCrashedonce = true;
		attackOnce = true;
		playAnimationOnce = true;
	}

	void OnGUI()
	{
		// Buttons and the warning are drawn only while the race is running and styleGui.gameMode
		// is "Idle".
		if (startGame && !crash && !isdead && !lapCompletebool && styleGui.gameMode==("Idle")) {
			if(wrongway){
				// Keeps the texture's 740:90 aspect. On a 1920-wide screen it is 576 wide and 576
				// × 90 / 740 ≈ 70 tall.
				GUI.DrawTexture(new Rect(Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.3f, (Screen.width * 0.3f * 90)/740), wrongwayTexture); 
			}
			// Acts only in the editor, where touch handling does not run. It starts the kick
			// directly, without checking attackOnce.
			if(GUI.Button(rightKickRect, string.Empty, kickstyle) && Application.isEditor && Application.isEditor){
				isAttacking = true;
				raycastkick.gameObject.AddComponent<Rigidbody>();
				raycastkick.GetComponent<Collider>().enabled = true;
				if(rivalOnRight)
				{
					if(transform.localScale.x <= -1.5f)
					{
						transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
					}
					
				} else if(rivalOnLeft){
					if(transform.localScale.x >= 1.5f)
					{
						transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
						
					}
					
				}
				player.GetComponent<Animation>().Play(kick.name, PlayMode.StopAll);
				Invoke("attackOn", kick.length);
				
				leftAttackbool = false;
			}
			// In the editor a click only sets leftPunchbool; Update then performs the punch.
			if(GUI.Button(rightPunchRect, string.Empty, punchstyle) && Application.isEditor)
			{
				leftPunchbool = true;
				
			}
			// The stunt and boost buttons are only drawn here; their input comes from the touch
			// handling in FixedUpdate.
			if(GUI.Button(stuntRect, string.Empty, stuntstyle))
			{
				
			}
			if(GUI.Button(boostBtnRect, string.Empty, booststyle))
			{

			}
		}
	}

	/// <summary>
	/// Invoked 2 s after entering the flyover trigger; it lets FixedUpdate drop the drag and allows
	/// braking again.
	/// </summary>
	void flyoverOn(){
		flyover = true;
		flyoverStart = false;
	}

	void OnTriggerEnter(Collider col){
		if(col.gameObject.name.Equals("flyoverStart")){
			flyoverStart = true;
			flyoverStarted = true;
			
			// Only Y and Z rotation are frozen, so the bike can move vertically on the ramp.
			player.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			// Drag rises with forward speed. For example, 130 gives drag 1, and 45 gives 0.25.
			// Below 30 the drag is left unchanged.
			if(player.GetComponent<Rigidbody>().velocity.z >= 160f){
				player.GetComponent<Rigidbody> ().drag = 1.25f;
				
			} else if(player.GetComponent<Rigidbody>().velocity.z >= 120f && player.GetComponent<Rigidbody>().velocity.z < 160f){
				player.GetComponent<Rigidbody> ().drag = 1f;
				
			} else if(player.GetComponent<Rigidbody>().velocity.z >= 60f && player.GetComponent<Rigidbody>().velocity.z < 120f){
				player.GetComponent<Rigidbody> ().drag = 0.5f;
				
			} else if(player.GetComponent<Rigidbody>().velocity.z <= 60f && player.GetComponent<Rigidbody>().velocity.z >= 30f){
				player.GetComponent<Rigidbody> ().drag = 0.25f;
				
			}
			Invoke("flyoverOn", 2f);

		}
		if(col.gameObject.name.Equals("flyoverend")){
			flyoverStarted = false;
			flyoverStart = false;
			// Leaving the flyover snaps the bike back to a fixed pose and local z, then restores
			// the usual constraints with vertical position frozen.
			player.localEulerAngles = new Vector3(358.2268f, 0.000135121f, 90.00001f);
			player.localPosition = new Vector3(player.localPosition.x, player.localPosition.y, -3.115486f);
			player.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			player.GetComponent<Rigidbody>().drag = 0f;
		}
		// Trigger-side lap end. It mirrors the distance check in FixedUpdate and also plays
		// lapClearSound on the first pass.
		if(col.gameObject.name.Contains("lapComplete") && !lapcompleted){
			distance=0f;
			lapcompleted = true;
			int initRivalposition = GameObject.Find ("graphics").GetComponent<styleGui> ().totalOpp;
			shiftParticle.SetActive (false);
			shiftParticle2.SetActive (false);
			boostbool = false;
			oneWheel = false;
			
			if(transform.GetComponent<Common>().position < initRivalposition)
			{
				if(playOnce){
					GetComponent<AudioSource>().PlayOneShot(brakeSound);
					GetComponent<AudioSource>().PlayOneShot(lapClearSound);
					playOnce = false;
				}
				print (transform.GetComponent<Common>().position + " : " + initRivalposition);
				lapCompletebool = true;
				if(playOnce){
					GetComponent<AudioSource>().PlayOneShot(brakeSound);
					playOnce = false;
				}
				camFollow.reverse = true;
				if(transform.position.y > -5.495418f && transform.position.y < 14.03454f){
					if(transform.localScale.x <= -1.5f){
						transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
					}
				} else if(transform.position.y >= 14.03454){
					if(transform.position.y < 17.64518f ){
						if(transform.localScale.x >= 1.5f){
							transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
						}
					}
				}
				player.GetComponent<Animation>().Play(stunt1.name, PlayMode.StopAll);
				Invoke("levelclear", stunt1.length);
			}
			else if(transform.GetComponent<Common>().position >= initRivalposition)
			{
				print (transform.GetComponent<Common>().position + " : " + initRivalposition);
				styleGui.gameMode = "GameOver";
			}
		}

	}

	/// <summary>
	/// Invoked after the stunt1 clip. The score is saved only if an attack has finished since the
	/// last save. The best score is saved when it beats the value loaded in Start.
	/// </summary>
	void levelclear(){
		styleGui.gameMode = "LevelComplete";

		if (scoreOnce) {
			PlayerPrefs.SetInt ("score", score);
			PlayerPrefs.Save ();
			scoreOnce = false;
		}

		if (score > high) {
			PlayerPrefs.SetInt ("high", score);
			PlayerPrefs.Save();
		}

	}
	/// <summary>
	/// Invoked after the unstable clip, letting Update return to the race animation.
	/// </summary>
	void unstablebike(){
		unstability = false;
	}

	void OnCollisionEnter(Collision col)
	{

		if(col.gameObject.tag == "attack" || col.gameObject.tag == "Opponent"){
			// A hit counts only when the first contact is not on the backPoint collider, the
			// player is not attacking, and the other object's opponentControl is attacking.
			if(!col.contacts[0].thisCollider.name.Equals("backPoint")){
				if(!isAttacking){
					if(col.gameObject.GetComponent<opponentControl>().isAttacking){
						if(!lapCompletebool){
							if(!crash){
								// Hits taken while already crashed are not counted. The sequence
								// runs 1 and 2 (unstable), then 3 (crash).
								attackCount+=1;
							}
							if(attackCount>=3 && !crash){
								print ("inside crash");
								crash =true;
								// A crash near either side edge (x ≤ -2.8 or x > 7) moves the bike
								// 0.5 inward and turns it to face the track.
								if(transform.position.x <= -2.8f){ 
									if(transform.localScale.x >= 1.5f){
										transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
									}
									print ("insidee"+transform.position);
									transform.position += new Vector3(0.5f,0f,0f);
								}
								if(transform.position.x > 7f){
									if(transform.localScale.x <=-1.5f){
										transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
									}
									print ("insidee" + transform.position);
									transform.position -= new Vector3(0.5f,0f,0f);
								}
								Transform temp = transform.Find ("backPoint");
								BoxCollider back = temp.GetComponent<BoxCollider> ();
								// The crash widens the backPoint box and shifts the front box
								// forward; crashOn restores both values.
								back.center = new Vector3 (-0.94f, -0.32f, back.center.z);
								back.size = new Vector3 (1.69f, back.size.y, back.size.z);
								boostbool = false;
								isReversing = false;
								oneWheel = false;
								player.GetComponent<Rigidbody>().velocity = Vector3.zero;
								player.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
								// Every axis is frozen for the length of the survive clip, then
								// crashOn restores the constraints.
								player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
								player.GetComponent<Animation>().Play (survive.name, PlayMode.StopAll);
								raceSound.SetActive (false);
								if(audioplayOnce){
									GetComponent<AudioSource>().PlayOneShot(surviveSound);
									audioplayOnce = false;
								}
								BoxCollider front = GetComponent<BoxCollider>();
								front.center = new Vector3 (0.46f, front.center.y, front.center.z);
								Invoke ("crashOn", survive.length);
							}
							else if(attackCount < 3 && attackCount > 0 && !crash)
							{
								unstability = true;
								player.GetComponent<Animation>().Play (unstable.name, PlayMode.StopAll);
								Invoke ("unstablebike", unstable.length);
								
							}
							
						}
					}
				}
			}
			// A contact on backPoint while not crashed adds 1.5 to forward velocity.
			if(col.contacts.Length > 0 && col.contacts[0].thisCollider.name.Equals("backPoint") && !crash){
				transform.GetComponent<Rigidbody>().velocity += new Vector3(0f,0f,1.5f);
			}
		}
	}
	/// <summary>
	/// Invoked after the survive clip. It restores the constraints that fit the flyover state,
	/// resets the hit count and returns to the race animation.
	/// </summary>
	void crashOn(){
		if (!flyoverStarted) {
			player.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		}
		if (flyoverStarted) {
			player.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		}
		attackCount = 0;
		audioplayOnce = true;
		crash = false;
		isReversing = false;
		player.GetComponent<Animation>().Play (race.name, PlayMode.StopAll);
		raceSound.SetActive (true);
		Transform temp = transform.Find ("backPoint");
		BoxCollider back = temp.GetComponent<BoxCollider> ();
		// Restores the backPoint and front box values that were changed when the crash began.
		back.center = new Vector3 (0.16f, back.center.y, back.center.z);
		back.size = new Vector3 (0.29f, back.size.y, back.size.z);
		BoxCollider front = GetComponent<BoxCollider>();
		front.center = new Vector3 (0.02f, front.center.y, front.center.z);
	}

}
