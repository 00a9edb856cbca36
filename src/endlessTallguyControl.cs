using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
public class endlessTallguyControl : MonoBehaviour
{
	/// <summary>
	/// Static one-shot guards that punchOn and attackOn set back to true when an attack window
	/// closes.
	/// </summary>
	public static bool playAnimationOnce,hitOnce;

	/// <summary>
	/// Assigned in soundOn from this object's AudioSource.
	/// </summary>
	public static AudioSource audioSource = null;

	public bool skipClicked;

	public bool lapcompleted;


	/// <summary>
	/// Selects which stunt plays, cycling 1, 2, 3, 4 and back to 1.
	/// </summary>
	private int stuntCount;
	/// <summary>
	/// Counts stunts that earned score in stuntOn.
	/// </summary>
	public static int stuntcounter;
	public static int Playerattackcount;
	/// <summary>
	/// carHitCount rises once per car destroyed by the raycast fire in Update.
	/// </summary>
	public static int crashCount,carHitCount;

	/// <summary>
	/// score grows by 50 per scored stunt or destroyed car and drops by 100 on a skip; cash and
	/// high are loaded from PlayerPrefs in Start.
	/// </summary>
	public static int cash,high,score,newscore;

	public Transform player;
	public static float speed;
	/// <summary>
	/// triggerDistance and distance are recomputed each physics step in FixedUpdate, with a formula
	/// chosen by levels.
	/// </summary>
	public static float triggerDistance;
	public static bool scoreOnce;
	public static float distance;
	public GameObject raceSound;
	/// <summary>
	/// Opponent hits taken: 3, 6 and 9 trigger a crash, 12 or more kills, and a pickup rounds it
	/// down to the last multiple of three.
	/// </summary>
	public static int attackCount;
	public int newCount;

	public AnimationClip race,idle,boostanim,kick,punch,death,survive,oneWheeling,unstable,stunt2,stunt3,stunt1;

	public TextMesh scorePop;
	public GameObject foot;
	public GameObject bikerShadow;
	public AudioClip lapClearSound;

	/// <summary>
	/// Button areas in GUI pixel coordinates with the origin at the top left; sides are fractions
	/// of Screen.width so the buttons stay square.
	/// </summary>
	private Rect BrakeRect,stuntRect,stuntBtnRect,rightPunchRect,rightKickRect,rightKickBtnRect,skipRect,fireRect;

	/// <summary>
	/// Guards that let a sound or an input fire once until a later Invoke callback re-arms them.
	/// </summary>
	private bool audioplayOnce,attackOnce,leftPunchbool,leftAttackbool,stuntbool,flyoverStart,stuntOnce,punchOnce;

	public AudioClip brakeSound,surviveSound,deathSound,punchSound,kickSound,kickAttack,punchAttack,expoSound,hurdleSound,hitgrunt,stuntSound;

	private bool cameraScripton;
	private bool isStunting;
	private bool wrongway;
	public bool isPickup;
	public static bool rivalOnLeft,rivalOnRight;
	public static bool isdead;
	public static bool startGame;

	public Transform raycastpunch,raycastkick;

	public GUIStyle stuntstyle,punchstyle,kickstyle,skipstyle,firestyle;

	public Texture2D wrongwayTexture;
	public Texture2D skipTexture;

	public bool isAttacking;
	public bool crash;
	public bool oneWheel;

	private endlessmodeGraphics script;
	/// <summary>
	/// Read from PlayerPrefs "levels"; 0 and 1 pick different distance formulas, and 1 also
	/// completes the lap by checkpoint count.
	/// </summary>
	private int levels;
	/// <summary>
	/// Incremented once for each crash at 3, 6 or 9 hits.
	/// </summary>
	public static int counter;

	public Transform pistol;
	public Transform pistol2;
	/// <summary>
	/// isFire, camOn and moveBackwords make up the fire sequence: a fire press sets the first two,
	/// boolFalse clears them and sets moveBackwords, and back clears that 0.2 s later.
	/// </summary>
	public static bool isFire;
	public static bool camOn;
	public static bool moveBackwords;
	public Camera cam;
	public Transform gunNozle;
	private GameObject bullet_pre;

	/// <summary>
	/// Damaged-car prefabs, one per car type matched by name in the fire raycast.
	/// </summary>
	public Transform damageCar,bluedamageCar,greydamageCar,blackdamageCar,margaladamageCar;

	public Transform bikeBody;
	public Transform backTraget;
	public Transform camTarget;
	public Transform camTarget2;

	public GameObject ragdoll;
	public GameObject rg_doll_rigid;
	public camFollow maincam;
	public Transform Biker;

	/// <summary>
	/// isBoost is set when the player enters a "playerTarget" trigger; boostbool selects the boost
	/// animation in FixedUpdate.
	/// </summary>
	public bool isBoost;
	public bool boostbool;
	/// <summary>
	/// Makes sure mylapClear runs only once per run.
	/// </summary>
	private bool oneTime;

	public GameObject leftNitro;
	public GameObject rightNitro;
	public Transform leftTarget;
	public Transform rightTarget;

	/// <summary>
	/// Resources path of the biker texture, kept so the ragdoll can get the same texture on a
	/// hurdle death.
	/// </summary>
	private string biker;
	private bool playOnce;
	/// <summary>
	/// True while the unstable animation plays after a minor hit; unstablebike clears it.
	/// </summary>
	private bool unstability;
	/// <summary>
	/// The isAttacking value of the last opponent touched; it keeps its old value if a collider's
	/// name matches neither opponent type.
	/// </summary>
	private bool oppoattack;
   

