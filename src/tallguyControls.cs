/*
 * Controls the player's rider and bike in a touch-driven race, turning screen touches (or the
 * editor's Vertical axis) into braking, reversing, punch, kick, stunt and boost. FixedUpdate reads
 * touches into request flags and latches, and Update consumes those flags to play animations, arm
 * hitboxes and set speed. Invoke callbacks named after each action clear the busy flags once the
 * matching clip's length has passed, so most actions run for exactly one animation. Collisions
 * with attacking opponents count hits until a crash freezes the bike, and crashOn later restores
 * it. The lap ends through either the distance check or the lapComplete trigger, and
 * Common.position compared with graphicsStyle.totalOpp chooses level clear or game over.
 */
using System;
using UnityEngine;
using System.Collections;

public class tallguyControls : MonoBehaviour
{
	/// <summary>
	/// Skidmark component on rearWheel1, fetched and enabled on every physics step once a winning
	/// lap has finished.
	/// </summary>
	WheelSkidmarks jsScript ;
	public GameObject smoke;
	public Transform smokePosition ;
	/// <summary>
	/// Assigned only in soundOn, and only when the sound setting allows playback.
	/// </summary>
	public static AudioSource audioSource;
	/// <summary>
	/// This and hitOnce are set true in Start, punchOn and attackOn, and this script never sets
	/// them false.
	/// </summary>
	public static bool  playAnimationOnce = false;
	public static bool hitOnce = false;

	public AudioClip lapClearSound;
	/// <summary>
	/// Set by flyoverOn two seconds after the flyoverStart trigger; FixedUpdate clears it and
	/// zeroes drag once player.localPosition.z drops to 24.8 or below.
	/// </summary>
	bool flyover = false;
	/// <summary>
	/// Lets a touch release zero the reversing velocity only once per reverse.
	/// </summary>
	bool reverseforce;
	/// <summary>
	/// Cycles 1,2,3,4,1,… in Update to pick which stunt clip plays next.
	/// </summary>
	int stuntCount = 0 ;
	/// <summary>
	/// Guards lap-end handling so it runs once; unlike lapCompletebool, it is also set on a losing
	/// finish.
	/// </summary>
	bool lapcompleted = false;
	public static int cash = 0;
	public static int high = 0;
	public static int score = 0;
	public Transform player;
	/// <summary>
	/// 1000 normally and 1500 while boostbool holds, rewritten every Update during play.
	/// </summary>
	public static float speed;
	public static bool scoreOnce = false;
	/// <summary>
	/// Z gap from this object to the "lapComplete" object; reaching 0 or less ends the lap.
	/// </summary>
	public static float distance;
	public GameObject raceSound;
	public GameObject shiftParticle;
	public GameObject shiftParticle2;
	/// <summary>
	/// Hits taken from attacking opponents; the third crashes the bike and crashOn resets it to 0.
	/// </summary>
	public static int attackCount;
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
	public AnimationClip stunt2;
	public AnimationClip stunt3;
	public AnimationClip stunt1;
	public WheelCollider rearWheel1;
	/// <summary>
	/// Touch areas in GUI coordinates (origin top-left), sized from screen fractions in Start so
	/// they scale with resolution.
	/// </summary>
	Rect BrakeRect;
	Rect stuntRect;
	Rect stuntBtnRect;
	Rect boostRect;
	Rect boostBtnRect;
	Rect rightPunchRect;
	Rect rightKickRect;
	Rect rightKickBtnRect;
	Rect skipRect;
	/// <summary>
	/// -0.75 while the brake area is held and 0.5 after release; its sign decides isReversing at
	/// the end of FixedUpdate.
	/// </summary>
	float vertMovement = 0;
	/// <summary>
	/// Limits the brake and survive sounds to one per press or crash; re-armed when vertMovement is
	/// not negative and in crashOn.
	/// </summary>
	bool audioplayOnce;
	/// <summary>
	/// This, punchOnce and stuntOnce are latches so a held touch issues one request; setter,
	/// attackOn, punchOn and stuntOn re-arm them.
	/// </summary>
	bool attackOnce;
	/// <summary>
	/// This, leftAttackbool and stuntbool are requests raised by input and consumed and cleared by
	/// Update on the next frame.
	/// </summary>
	bool leftPunchbool = false;
	bool leftAttackbool = false;
	bool stuntbool = false;
	/// <summary>
	/// True from the flyoverStart trigger until flyoverOn or flyoverend; while set, the brake area
	/// is ignored.
	/// </summary>
	bool flyoverStart = false;
	bool stuntOnce;
	bool punchOnce;