	/// <summary>
	/// Invoked 0.3 s after Start. PlayerPrefs "SoundOff" equal to 0 means sound is on, and GetInt
	/// also returns 0 when the key was never saved.
	/// </summary>
	void soundOn () {
		if (PlayerPrefs.GetInt("SoundOff")==0)
		{
			audioSource = (AudioSource) GetComponent (typeof(AudioSource));
			GetComponent<AudioSource>().playOnAwake=true;
			AudioListener.volume = 1;
			GetComponent<AudioSource>().Play ();
		}
		else
		{
			GetComponent<AudioSource>().Pause ();
		}
	}
    // Use this for initialization
    void Start()
    {
		// Static fields keep their values between scene loads, so every static this script shares
		// is reset here at the start of each run.
		isPickup=false;
		oneTime=true;

		attackCount=0;
		newCount=0;
		carHitCount=0;

		isBoost = false;
		boostbool = false;
		counter=0;
		scoreOnce=playAnimationOnce=playOnce=true;
		opponentMovement.playerCrashed=opponentMovement.skip=false;

		levels= PlayerPrefs.GetInt("levels");
		// Keeps the screen from dimming during touch play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		skipClicked=false;
		startGame  = false;
		stuntcounter = 0;
		stuntCount = 0;
		crashCount=0;
		Playerattackcount=0;
		isAttacking=false;
		crash=false;
		isdead=false;
		lapcompleted=false;
		attackOnce=true;
		punchOnce=true;
		stuntOnce=true;
		hitOnce=true;
		isFire=false;
		camOn=false;
		moveBackwords=false;

		pistol.gameObject.SetActive(false);

		cash=0;
		high = PlayerPrefs.GetInt("high");
		cash = PlayerPrefs.GetInt("cash");
		score=0;
		newscore=0;
		speed  = 1000;

		// Example on a 1920x1080 screen: stuntRect sits at (0, 540) with a 230.4-pixel square, and
		// rightKickRect sits at (1612.8, 820.8) with a 307.2-pixel square.
		BrakeRect = new Rect(Screen.width*0.34f,10,Screen.width*0.35f,Screen.height);

		stuntBtnRect = new Rect(Screen.width*0f,Screen.height *.50f , Screen.width*0.12f , Screen.width*0.12f);
		stuntRect = new Rect(Screen.width*0f,Screen.height *.50f , Screen.width*.12f , Screen.width*.12f);
		fireRect = new Rect(Screen.width*0.87f,Screen.height *.50f , Screen.width*.12f , Screen.width*.12f);
		rightKickRect = new Rect(Screen.width*0.84f,Screen.height *.76f , Screen.width*0.16f , Screen.width*0.16f);
		rightPunchRect = new Rect(Screen.width*0f,Screen.height *.76f, Screen.width*0.16f, Screen.width*0.16f);

		// The skip button's height is its width scaled by 59/365 to keep that aspect ratio.
		skipRect = new Rect(Screen.width*.65f,Screen.height *.78f , Screen.width*0.3f , Screen.width*0.3f * (59f/365f));
		audioplayOnce =true;
		bikerShadow.SetActive(false);
		// Requires a scene object named "graphics" that carries endlessmodeGraphics.
		script = GameObject.Find ("graphics").GetComponent<endlessmodeGraphics>();

		// Clips on higher layers override lower ones, so kick, punch, death and survive (layer 3)
		// win over race (layer 1), and boost (layer 21) wins over all of them; kick and punch also
		// play at double speed.
		player.GetComponent<Animation> ()[idle.name].layer = 0;
		player.GetComponent<Animation> ()[race.name].layer = 1;
		player.GetComponent<Animation> ()[kick.name].speed = 2;
		player.GetComponent<Animation> ()[kick.name].layer = 3;
		player.GetComponent<Animation> ()[punch.name].speed = 2;
		player.GetComponent<Animation> ()[punch.name].layer = 3;
		player.GetComponent<Animation> ()[death.name].layer = 3;
		player.GetComponent<Animation> ()[survive.name].layer = 3;
		player.GetComponent<Animation>() [boostanim.name].layer = 21;

		foot.SetActive(false);

		// FixedUpdate waits for "startBike" to stop on this object's Animation before it starts
		// the race loop.
		player.GetComponent<Animation>().Play("startBike",PlayMode.StopAll);
		Invoke ("soundOn",0.3f);
		biker = PlayerPrefs.GetString ("bikerMesh");
		string bike = PlayerPrefs.GetString ("bikeMesh");
		// Textures are loaded by names saved in PlayerPrefs; `as Texture` gives null if the load
		// fails.
		transform.Find ("biker-v3").transform.GetComponent<Renderer> ().material.mainTexture = Resources.Load (biker) as Texture;
		transform.Find ("bike_crb").transform.GetComponent<Renderer> ().material.mainTexture = Resources.Load (bike) as Texture;
		}

	/// <summary>
	/// Blinks the biker and bike renderers three times in 0.05 s steps, about 0.25 s in all, and
	/// always leaves them visible.
	/// </summary>
	IEnumerator flashPlayer () {

		player.Find ("biker-v3").GetComponent<Renderer>().enabled=false;
		player.Find ("bike_crb").GetComponent<Renderer>().enabled=false;
		yield return new WaitForSeconds (0.05f);
		player.Find ("biker-v3").GetComponent<Renderer>().enabled=true;
		player.Find ("bike_crb").GetComponent<Renderer>().enabled=true;
		yield return new WaitForSeconds (0.05f);
		player.Find ("biker-v3").GetComponent<Renderer>().enabled=false;
		player.Find ("bike_crb").GetComponent<Renderer>().enabled=false;
		yield return new WaitForSeconds (0.05f);
		player.Find ("biker-v3").GetComponent<Renderer>().enabled=true;
		player.Find ("bike_crb").GetComponent<Renderer>().enabled=true;
		yield return new WaitForSeconds (0.05f);
		player.Find ("biker-v3").GetComponent<Renderer>().enabled=false;
		player.Find ("bike_crb").GetComponent<Renderer>().enabled=false;
		yield return new WaitForSeconds (0.05f);
		player.Find ("biker-v3").GetComponent<Renderer>().enabled=true;
		player.Find ("bike_crb").GetComponent<Renderer>().enabled=true;
	}

	/// <summary>
	/// Only acts when wrongway is set: it forces the player's rotation and blinks the player.
	/// </summary>
	void wrongwayOn () {
		if (wrongway) {
			player.localEulerAngles = new Vector3 (359.4005f, 0,90);
			StartCoroutine ("flashPlayer");
		}


	}