	public AudioClip brakeSound;
	public AudioClip surviveSound;
	public AudioClip deathSound;
	/// <summary>
	/// Allows the boost touch to widen the camera distance; cleared once that distance passes 9.5,
	/// and re-enabled on any release.
	/// </summary>
	bool cameraScripton;
	bool isStunting = false;
	bool wrongway = false;
	public static bool isReversing = false;
	public static bool lapCompletebool = false;
	public static bool rivalOnLeft = false;
	public static bool rivalOnRight = false;
	public static bool isdead = false;
	public static bool startGame = false;
	public static bool boostbool = false;
	public Transform raycastpunch;
	public Transform raycastkick;
	public GUIStyle stuntstyle;
	public GUIStyle booststyle;
	public GUIStyle punchstyle;
	public GUIStyle kickstyle;
	public GUIStyle skipstyle;
	public Texture2D wrongwayTexture;
	public Texture2D skipTexture;
	public bool isAttacking = false;
	public bool crash = false ;
	public bool oneWheel = false;
	bool flyoverStarted = false;
	/// <summary>
	/// Makes the finish brake sound play once even though the lap end has two detection paths.
	/// </summary>
	bool playOnce=true;
	/// <summary>
	/// Set for the length of the unstable clip after a non-crashing hit, which keeps Update from
	/// replaying the race clip over it.
	/// </summary>
	bool unstability = false;

	/// <summary>
	/// Invoked 1.5 s after Start; a stored "SoundOff" of 0, which is also what GetInt returns for a
	/// missing key, starts playback, anything else pauses it.
	/// </summary>
	private void soundOn(){

		if (PlayerPrefs.GetInt("SoundOff") == 0 ) {
			
			audioSource = (AudioSource)GetComponent (typeof(AudioSource));
			GetComponent<AudioSource> ().playOnAwake = true;
			AudioListener.volume = 1.0f;
			GetComponent<AudioSource> ().Play ();

		} else {
			GetComponent<AudioSource> ().Pause ();
		}



	}

	/// <summary>
	/// Static fields keep their values when a scene reloads, so each run resets the shared flags
	/// here before play starts.
	/// </summary>
	void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		lapcompleted = false;
		startGame = false;
		boostbool = false;
		stuntCount = 0;
		isAttacking = false;
		crash = false ;
		isdead = false;
		lapCompletebool = false;
		attackOnce = true;
		punchOnce = true;
		stuntOnce = true;
		reverseforce = true;
		hitOnce = true;
		isReversing = false;
		attackCount = 0;
		score = 0;
		cash = 0;
		// high and cash come from PlayerPrefs; score is seeded from the same stored key as cash.
		high = PlayerPrefs.GetInt ("high");
		cash = PlayerPrefs.GetInt ("cash");
		score = PlayerPrefs.GetInt ("cash");
		speed = 1000;
		// The brake area is a band from 34% to 69% of the width over nearly the full height; the
		// buttons are squares sized from width, e.g. on 1280x720 stuntRect is (153.6, 547.2,
		// 153.6, 153.6).
		BrakeRect = new Rect(Screen.width * 0.34F, 10, Screen.width * 0.35F,Screen.height);
		stuntRect = new Rect(Screen.width * 0.12F , Screen.height * 0.76F, Screen.width * 0.12F , Screen.width * 0.12F );
		stuntBtnRect = new Rect(Screen.width * 0.12F , Screen.height * 0.78F, Screen.width * 0.12F , Screen.width * 0.11F );
		boostRect = new Rect(Screen.width * 0.022F, Screen.height * 0.56F,Screen.width * 0.12F ,Screen.width * 0.1F );
		boostBtnRect = new Rect(Screen.width * 0.022F, Screen.height * 0.56F,Screen.width * 0.12F ,Screen.width * 0.12F );
		rightKickRect = new Rect(Screen.width * 0.87F, Screen.height * 0.56F, Screen.width * 0.12F, Screen.width * 0.12F );
		rightPunchRect = new Rect(Screen.width * 0.78F, Screen.height * 0.76F, Screen.width * 0.12F, Screen.width * 0.12F );
		// Height keeps a 365:59 width-to-height ratio: on a 1280-wide screen the width is 384 and
		// the height is 384*59/365 ≈ 62.1.
		skipRect = new Rect (Screen.width * 0.65f, Screen.height *0.78f, Screen.width * 0.3f, (Screen.width * 0.3f) * 59 / 365);


		// Legacy Animation gives higher layers precedence: idle 0, race 1, reverse 2, and the
		// attack, death and survive clips 3.
		player.GetComponent<Animation> ()[idle.name].layer = 0;

		player.GetComponent<Animation> ()[race.name].layer = 1;

		player.GetComponent<Animation> ()[reverse.name].layer = 2;

		player.GetComponent<Animation> ()[kick.name].layer = 3;
		player.GetComponent<Animation> ()[punch.name].layer = 3;
		player.GetComponent<Animation> ()[death.name].layer = 3;
		player.GetComponent<Animation> ()[survive.name].layer = 3;
		player.GetComponent<Animation> ().Play (race.name, PlayMode.StopAll);
		Invoke("soundOn",1.5f); 