	/// <summary>
	/// Play with StopAll on a clip that is already playing does not rewind it, so calling this
	/// every step keeps the race loop running whenever no attack, stunt, crash, boost or lap-end
	/// state owns the animation.
	/// </summary>
	void FixedUpdate () {

		if (!isAttacking && startGame && !crash && !isdead && !unstability && !boostbool && !isStunting && !GetComponent<Animation>().IsPlaying("startBike")&& !GetComponent<Animation>().IsPlaying("attack") && !GetComponent<Animation>().IsPlaying("punch") && !lapcompleted) {
			player.GetComponent<Animation>().Play(race.name,PlayMode.StopAll);
			foot.SetActive(true);
			raceSound.SetActive(true);
		}


		else if(boostbool) {
			player.GetComponent<Animation>().Play(boostanim.name,PlayMode.StopAll);
			raceSound.GetComponent<AudioSource>().pitch=1.45f;
			leftNitro.SetActive(true);
			rightNitro.SetActive(true);
		}

		// Level 0 counts distance up from an offset of 1016 on z, and triggerDistance is the z gap
		// still left to the finish object. It looks that object up by name on every step.
		if(levels==0)
		{
			if (startGame && !crash && !isdead) {
				distance = 1016+ transform.position.z ;
				triggerDistance =GameObject.Find("TimeFinishTimeMode(Clone)").transform.position.z-transform.position.z ;
			}
		}
		else if(levels==1)
		{
			if (startGame && !crash && !isdead) {
				distance = GameObject.Find("TimeFinishTimeMode(Clone)").transform.position.z-transform.position.z ;
			}
		}

		// Zeroing the velocities every step keeps the crashed bike from drifting while the survive
		// or death animation plays.
		if (crash) {
			
			player.GetComponent<Rigidbody>().velocity=Vector3.zero;
			player.GetComponent<Rigidbody>().angularVelocity=Vector3.zero;
		}
	// Touch input is read only off the editor; in the editor, the GUI.Button paths in OnGUI
	// guarded by Application.isEditor take its place.
	if (Application.isEditor) {
			
		} 
		else {

			if (handleArrow.start) {
				startGame = true;
			}
		if(startGame && !isdead && !crash)
		{
			for (int i = 0; i < Input.touchCount; ++i) {

				Touch touch = Input. GetTouch(i);
				if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled )
				{
					// Touch y grows upward and GUI Rects grow downward, so y is flipped: a touch
					// at y = 100 on a 1080-pixel screen tests as 980.
					Vector2 position = new UnityEngine.Vector2(touch.position.x, Screen.height - touch.position.y);
					if(rightPunchRect.Contains(position))
					{
						// While held, the button grows from 0.16 to 0.18 of the width as press
						// feedback; it shrinks back when the touch leaves it.
						rightPunchRect = new Rect(Screen.width*0,Screen.height *.75f, Screen.width*0.18f, Screen.width*0.18f);
						
						// punchOnce allows one punch per second even with the finger held, because
						// setter re-arms it after 1 s.
						if(punchOnce==true)
						{
							leftPunchbool=true;
							punchOnce=false;
							Invoke("setter",1f);
						}
					}
					else{
						rightPunchRect = new Rect(Screen.width*0,Screen.height *.76f, Screen.width*0.16f, Screen.width*0.16f);
					}
					
					// Touch only resizes the stunt button; stuntbool itself is set by the
					// GUI.Button in OnGUI.
					if (stuntBtnRect.Contains(position)) {
						stuntRect = new Rect(Screen.width*0,Screen.height *.495f, Screen.width*0.13f, Screen.width*0.13f);
					}
					else {
						stuntRect = new Rect(Screen.width*0,Screen.height *.50f, Screen.width*0.12f, Screen.width*0.12f);
						
					}
					
					
					if (rightKickRect.Contains (position)) {
						rightKickRect = new Rect(Screen.width*0.83f,Screen.height *.75f, Screen.width*0.18f, Screen.width*0.18f);
						
						if(attackOnce==true)
						{
							leftAttackbool=true;
							attackOnce=false;
							Invoke("setter",1f);
						}
					}
					else{
						rightKickRect = new Rect(Screen.width*.84f,Screen.height *.76f, Screen.width*0.16f, Screen.width*0.16f);
					}
					
					
					
				}
				else{
					// When a touch ends or is canceled, the buttons get their normal size back and
					// pending stunt, punch and kick flags are dropped.
					rightPunchRect = new Rect(Screen.width*0,Screen.height *.76f, Screen.width*0.16f, Screen.width*0.16f);
					rightKickRect = new Rect(Screen.width*0.84f,Screen.height *.76f, Screen.width*0.16f, Screen.width*0.16f);
					
					stuntRect = new Rect(Screen.width*0f,Screen.height *.50f , Screen.width*0.12f , Screen.width*0.12f);
					
					stuntbool = false;
					leftPunchbool = false;
					leftAttackbool = false;;
					
				}
			}
		}
	}
	}
	/// <summary>
	/// Re-arms all three input guards 1 s after a punch or kick press.
	/// </summary>
	void setter() {
		attackOnce =true;
		punchOnce=true;
		stuntOnce=true;
	}

	void Update() {

		if(levels==1)
		{
			// Once 5 checkpoints are passed on level 1, the lap ends once through oneTime, and the
			// unlock flag is written again every frame after that.
			if (trackEndless.checkPoints >= 5) {
				if(oneTime)
				{
					mylapClear();
					oneTime=false;
				}

				PlayerPrefs.SetString ("knockoutunlock", "True");
				PlayerPrefs.Save ();
			}
		}
		if (startGame && !isdead && !crash && !lapcompleted) {
			
			
			// While racing, the player's Rigidbody is frozen so only scripted motion moves it.
			player.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;


			// A pickup rounds attackCount down to the last multiple of three: 2 becomes 0, 4
			// becomes 3 and 10 becomes 9, and exact multiples stay as they are.
			if(isPickup)
			{
				newCount=0;
				if(attackCount>0 && attackCount<3)
				{attackCount=0;}
				if(attackCount>3 && attackCount<6)
				{attackCount=3;}
				else if(attackCount>6 && attackCount<9)
				{attackCount=6;}
				else if(attackCount>9 && attackCount<12)
				{attackCount=9;}
				isPickup=false;
			}
			// A Rigidbody is added so the punch collider takes part in physics contacts; punchOn
			// disables the collider and removes the Rigidbody 1 s later.
			if (leftPunchbool) {
				isAttacking = true;
				if (!raycastpunch.GetComponent<Rigidbody>()) {
					raycastpunch.gameObject.AddComponent<Rigidbody>();
				}
				raycastpunch.GetComponent<Collider>().enabled=true;

				GetComponent<AudioSource>().PlayOneShot(punchSound);
				GetComponent<AudioSource>().PlayOneShot(punchAttack);
				player.GetComponent<Animation> ().Play(punch.name,PlayMode.StopAll);
				Invoke ("punchOn", 1f);

				leftPunchbool =false;
			}
			if (leftAttackbool) {
				leftAttackbool =false;
				isAttacking = true;
				if (!raycastkick.GetComponent<Rigidbody>()) {
					raycastkick.gameObject.AddComponent<Rigidbody>();
				}
				raycastkick.GetComponent<Collider>().enabled=true;

				GetComponent<AudioSource>().PlayOneShot(kickSound);
				GetComponent<AudioSource>().PlayOneShot(kickAttack);
				player.GetComponent<Animation>().Play(kick.name,PlayMode.StopAll);
				Invoke("attackOn",1f);
			}
			// Each stunt press advances stuntCount; reaching 5 wraps it to 1, so the stunts play
			// in the order 1, 2, 3, 4, 1. stuntOn runs when the chosen clip ends.
			if( stuntbool && !isFire) {
				isStunting=true;
				stuntCount++;

				if(audioplayOnce==true)
				{
					GetComponent<AudioSource>().PlayOneShot(stuntSound);
					audioplayOnce=false;
				}
				if(stuntCount>=5)
				{
					stuntCount=1;
				}
				if(stuntCount==1)
				{
					player.GetComponent<Animation>().Play(oneWheeling.name,PlayMode.StopAll);
					Invoke("stuntOn",oneWheeling.length);
				}
				else if(stuntCount==2)
				{


					// Before the second stunt, the x scale is flipped by height band. Between y ≈
					// -5.5 and 14.03, a scale of -1.5 or less turns positive (y = 3 with scale.x =
					// -2 gives 2). Between 14.03 and 17.65, a scale of 1.5 or more turns negative.
					if (transform.position.y>-5.495418f && transform.position.y<14.03454f) {

						if(transform.localScale.x <= -1.5f)
						{
							var newScale = transform.localScale;
							newScale.x *= -1;
							transform.localScale = newScale;
							
						}
					    
					
					} else {
						if(transform.position.y>=14.03454 && transform.position.y<17.64518f)
						{
							if(transform.localScale.x >= 1.5f)
							{
								var newScale = transform.localScale;
								newScale.x *= -1;
								transform.localScale = newScale;
								
							}
						}
					}


					player.GetComponent<Animation>().Play(stunt1.name,PlayMode.StopAll);
					Invoke("stuntOn",stunt1.length);
				}
				else if(stuntCount==3)
				{
					player.GetComponent<Animation>().Play(stunt2.name,PlayMode.StopAll);
					Invoke("stuntOn",stunt2.length);
				}
				else if(stuntCount==4)
				{
					player.GetComponent<Animation>().Play(stunt3.name,PlayMode.StopAll);
					Invoke("stuntOn",stunt3.length);
				}
				stuntbool =false;
			}

	//================== boost camera ================

			if(camOn)
			{
				// Vector3.Lerp clamps t to 1, so during boost the camera snaps to camTarget2;
				// otherwise it closes 47% of the remaining gap each frame.
				if(boostbool)
				{
					cam.transform.position=Vector3.Lerp(cam.transform.position,camTarget2.position, 1.2f);
					pistol.gameObject.SetActive(false);
					Invoke("gun2On",0.2f);
				}
				else
				{
					cam.transform.position=Vector3.Lerp(cam.transform.position,camTarget.position, 0.47f);
					Invoke ("gunOn", 0.2f);
				}

				bikeBody.gameObject.SetActive(false);
			}

			// The aim points 1.2 units above the nearest hurdle ahead. The raycast hits the first
			// collider on that line within maxRange, and only colliders whose names match a car
			// prefab are scored.
			if(isFire)
			{
				
				target_obj = GetTarget();
				if (target_obj != null)
				{
					var tempTarget = new Vector3(target_obj.transform.position.x, target_obj.transform.position.y+1.2f, target_obj.transform.position.z);
					target_rotation.transform.LookAt(tempTarget);
				}
				
				RaycastHit hit;
				hit =new RaycastHit();
				if (target_obj != null && Vector3.Distance(target_obj.transform.position, bullet_point.transform.position) < maxRange)
				{
					if (Physics.Raycast(bullet_point.transform.position, target_obj.transform.position - bullet_point.transform.position, out hit, maxRange))
					{
						Debug.DrawRay(bullet_point.transform.position, target_obj.transform.position - bullet_point.transform.position, Color.blue);
						
						if(hit.collider.name.Contains("whictecar(Clone)"))
						{
							Destroy(hit.collider.gameObject);
							carHitCount++;
							score=score+50;
							scorePop.GetComponent<TextMesh>().text = "+50";
							Instantiate(scorePop, hit.point + new Vector3(0f,0f,00f), Quaternion.identity);
							Instantiate (damageCar,hit.point,Quaternion.identity);
							GameObject explosion =Instantiate (explosionEffect, hit.point + new Vector3 (0, 0.5f, 0), transform.rotation) as GameObject;
							// Slows time to half; boolFalse restores it to 1 when the fire
							// sequence ends.
							Time.timeScale=0.5f;
							GetComponent<AudioSource>().PlayOneShot(expoSound);
						}
						if(hit.collider.name.Contains("CarParent(Clone)"))
						{
							Destroy(hit.collider.gameObject);
							carHitCount++;
							score=score+50;
							scorePop.GetComponent<TextMesh>().text = "+50";
							Instantiate(scorePop, hit.point + new Vector3(0f,0f,00f), Quaternion.identity);
							Instantiate (bluedamageCar,hit.point,Quaternion.identity);
							GameObject explosion =Instantiate (explosionEffect, hit.point + new Vector3 (0, 0, 0), transform.rotation) as GameObject;
							Time.timeScale=0.5f;
							GetComponent<AudioSource>().PlayOneShot(expoSound);
						}
						if(hit.collider.name.Contains("greyCar(Clone)"))
						{
							Destroy(hit.collider.gameObject);
							carHitCount++;
							score=score+50;
							scorePop.GetComponent<TextMesh>().text = "+50";
							Instantiate(scorePop, hit.point + new Vector3(0f,0f,00f), Quaternion.identity);
							Instantiate (greydamageCar,hit.point,Quaternion.identity);
							GameObject explosion =Instantiate (explosionEffect, hit.point + new Vector3 (0, 0, 0), transform.rotation) as GameObject;
							Time.timeScale=0.5f;
							GetComponent<AudioSource>().PlayOneShot(expoSound);
						}
						if(hit.collider.name.Contains("blackParent(Clone)"))
						{
							Destroy(hit.collider.gameObject);
							carHitCount++;
							score=score+50;
							scorePop.GetComponent<TextMesh>().text = "+50";
							Instantiate(scorePop, hit.point + new Vector3(0f,0f,00f), Quaternion.identity);
							Instantiate (blackdamageCar,hit.point,Quaternion.identity);
							GameObject explosion =Instantiate (explosionEffect, hit.point + new Vector3 (0, 0, 0), transform.rotation) as GameObject;
							Time.timeScale=0.5f;
							GetComponent<AudioSource>().PlayOneShot(expoSound);
						}
						if(hit.collider.name.Contains("car5parent(Clone)"))
						{
							Destroy(hit.collider.gameObject);
							carHitCount++;
							score=score+50;
							scorePop.GetComponent<TextMesh>().text = "+50";
							Instantiate(scorePop, hit.point + new Vector3(0f,0f,00f), Quaternion.identity);
							Instantiate (margaladamageCar,hit.point,Quaternion.identity);
							GameObject explosion =Instantiate (explosionEffect, hit.point + new Vector3 (0, 0, 0), transform.rotation) as GameObject;
							Time.timeScale=0.5f;
							GetComponent<AudioSource>().PlayOneShot(expoSound);
						}

						if(hit.collider.gameObject==null)
						{
							isFire=false;
						}
					}
				}
				// Unity's Vector3 == compares within a small tolerance, so the repeated 0.47 lerp
				// eventually counts as arriving and stops the firing.
				if(cam.transform.position==camTarget.position)
					isFire=false;
			}
			else if(!isFire)
			{
				pistol.gameObject.SetActive(false);
				pistol2.gameObject.SetActive(false);
			}
		}

		// Pulls the camera back toward backTraget after a fire sequence, whatever the race state;
		// back clears the flag 0.2 s later.
		if (moveBackwords) {
			cam.transform.position=Vector3.Lerp(cam.transform.position,backTraget.position, 0.47f);
			Invoke ("back", 0.2f);
		}
	}
	void back()
	{
		moveBackwords=false;
	}
	void gunOn()
	{
		pistol.gameObject.SetActive(true);
	}

	void gun2On()
	{
		pistol2.gameObject.SetActive(true);
	}
		
		public GameObject target_obj;
		public GameObject bullet_point;
		public GameObject target_rotation;
		public GameObject explosionEffect;
		/// <summary>
		/// A straight-line distance in world units, used both as the target range and as the ray
		/// length.
		/// </summary>
		float maxRange = 60;

		/// <summary>
		/// Returns the hurdle with the smallest squared distance among those with a larger z than
		/// the player, or null if there is none. With the player at the origin, a hurdle at z = 10
		/// is chosen over a closer one at z = -2.
		/// </summary>
		GameObject GetTarget()
		{
			GameObject[] gos = GameObject.FindGameObjectsWithTag("hurdle");
			GameObject nearest = null;
			float distance = Mathf.Infinity;
			Vector3 position = transform.position;
			foreach (GameObject go in gos)
			{
				Vector3 diff = go.transform.position - position;
				float curDistance = diff.sqrMagnitude;
				if (curDistance < distance)
				{
					if(go.transform.position.z>gameObject.transform.position.z)
					{
						nearest = go;
						distance = curDistance;
					}
				}
			}
			return nearest;
		}

	/// <summary>
	/// Ends the fire sequence 0.7 s (touch) or 1.5 s (editor) after it starts: it restores time
	/// scale 1, shows the bike body again, re-enables limitation and starts the camera's return.
	/// </summary>
	void boolFalse() {
		isFire = false;
		camOn=false;
		moveBackwords=true;
		bikeBody.gameObject.SetActive(true);
		player.GetComponent<limitation>().enabled=true;
		Time.timeScale=1;
			
	}	
		
	/// <summary>
	/// Awards 50 points, counts the stunt and pops a score label only while scoreOnce is set, then
	/// re-arms the stunt, score and sound guards.
	/// </summary>
	void stuntOn()
	{
		if(scoreOnce)
		{
			score=score+50;
			stuntcounter++;
			scorePop.GetComponent<TextMesh>().text = "+50";
			Instantiate(scorePop, player.transform.position + new Vector3(0f,3f,9f), Quaternion.identity);
			scoreOnce=false;
		}
		isStunting=false;
		stuntOnce=true;
		scoreOnce=true;
		audioplayOnce=true;
	}

	/// <summary>
	/// Closes the punch window opened in Update and re-arms the shared hit and animation guards.
	/// </summary>
	void punchOn() {
		scoreOnce=true;
		raycastpunch.GetComponent<Collider>().enabled=false;
		Destroy(raycastpunch.GetComponent<Rigidbody>());
		hitOnce = true;
		isAttacking = false;
		punchOnce=true;
		scoreOnAttack.opponentCrashedonce = true;
		playAnimationOnce = true;
	}

	/// <summary>
	/// Same as punchOn but for the kick collider and its guard.
	/// </summary>
	void attackOn()
	{
		scoreOnce=true;
		hitOnce = true;
		raycastkick.GetComponent<Collider>().enabled=false;
		Destroy(raycastkick.GetComponent<Rigidbody>());
		isAttacking = false;
		scoreOnAttack.opponentCrashedonce = true;
		attackOnce = true;
		playAnimationOnce = true;
	}
    
	/// <summary>
	/// Controls are drawn and read only while racing and only while gameMode is "Idle".
	/// </summary>
	void OnGUI()
	{
		if (startGame && !crash && !isdead) {


			GUI.depth=1;

			if(endlessmodeGraphics.gameMode=="Idle")
			{
				foreach (Touch touch in Input.touches)
				{
					Vector2 fixedPos = touch.position;
					fixedPos.y = Screen.height - fixedPos.y;
					
					if (fireRect.Contains(fixedPos))
					{
						fireRect = new Rect(Screen.width*0.865f,Screen.height *.495f, Screen.width*0.13f, Screen.width*0.13f);
						// Only the first frame of a touch starts firing, so holding the button
						// does not retrigger it.
						if(touch.phase == TouchPhase.Began)
						{
							isFire = true;
							
							camOn=true;
							Invoke ("boolFalse", 0.7f);
							player.GetComponent<Animation>().Play(race.name,PlayMode.StopAll);
							player.GetComponent<limitation>().enabled=false;
						}
						else{
							fireRect = new Rect(Screen.width*0.87f,Screen.height *.50f, Screen.width*0.12f, Screen.width*0.12f);
						}
					}
					else{
						fireRect = new Rect(Screen.width*0.87f,Screen.height *.50f, Screen.width*0.12f, Screen.width*0.12f);
						
					}
				}
				
				if (GUI.Button (fireRect, string.Empty,firestyle)  && Application.isEditor) {
					
					camOn=true;
					
					isFire = true;
					Invoke ("boolFalse", 1.5f);
					player.GetComponent<Animation>().Play(race.name,PlayMode.StopAll);
					player.GetComponent<limitation>().enabled=false;
				}
				
				
				if (wrongway)
					GUI.DrawTexture (new Rect (Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.width * 0.3f*(90f/740f)), wrongwayTexture);
				
				
		

				// This editor-only kick does inline what Update does for leftAttackbool, without
				// the sounds.
				if (GUI.Button (rightKickRect, string.Empty, kickstyle) && Application.isEditor) {

					isAttacking = true;
					if (!raycastkick.GetComponent<Rigidbody>()) {
						raycastkick.gameObject.AddComponent<Rigidbody>();
					}
					raycastkick.GetComponent<Collider>().enabled=true;
					
					player.GetComponent<Animation>().Play(kick.name,PlayMode.StopAll);
					Invoke ("attackOn",1f);
				}
				
				if (GUI.Button (rightPunchRect, string.Empty,punchstyle)   && Application.isEditor) {
					leftPunchbool=true;
				}
				

				// Stunts on every platform go through this button; stuntOnce blocks repeats until
				// stuntOn or setter re-arms it.
				if (GUI.Button (stuntRect, string.Empty, stuntstyle) && !isFire) {
					if(stuntOnce)
					{
						stuntbool =true;
						stuntOnce=false;
					}
				}

			}
		}

		if (startGame && crash && !isdead) {
			if(endlessmodeGraphics.gameMode=="Idle")
			{
				// Skipping a crash costs 100 points: it runs crashOn at once, cancels the
				// scheduled crashOn and blinks the player.
				if(score>=100)
				{
					if(GUI.Button(skipRect,string.Empty,skipstyle))
					{
						skipClicked=true;
						newCount=0;
						opponentMovement.skip=true;
						Invoke("shadowOff",0);
						crashOn();
						CancelInvoke("crashOn");
						score=score-100;
						StartCoroutine("flashPlayer");
					}
				}

			}
		}
		
	}


	void skipp()
	{
		skipClicked=false;
	}
	void unstablebike()
	{
		unstability=false;
	}

	/// <summary>
	/// Reads isAttacking from the first child of the hit object's root, using the component type
	/// that fits the collider's name.
	/// </summary>
	void OnCollisionEnter(Collision col) {
		if (col.gameObject.name.Contains ("Fatguy") ) {
			oppoattack = col.transform.root.GetChild(0).GetComponent<controls>().isAttacking;
		}
		if (col.gameObject.name.Contains ("Tallguys")) {
			oppoattack = col.transform.root.GetChild(0).GetComponent<Opponentendless>().isAttacking;
		}

		if(col.gameObject.tag == "attack" || col.gameObject.tag == "Opponent")
	
		{

			// A hit counts only when the opponent is attacking and the player is not.
			if (!isAttacking && oppoattack && !crash && !isdead) {
				attackCount++;
				newCount++;
				
				// At 12 or more hits the death clip plays and gameover follows after the clip's
				// length; crash stays set, so later contacts cannot count.
				if (attackCount >= 12) {
				
					player.GetComponent<Animation> ().Play (death.name, PlayMode.StopAll);
					Invoke ("gameover", death.length);
					isdead = true;
					crash = true;
					raceSound.SetActive (false);
					
					GetComponent<AudioSource> ().PlayOneShot (deathSound);
					
				}
				// At 3, 6 or 9 hits traffic stops and the survive clip plays. A bike at x ≤ -2.8
				// or x > 7 is nudged 0.5 inward, so x = -3 becomes -2.5. The collider center moves
				// to 0.46 until crashOn puts it back after survive.length.
				if (attackCount == 3 || attackCount == 6 || attackCount == 9) {
					crash = true;
					TrafficManager.gameStatus=false;
					counter ++;
					opponentMovement.playerCrashed=true;
					
					
					if(transform.position.x <= -2.8f)
					{
						if(transform.localScale.x >= 1.5f)
						{
							var newScale = transform.localScale;
							newScale.x *= -1;
							transform.localScale = newScale;
							
						}
						transform.position+= new Vector3(0.5f,0,0);
					}
					if(transform.position.x >7)
					{
						if(transform.localScale.x <= -1.5f)
						{
							var newScale = transform.localScale;
							newScale.x *= -1;
							transform.localScale = newScale;
							
						}
						transform.position-= new Vector3(0.5f,0,0);
					}
					
					leftTarget.position = new Vector3(leftTarget.position.x,leftTarget.position.y,player.position.z);
					rightTarget.position = new Vector3(rightTarget.position.x,rightTarget.position.y,player.position.z);
					

					player.GetComponent<Rigidbody>().velocity = Vector3.zero;
					player.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
					player.GetComponent<Animation>().Play(survive.name, PlayMode.StopAll);
					
					Invoke ("shadowOn", 1.1f);
					raceSound.SetActive (false);
					
					AudioSource.PlayClipAtPoint(surviveSound, cam.transform.position);
					BoxCollider boxcolID = transform.GetComponent<BoxCollider> ();
					boxcolID.center = new Vector3 (0.46f, boxcolID.center.y, boxcolID.center.z);
					Invoke ("crashOn", survive.length);
				} else if (attackCount != 3 && attackCount != 6 && attackCount != 9 && attackCount != 12 && crash == false) {
					
					unstability = true;
					
					if (audioplayOnce == true) {
						GetComponent<AudioSource> ().PlayOneShot(hitgrunt);
						
						audioplayOnce = false;
					}
					player.GetComponent<Animation>().Play (unstable.name, PlayMode.StopAll);
					Invoke ("unstablebike", unstable.length);
					
					
				}
			}
		}
			// A hurdle kills on any contact, whatever the tag test above decided. Invoke runs on
			// scaled time, so at 0.8 time scale gameover comes after about 3.75 real seconds.
			if(col.gameObject.tag.Equals("hurdle"))
			{
				
				Biker.gameObject.SetActive (false);
				raceSound.SetActive (false);
				boostbool = false;
				ragdoll.transform.Find ("biker-v3").transform.GetComponent<Renderer> ().material.mainTexture = Resources.Load (biker) as Texture;
				ragdoll.SetActive (true);
				ragdoll.transform.parent = null;
				player.GetComponent<Animation> ().Play (death.name, PlayMode.StopAll);
				maincam.target = rg_doll_rigid.transform;
				rg_doll_rigid.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 85f);
				gameObject.GetComponent<Rigidbody> ().velocity = Vector3.zero;
				gameObject.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
				rg_doll_rigid.GetComponent<Rigidbody> ().AddForce (new Vector3 (0, 0, 85f), ForceMode.Force);
				Time.timeScale = 0.8f;
				isFire = false;
				TrafficManager.gameStatus=false;
				Invoke("gameover",3f);
				isdead=true;
				crash = true;
				AudioSource.PlayClipAtPoint (hurdleSound, cam.transform.position);
				
			}
		
		}
		void gameover()
		{
			endlessmodeGraphics.gameMode="GameOver";
		
		}
		
		void shadow()
		{
			bikerShadow.SetActive (true);
		}
		/// <summary>
		/// Shows the shadow and hides it 3.4 s later.
		/// </summary>
		void shadowOn() {
			
			bikerShadow.SetActive (true);
			
			Invoke ("shadowOff",3.4f);
		}
		/// <summary>
		/// Also cancels a pending shadowOn so a skip does not bring the shadow back.
		/// </summary>
		void shadowOff() {
			
			bikerShadow.SetActive (false);
			CancelInvoke("shadowOn");
		}


	/// <summary>
	/// Ends a crash, either after the survive clip or at once on a skip: it resumes traffic, clears
	/// opponent flags, restarts the race loop and puts back the collider center moved for survive.
	/// </summary>
	void crashOn()
	{	TrafficManager.gameStatus=true;
		opponentMovement.playerCrashed=opponentMovement.skip=false;
		newCount = 0;
		audioplayOnce = true;
		crash = false;
		player.GetComponent<Animation>().Play(race.name, PlayMode.StopAll);
		raceSound.SetActive (true);
		
		BoxCollider boxcolID = transform.GetComponent<BoxCollider> ();
		boxcolID.center = new Vector3 (0.02f, boxcolID.center.y, boxcolID.center.z);
		
	}

	

	
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name.Contains("playerTarget"))
			
		{
			// Boost ends here; FixedUpdate raised the race sound's pitch to 1.45 while it lasted.
			raceSound.GetComponent<AudioSource>().pitch=1;
			isBoost =true;
			boostbool=false;
			player.GetComponent<Animation>().Play(race.name,PlayMode.StopAll);
			
		}


		if(col.gameObject.name.Contains("lapComplete"))
		
		{

			lapcompleted=true;
			camFollow.reverse=true;
			boostbool=false;
			TrafficManager.gameStatus=false;
			// playOnce keeps the lap sound from repeating if the trigger is entered again.
			if(playOnce)
			{
				GetComponent<AudioSource> ().PlayOneShot(lapClearSound);
				playOnce=false;
			}

			player.GetComponent<Animation>().CrossFade(stunt2.name,0.2f,PlayMode.StopAll);
			Invoke("levelclear",2f);
			
		}
		
	}
	/// <summary>
	/// Level-1 lap end reached by checkpoint count; stunt2 is set to play once so the celebration
	/// does not loop.
	/// </summary>
	void mylapClear()
	{
		lapcompleted=true;
		camFollow.reverse=true;

		player.GetComponent<Animation>()[stunt2.name].wrapMode=WrapMode.Once;
		player.GetComponent<Animation>().CrossFade(stunt2.name,0.2f,PlayMode.StopAll);
		Invoke("levelclear",2f);
	}
	/// <summary>
	/// Saves score only while scoreOnce is set and then clears it, and writes high when beaten:
	/// with high 300 and score 450, 450 is saved.
	/// </summary>
	void levelclear()
	{
		endlessmodeGraphics.gameMode="LevelComplete";

		if(scoreOnce)
		{
			PlayerPrefs.SetInt ("score", score);
			PlayerPrefs.Save ();
			scoreOnce=false;

		}
		if(score>high)
		{
			PlayerPrefs.SetInt ("high", score);
			PlayerPrefs.Save ();
		}
	}
}