		// The stored "bikerMesh" string is a Resources path; if nothing loads there, the `as
		// Texture` cast yields null and the rider's texture is cleared.
		string a = PlayerPrefs.GetString ("bikerMesh");
		print (a);
		transform.Find("biker-v3").transform.GetComponent<Renderer>().material.mainTexture =  Resources.Load(a) as Texture;
	}

	/// <summary>
	/// Blinks both the rider and bike renderers off and on three times at 0.05 s steps, about 0.25
	/// s in all, and always ends with both visible.
	/// </summary>
	IEnumerator flashPlayer () {
		player.Find("biker-v3").GetComponent<Renderer>().enabled = false;
		player.Find("bike_crb").GetComponent<Renderer>().enabled = false;
		yield return new WaitForSeconds(0.05f);

		player.Find("biker-v3").GetComponent<Renderer>().enabled = true;
		player.Find("bike_crb").GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds(0.05f);

		player.Find("biker-v3").GetComponent<Renderer>().enabled = false;
		player.Find("bike_crb").GetComponent<Renderer>().enabled = false;
		yield return new WaitForSeconds(0.05f);

		player.Find("biker-v3").GetComponent<Renderer>().enabled = true;
		player.Find("bike_crb").GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds(0.05f);

		player.Find("biker-v3").GetComponent<Renderer>().enabled = false;
		player.Find("bike_crb").GetComponent<Renderer>().enabled = false;
		yield return new WaitForSeconds(0.05f);

		player.Find("biker-v3").GetComponent<Renderer>().enabled = true;
		player.Find("bike_crb").GetComponent<Renderer>().enabled = true;

	}
	/// <summary>
	/// Runs 1.5 s after an upside-down tilt is seen; if the tilt is still flagged, it stands the
	/// player upright and blinks it.
	/// </summary>
	void wrongwayOn(){
		if (wrongway) {
			player.localEulerAngles = new Vector3(359.4005f, 0, 90f);
			StartCoroutine("flashPlayer");

		}
	}
	void FixedUpdate(){
		if (startGame && !lapCompletebool) {
			// Uses GameObject.Find on every physics step and freezes distance once a winning lap
			// has been recorded.
			distance = GameObject.Find ("lapComplete").transform.position.z - transform.position.z;
		}
		// The startGame guard matters because distance is 0 before the first measurement, which
		// would otherwise end the lap immediately.
		if (distance <= 0 && !lapcompleted && startGame) {
			distance = 0;
			lapcompleted =  true;
		
			// Winning needs Common.position below totalOpp: with totalOpp 3, a position of 2
			// clears the level, while 3 or more sets gameMode to "GameOver".
			int oppPosition = GameObject.Find("graphics").GetComponent<graphicsStyle>().totalOpp;



			shiftParticle.SetActive(false);
			shiftParticle2.SetActive(false);
			boostbool = false;
			oneWheel = false;

			if(transform.GetComponent<Common>().position < oppPosition){
				print (transform.GetComponent<Common>().position +" : "+oppPosition);
				lapCompletebool = true;


				
				if (playOnce) {
					GetComponent<AudioSource> ().PlayOneShot (brakeSound);
					playOnce = false;
				
				}
				camFollow.reverse = true;



				// Faces the player by height band: for y in (-5.495418, 14.03454) a scale.x of -2
				// becomes 2, and for y in [14.03454, 17.64518) a scale.x of 2 becomes -2.
				if (transform.position.y > -5.495418f && transform.position.y < 14.03454f) {
					if (transform.localScale.x <= -1.5f) {
						Vector3 x = transform.localScale;
						x.x *= -1;
						transform.localScale = x;
						
					}
				}
				
				if (transform.position.y >= 14.03454 && transform.position.y < 17.64518f) {
					if (transform.localScale.x >= 1.5f) {
						Vector3 x = transform.localScale;
						x.x *= -1;
						transform.localScale = x;
						
					}
				}
				
				player.GetComponent<Animation>().Play(stunt1.name,PlayMode.StopAll);

				// levelclear waits for the finish stunt clip to play out before switching
				// gameMode.
				Invoke("levelclear",stunt1.length);
			}

			else if(transform.GetComponent<Common>().position >= oppPosition){
				print (transform.GetComponent<Common>().position +" : "+oppPosition);
				graphicsStyle.gameMode = "GameOver";
			}

		}

		
		if (lapCompletebool && startGame) {
			jsScript = rearWheel1.GetComponent<WheelSkidmarks> ();
			jsScript.enabled = true;
		}
		
		
		
		if (startGame && !crash && !isdead) {

			// The drag set on entering the flyover slows the bike until it falls back to local z
			// 24.8, then drag returns to 0.
			if (flyover) {
				if (player.localPosition.z <= 24.8f) {
					player.GetComponent<Rigidbody> ().drag = 0;
					flyover = false;
				}

			}
			// During a flyover, a yaw of 35° or more past world z 27 is snapped back to 0 yaw.
			if (flyoverStarted) {
				if (player.localEulerAngles.y >= 35f) {
					if (player.position.z > 27) {
						player.localEulerAngles = new Vector3 (player.localEulerAngles.x, 0f, 90);
					
					}

				}
			}
			
		}

		// eulerAngles.z lies in [0, 360), so 270 or more counts as flipped; the Invoke is
		// scheduled once per flip, and wrongway clears when the angle drops below 270.
		if (player.localRotation.eulerAngles.z >= 270) {
			if (!wrongway) {
				wrongway = true;
				Invoke ("wrongwayOn", 1.5f);
				
			}
		} else if (player.localRotation.eulerAngles.z < 270) {
			wrongway = false;
		}
		
		// While crashed, velocity and spin are zeroed every physics step, so nothing moves the
		// bike until crashOn.
		if (crash) {

			shiftParticle.SetActive(false);
			shiftParticle2.SetActive(false);
			
			player.GetComponent<Rigidbody> ().velocity = Vector3.zero;
			player.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
			
		}
		
		if (isReversing && !crash && !isdead && startGame) {
			// Spawns one smoke object per physics step while reversing and eases the camera in by
			// 0.015 per step until its distance falls below 6.5.
			Instantiate (smoke, smokePosition.position, Quaternion.identity);
			if (!camFollow.reverse){
				if(GameObject.Find ("Main Camera").GetComponent<camFollow>().distance >= 6.5f)
				GameObject.Find ("Main Camera").GetComponent<camFollow>().distance -= 0.015f;
			}
			
			// The reverse clip starts only once the bike actually moves backwards at 1 unit/s or
			// more, not merely when the brake is held.
			if (player.GetComponent<Rigidbody>().velocity.z <= -1f) {
				player.GetComponent<Animation> ().Play (reverse.name, PlayMode.StopAll);
				camFollow.reverse = true;
			}
			
		}
		// Replays the boost clip each step while one-wheeling, unless an attack, stunt, crash or
		// death takes priority.
		if (oneWheel && !crash && !isdead && !isAttacking && !isStunting) {
			player.GetComponent<Animation>().Play(boostAnimation.name,PlayMode.StopAll);
		}
		
		// In the editor only the Vertical axis is read, so startGame is not set from
		// handleArrow.start here.
		if (UnityEngine.Application.isEditor) {
			
			vertMovement = Input.GetAxisRaw ("Vertical");
		} else {
			if(handleArrow.start){
				startGame = true;
			}
			if (startGame && !lapCompletebool && !isdead && !crash) {
				for (int i = 0; i < Input.touchCount; ++i) {
				
					Touch touch = Input.GetTouch (i);
					// touch.position has y going up and the rects y going down, hence the flip.
					Vector2 guiTouchPos = new Vector2 (touch.position.x, Screen.height - touch.position.y);

					
					// Each touch is handled by phase: touches still held run the press branch, and
					// Ended or Canceled touches run the release branch.
					if (touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended) {

						if (BrakeRect.Contains (guiTouchPos) && !crash && !isdead && !flyoverStart) {
							isReversing = true;
							vertMovement = -0.75f;
							reverseforce = true;
							if (!isdead || !crash) {
								if (audioplayOnce) {
									GetComponent<AudioSource> ().PlayOneShot (brakeSound);
									audioplayOnce = false;
								}
								
							}
						}
						
						// A pressed button grows from 12% to 14% of the width and is nudged up and
						// left to stay centred; it returns to normal when this touch is outside
						// it.
						if (rightPunchRect.Contains (guiTouchPos)) {
							rightPunchRect=new Rect(Screen.width * 0.77F,Screen.height * 0.75F,Screen.width * 0.14F,Screen.width * 0.14F);
							if(punchOnce){
								leftPunchbool = true;
								punchOnce = false;
								// setter re-arms all three latches after punch.length, so a stunt
								// latch is also freed by a punch.
								Invoke("setter",punch.length);
							}
						} else {
							rightPunchRect = new Rect(Screen.width * 0.78F, Screen.height * 0.76F, Screen.width * 0.12F, Screen.width * 0.12F );
						}
						// Stunts cannot be requested during a flyover; stuntOnce stays false until
						// stuntOn runs at the end of the stunt clip.
						if (stuntBtnRect.Contains (guiTouchPos) && !flyoverStarted) {
							stuntRect=new Rect(Screen.width * 0.11F,Screen.height * 0.75F,Screen.width * 0.14F,Screen.width * 0.14F);
							if(stuntOnce){
								stuntbool = true;
								stuntOnce = false;
								
							}
						} else {
							stuntRect = new Rect(Screen.width * 0.12F , Screen.height * 0.76F, Screen.width * 0.12F , Screen.width * 0.12F );
						}
						if (rightKickRect.Contains (guiTouchPos)) {
							rightKickRect=new Rect(Screen.width * 0.86F,Screen.height * 0.55F,Screen.width * 0.14F,Screen.width * 0.14F);
							if(attackOnce){
								leftAttackbool = true;
								attackOnce = false;
								Invoke("setter",kick.length);
							}
						} else {
							rightKickRect = new Rect(Screen.width * 0.87F, Screen.height * 0.56F, Screen.width * 0.12F, Screen.width * 0.12F );
						}
						// Holding boost while boosting widens the camera by 0.015 per step; once
						// the distance passes 9.5, control returns to camFollow through
						// afterboost.
						if (boostRect.Contains (guiTouchPos) && !crash && !isdead) {
							if (boostbool && cameraScripton) {
								
								if (GameObject.Find("Main Camera").GetComponent<camFollow>().distance <= 9.5f){
									GameObject.Find("Main Camera").GetComponent<camFollow>().distance += 0.015f;
									
								}
								if(GameObject.Find("Main Camera").GetComponent<camFollow>().distance > 9.5f){
									camFollow.afterboost = true;
									cameraScripton = false;
									
								}
							}
						} else if (Input.touchCount == 1) {
							oneWheel = false;
							boostbool=false;
							
							shiftParticle.SetActive(false);
							shiftParticle2.SetActive(false);
							
							cameraScripton = true;
							camFollow.afterboost = true;
							
						}
						
						
						
					} else {
						// On release after a camera reverse, the backward velocity is zeroed once;
						// reverseforce goes false and is re-armed right after.
						if (camFollow.reverse && reverseforce) {
							player.GetComponent<Rigidbody>().velocity = Vector3.zero;
							reverseforce = false;
						
						}
						
						isReversing = false;
						vertMovement = 0.5f;
						reverseforce = true;
						
						boostbool=false;
						oneWheel = false;
						cameraScripton = true;
						camFollow.afterboost = true;
						
						shiftParticle.SetActive(false);
						shiftParticle2.SetActive(false);
						
						rightPunchRect = new Rect(Screen.width * 0.78F, Screen.height * 0.76F, Screen.width * 0.12F, Screen.width * 0.12F );
						rightKickRect = new Rect(Screen.width * 0.87F, Screen.height * 0.56F, Screen.width * 0.12F, Screen.width * 0.12F );
						stuntRect = new Rect(Screen.width * 0.12F , Screen.height * 0.76F, Screen.width * 0.12F , Screen.width * 0.12F );
						
						stuntbool = false;
						leftPunchbool = false;
						leftAttackbool = false;
						
					}
					// Lifting off the boost area hands camera distance back to camFollow and
					// re-enables the boost zoom.
					if (boostRect.Contains (guiTouchPos) && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)) {
						cameraScripton = true;
						camFollow.afterboost = true;
						
						
						
					}

					// Lifting off the brake area eases the camera back out by 0.015, up to a
					// distance of 8.
					if (BrakeRect.Contains (guiTouchPos) && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)) {
						if (GameObject.Find ("Main Camera").GetComponent<camFollow>().distance <= 8f)
							GameObject.Find ("Main Camera").GetComponent<camFollow>().distance += 0.015f;
						
						
					}
				}

				
			}
			// A negative vertMovement means reversing; otherwise the brake sound latch is re-armed
			// for the next press.
			if (vertMovement < 0 && startGame && !isdead && !crash ) {
				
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
	/// Enables camFollow and starts its distance at the current z gap between the player and the
	/// camera, so the camera does not jump.
	/// </summary>
	void camScript () {

		GameObject.Find ("Main Camera").GetComponent<camFollow> ().enabled = true;	
		camFollow.afterboost = true;
		GameObject.Find ("Main Camera").GetComponent<camFollow>().distance = player.position.z - GameObject.Find ("Main Camera").transform.position.z;

	}
	/// <summary>
	/// Re-arms the punch, kick and stunt latches together.
	/// </summary>
	void setter (){
		attackOnce = true;
		punchOnce = true;
		stuntOnce = true;
	}
	void Update(){
		// The race clip and sound are the fallback whenever no attack, stunt, boost, reverse,
		// wobble, crash or finish state holds.
		if(!isAttacking && startGame && !crash && !isdead && !lapCompletebool && !unstability && !oneWheel && !isReversing && !isStunting){
			player.GetComponent<Animation>().Play(race.name,PlayMode.StopAll);
			raceSound.SetActive(true);
			
			camFollow.reverse = false;
			
		}
		if (startGame && !isdead && !crash && !lapCompletebool) {
			for (int i = 0; i < Input.touchCount; ++i) {



				Touch touch = Input.GetTouch (i);
				// Repeats the boost-release handling from FixedUpdate, so a release is also caught
				// at frame rate.
				if (boostRect.Contains (new Vector2 (touch.position.x, Screen.height - touch.position.y))) {
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
						cameraScripton = true;
						camFollow.afterboost = true;
						
						
						
					}
				}
			}
			
			
			
			
			if (leftPunchbool) {
				// The Rigidbody added to the punch hitbox lets its collider register contacts;
				// punchOn disables the collider and destroys that Rigidbody after the clip.
				isAttacking = true;
				raycastpunch.gameObject.AddComponent<Rigidbody> ();
				raycastpunch.GetComponent<Collider> ().enabled = true;
				// A rival on the right makes scale.x negative for a punch, and a rival on the left
				// makes it positive; the kick below flips the opposite way.
				if (rivalOnRight) {
					if (transform.localScale.x >= 1.5f) {
						Vector3 x = transform.localScale;
						x.x *= -1;
						transform.localScale = x;
						
					}
					
				} else if (rivalOnLeft) {
					if (transform.localScale.x <= -1.5f) {
						Vector3 x = transform.localScale;
						x.x *= -1;
						transform.localScale = x;
						
					}
					
				}
				
				
				player.GetComponent<Animation> ().Play (punch.name, PlayMode.StopAll);
				Invoke ("punchOn", punch.length);
				leftPunchbool = false;
				
			}
			
			
			if (leftAttackbool) {
				leftAttackbool = false;
				
				isAttacking = true;
				raycastkick.gameObject.AddComponent<Rigidbody> ();
				raycastkick.GetComponent<Collider> ().enabled = true;
				if (rivalOnRight) {
					if (transform.localScale.x <= -1.5f) {
						
						Vector3 x = transform.localScale;
						x.x *= -1;
						transform.localScale = x;
						
						
					}
					
				} else if (rivalOnLeft) {
					if (transform.localScale.x >= 1.5f) {
						Vector3 x = transform.localScale;
						x.x *= -1;
						transform.localScale = x;
						
					}
					
				}
				
				player.GetComponent<Animation> ().Play (kick.name, PlayMode.StopAll);
				
				
				
				Invoke ("attackOn", kick.length);
				
				
				
				
				
			}
			
			
			if (stuntbool) {
				isStunting = true;
				stuntCount = stuntCount + 1;
				print (stuntCount);
				// Wrapping at 5 gives the cycle 1 oneWheeling, 2 stunt1 (with the height-band
				// facing), 3 stunt2, 4 stunt3.
				if (stuntCount >= 5)
					stuntCount = 1;
				if (stuntCount == 1) {
					
					player.GetComponent<Animation>().Play(oneWheeling.name,PlayMode.StopAll);
					Invoke("stuntOn",oneWheeling.length);
				}
				
				else if (stuntCount == 2) {
					
					if (transform.position.y > -5.495418f && transform.position.y < 14.03454f) {
						if (transform.localScale.x <= -1.5f) {
							
							Vector3 x = transform.localScale;
							x.x *= -1;
							transform.localScale = x;
							
							
						}
					}
					if (transform.position.y >= 14.03454 && transform.position.y < 17.64518f) {
						if (transform.localScale.x >= 1.5f) {
							
							Vector3 x = transform.localScale;
							x.x *= -1;
							transform.localScale = x;
							
							
						}
					}
					
					player.GetComponent<Animation>().Play(stunt1.name,PlayMode.StopAll);
					Invoke("stuntOn",stunt1.length);
				}
				else if(stuntCount ==3){
					
					player.GetComponent<Animation>().Play(stunt2.name,PlayMode.StopAll);
					Invoke("stuntOn",stunt2.length);
				}
				else if(stuntCount ==4){
					
					player.GetComponent<Animation>().Play(stunt3.name,PlayMode.StopAll);
					Invoke("stuntOn",stunt3.length);
				}
				stuntbool = false;
				
			}
			if (boostbool) {
				// Boost particles show only when neither attacking nor stunting, but speed 1500
				// and oneWheel are set every frame regardless.
				if(!isAttacking && !isStunting){
				
			
				shiftParticle.SetActive(true);
				shiftParticle2.SetActive(true);
			}
				else if(isAttacking||isStunting){
					
					shiftParticle.SetActive(false);
					shiftParticle2.SetActive(false);
					
				}
				speed = 1500;
				oneWheel = true;
			} else {
				speed = 1000;
			}

		}
		
	}
	void stuntOn(){
		isStunting = false;
		stuntOnce = true;
		
	}
	/// <summary>
	/// Ends the punch window: disarms the hitbox, frees isAttacking, re-arms the punch latch, and
	/// sets the flags that allow the next score and hit.
	/// </summary>
	void punchOn(){
		scoreOnce = true;
		raycastpunch.GetComponent<Collider> ().enabled = false;
		Destroy (raycastpunch.GetComponent<Rigidbody> ());
		hitOnce = true;
		isAttacking = false;
		punchOnce = true;
		scoreOnAttack.opponentCrashedonce = true;
		playAnimationOnce = true;
		
		
	}
	/// <summary>
	/// Same as punchOn, but for the kick hitbox and its latch.
	/// </summary>
	void attackOn(){
		scoreOnce = true;
		hitOnce = true;
		raycastkick.GetComponent<Collider> ().enabled = false;
		
		Destroy (raycastkick.GetComponent<Rigidbody> ());
		
		isAttacking = false;
		scoreOnAttack.opponentCrashedonce = true;
		attackOnce = true;
		
		playAnimationOnce = true;
		
	}
	void OnGUI(){

		if (startGame && !crash && !isdead && !lapCompletebool) {

			// Buttons draw only while gameMode is "Idle"; on devices the touch loop handles input,
			// so the button handlers act only in the editor.
			GUI.depth = (1);
			if(graphicsStyle.gameMode == "Idle"){
				
				if (wrongway) {
					GUI.DrawTexture(new Rect(Screen.width * 0.4f,Screen.height *0.4f,Screen.width *0.3f,(Screen.width *0.3f) * 90/740),wrongwayTexture);
				}
				
				
				
				// In the editor the kick is carried out inline instead of through leftAttackbool
				// and Update.
				if (GUI.Button (rightKickRect, "",kickstyle)) {
					if(UnityEngine.Application.isEditor){
					isAttacking = true;
					raycastkick.gameObject.AddComponent<Rigidbody> ();
					raycastkick.GetComponent<Collider> ().enabled = true;
					if (rivalOnRight) {
						if (transform.localScale.x <= -1.5f) {
							
							Vector3 x = transform.localScale;
							x.x *= -1;
							transform.localScale = x;
							
							
						}
						
					} else if (rivalOnLeft) {
						if (transform.localScale.x >= 1.5f) {
							Vector3 x = transform.localScale;
							x.x *= -1;
							transform.localScale = x;
							
						}
						
					}
					
					player.GetComponent<Animation> ().Play (kick.name, PlayMode.StopAll);
					
					
					
					Invoke ("attackOn", kick.length);
					
					leftAttackbool = false;
					}
				}
				if (GUI.Button (rightPunchRect, "",punchstyle)) {
					if(UnityEngine.Application.isEditor)
					leftPunchbool = true;
				}
				if (GUI.Button (stuntRect, "",stuntstyle)) {
					
				}
			}
		}
		
		if (startGame && crash && !lapCompletebool) {
			// Skipping a crash costs 100 score, e.g. 250 becomes 150, and runs crashOn at once
			// after cancelling the pending one.
			if (score >= 100){
				if(GUI.Button(skipRect, "",skipstyle)){
						CancelInvoke ("crashOn");
						Invoke ("crashOn", 0f);
					score-=100;
					StartCoroutine("flashPlayer");
				}
			}
		}

	}
	void flyoverOn(){
		flyover = true;
		flyoverStart = false;
		
	}
	
	void OnTriggerEnter (Collider col){
		// Entry speed sets the flyover drag: 130 gives 1, 45 gives 0.25, and below 30 the drag is
		// left unchanged.
		if(col.gameObject.name.Equals("flyoverStart")){
			flyoverStart= true;
			flyoverStarted = true;
			player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			if(player.GetComponent<Rigidbody>().velocity.z >= 160f){
				player.GetComponent<Rigidbody>().drag = 1.25f;
			} else if(player.GetComponent<Rigidbody>().velocity.z >= 120f && player.GetComponent<Rigidbody>().velocity.z < 160f){
				player.GetComponent<Rigidbody>().drag = 1f;
			} else if(player.GetComponent<Rigidbody>().velocity.z >= 60f && player.GetComponent<Rigidbody>().velocity.z < 120f){
				player.GetComponent<Rigidbody>().drag = 0.5f;
			} else if(player.GetComponent<Rigidbody>().velocity.z <= 60f && player.GetComponent<Rigidbody>().velocity.z >= 30f){
				player.GetComponent<Rigidbody>().drag = 0.25f;
			}
			Invoke("flyoverOn",2f);
			
		}
		if (col.gameObject.name.Equals("flyoverend")) {
			flyoverStarted = false;
			flyoverStart = false;
			// Leaving the flyover restores the fixed pose, local z and constraints, and removes
			// drag.
			player.localEulerAngles = new Vector3 (358.2268f , 0.000135121f , 90.00001f);
			player.localPosition = new Vector3 (player.localPosition.x , player.localPosition.y , -3.115486f);
			player.GetComponent<Rigidbody>().constraints = 	 RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			player.GetComponent<Rigidbody>().drag = 0;
			
			
		}
		
		
		
		// Uses Contains rather than Equals, so any object whose name includes "lapComplete" ends
		// the lap, with the same win test as FixedUpdate.
		if (col.gameObject.name.Contains("lapComplete")) {
			distance = 0;
			lapcompleted =  true;
			int oppPosition = GameObject.Find("graphics").GetComponent<graphicsStyle>().totalOpp;
			
			
			
			shiftParticle.SetActive(false);
			shiftParticle2.SetActive(false);
			boostbool = false;
			oneWheel = false;
			
			if(transform.GetComponent<Common>().position < oppPosition){
				
				if (playOnce) {
					GetComponent<AudioSource> ().PlayOneShot (brakeSound);
					GetComponent<AudioSource> ().PlayOneShot (lapClearSound);
					playOnce = false;
				}
				print (transform.GetComponent<Common>().position +" : "+oppPosition);
				lapCompletebool = true;
				if (playOnce) {
					GetComponent<AudioSource> ().PlayOneShot (brakeSound);
					playOnce = false;
					
				}
				camFollow.reverse = true;
				
				
				
				if (transform.position.y > -5.495418f && transform.position.y < 14.03454f) {
					if (transform.localScale.x <= -1.5f) {
						Vector3 x = transform.localScale;
						x.x *= -1;
						transform.localScale = x;
						
					}
				}
				
				if (transform.position.y >= 14.03454 && transform.position.y < 17.64518f) {
					if (transform.localScale.x >= 1.5f) {
						Vector3 x = transform.localScale;
						x.x *= -1;
						transform.localScale = x;
						
					}
				}
				
				player.GetComponent<Animation>().Play(stunt1.name,PlayMode.StopAll);
				Invoke("levelclear",stunt1.length);
			}
			
			else if(transform.GetComponent<Common>().position >= oppPosition){
				print (transform.GetComponent<Common>().position +" : "+oppPosition);
				graphicsStyle.gameMode = "GameOver";
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Sets gameMode and stores score only if an attack window has ended since the last save; high
	/// is raised when score exceeds it.
	/// </summary>
	void levelclear(){
		graphicsStyle.gameMode = "LevelComplete";
		if (scoreOnce){
			PlayerPrefs.SetInt("score",score);
			PlayerPrefs.Save();
			scoreOnce=false;
		}
		if (score > high){
			PlayerPrefs.SetInt ("high",score);
			PlayerPrefs.Save();
		}
	}

	private void unstablebike(){
		unstability = false;
		
	}
	
	void OnCollisionEnter(Collision col){
		// Only hits from objects tagged "attack" or "Opponent" count, and only when their
		// opponentControl is attacking, this bike is not, and the contact is not on backPoint.
		if (col.gameObject.tag == "attack" || col.gameObject.tag == "Opponent") {



			if (!col.contacts [0].thisCollider.name.Equals ("backPoint")) {
				if (!isAttacking && col.gameObject.GetComponent<opponentControl>().isAttacking) {
					if (!lapCompletebool) {
						if (!crash) {
							// Hits stop counting once crashed; the third hit crashes, and the
							// first and second play the unstable clip.
							attackCount = attackCount + 1;
						}
						if (attackCount >= 3 && !crash) {
							print ("inside crash");
							crash = true;
							// A crash near either edge moves the bike 0.5 inward (x ≤ -2.8 moves
							// right, x > 7 moves left) and turns it to face inward.
							if (transform.position.x <= -2.8f) {
								if (transform.localScale.x >= 1.5f) {
									Vector3 x = transform.localScale;
									x.x *= -1;
									transform.localScale = x;
									
								}
								print ("insidee" + transform.position);
								transform.position += new Vector3 (0.5f, 0, 0);
							}
							if (transform.position.x > 7) {
								if (transform.localScale.x <= -1.5f) {
									Vector3 x = transform.localScale;
									x.x *= -1;
									transform.localScale = x;
									
								}
								print ("insidee" + transform.position);
								
								transform.position -= new Vector3 (0.5f, 0, 0);
							}
							Transform backCollide = transform.Find ("backPoint");
							BoxCollider backCollideBox = backCollide.GetComponent<BoxCollider> (); 
							// backPoint's collider is widened and shifted for the crash pose;
							// crashOn puts it back to a center x of 0.16 and a size x of 0.29.
							backCollideBox.center = new Vector3 (-0.94f, -0.32f, backCollideBox.center.z);
							backCollideBox.size = new Vector3 (1.69f, backCollideBox.size.y, backCollideBox.size.z);
							boostbool = false;
							isReversing = false;
							oneWheel = false;
							player.GetComponent<Rigidbody>().velocity = Vector3.zero;
							player.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
							// Freezing every axis holds the bike in place while the survive clip
							// plays; crashOn loosens this after survive.length.
							player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
							player.GetComponent<Animation>().Play(survive.name,PlayMode.StopAll);
							raceSound.SetActive(false);
							
							
							if (audioplayOnce) {
								GetComponent<AudioSource> ().PlayOneShot (surviveSound);
								audioplayOnce = false;
								
							}
							BoxCollider c = transform.GetComponent<BoxCollider> ();
							c.center = new Vector3 (0.46f, c.center.y, c.center.z);
							Invoke ("crashOn", survive.length);
							
						} else if (attackCount < 3 && attackCount > 0 && !crash) {
							unstability = true;
							player.GetComponent<Animation>().Play(unstable.name,PlayMode.StopAll);
							
							Invoke ("unstablebike", unstable.length);
						}
					}
				}
			}
			// Contact on backPoint while not crashed adds 1.5 to forward z velocity on every such
			// collision.
			if ((col.contacts.Length > 0) && (col.contacts [0].thisCollider.name.Equals ("backPoint") && !crash)){
				transform.GetComponent<Rigidbody>().velocity += new Vector3(0,0,1.5f);
			}
		}
	}
	/// <summary>
	/// Ends a crash: the constraints depend on whether a flyover is in progress, the hit count and
	/// flags are reset, and the race clip and sound resume.
	/// </summary>
	void crashOn () {


		if(!flyoverStarted){
			player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		}
		if(flyoverStarted){
			player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		}
		attackCount = 0;
		audioplayOnce = true;
		crash = false;
		isReversing = false;
		vertMovement = 0;
		player.GetComponent<Animation>().Play(race.name,PlayMode.StopAll);
		raceSound.SetActive(true);
		
		//scaling Backcolllider to normal
		Transform backCollide = transform.Find ("backPoint");
		BoxCollider backCollidebox = backCollide.GetComponent<BoxCollider> ();
		backCollidebox.center = new Vector3 (0.16f, backCollidebox.center.y, backCollidebox.center.z);
		
		backCollidebox.size = new Vector3 (0.29f, backCollidebox.size.y, backCollidebox.size.z);
		
		
		// The main collider's center x goes back from the 0.46 set during the crash to 0.02.
		BoxCollider a = transform.GetComponent<BoxCollider> ();
		
		a.center = new Vector3 (0.02f, a.center.y, a.center.z);
		
		
		
	}
}
