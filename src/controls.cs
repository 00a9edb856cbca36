/*
 * Drives a rival rider's attacks on the player. Start gives the opponent's clips their layers and
 * speeds, plays the bike-start clip and finds the player by tag in the four known scenes. Each
 * physics step copies the start, crash, skip and lap flags from whichever player controller the
 * loaded scene uses, and switches to the race clip when nothing else is going on. Each frame casts
 * short rays to both sides of the opponent; when one hits the player it turns the model toward
 * that side, plays a kick or punch with sound, and sets a once-flag. attackOn or punchOn, run by a
 * timer, resets that flag and clears isAttacking.
 */
using UnityEngine;

public class controls : MonoBehaviour {
	public bool start;

	public Transform wheelFL;
	public Transform wheelRL;
	/// <summary>
	/// Static, so all riders share it; every Start sets it back to forward.
	/// </summary>
	public static Vector3 dir;
	public float speed;
	public bool crashed;
	public bool unstability;
	public AnimationClip punch;
	public AnimationClip idle;
	public AnimationClip attack;
	public AnimationClip stunt;
	public AnimationClip race;
	public AnimationClip startBike;
	Vector3 localRotation;
	public Transform player;
	public Transform target;
	public Transform opponent;
	/// <summary>
	/// True while a kick may start. Update clears it when a kick begins and attackOn sets it back.
	/// </summary>
	bool attackOnce;
	/// <summary>
	/// Same lock as attackOnce, for the punch; punchOn sets it back.
	/// </summary>
	bool punchOnce;
	bool skip;

	public bool boost;
	public bool isAttacking;
	public int count;
	public GameObject leftFoot;
	public GameObject rightFoot;

	public AudioClip attackairSound; 
	public AudioClip Kickattack;
	public AudioClip Punchattack;
	public AudioClip attackgrunt;

	bool lapclear;
	float xposition;

	public bool playerCrashed;
	public GameObject[] crashedbike= new GameObject[2] ;
	bool left,right;
	// Use this for initialization
	void Start () {
		lapclear = false;
		left = right = false;
		count = 0;
		crashed = false;
		unstability = false;
		isAttacking = false;
		dir = Vector3.forward;
		speed = 5;
		skip = false;
		attackOnce = true;
		punchOnce = true;
		// Each clip gets its own layer so they can be told apart when blending.
		opponent.GetComponent<Animation>() [punch.name].layer = 1;
		opponent.GetComponent<Animation>() [attack.name].layer = 2;
		opponent.GetComponent<Animation>() [stunt.name].layer = 3;
		opponent.GetComponent<Animation>() [race.name].layer = 4;
		opponent.GetComponent<Animation>() [startBike.name].layer = 5;
		localRotation = transform.localEulerAngles;
		// Punch and kick run at double speed; the timers below are in real seconds, not clip
		// lengths.
		opponent.GetComponent<Animation>() [punch.name].speed = 2f;
		opponent.GetComponent<Animation>() [attack.name].speed = 2f;
		// Opening clip. FixedUpdate will not start the race clip while this object's own Animation
		// is playing "startBike".
		opponent.GetComponent<Animation>().Play(startBike.name, PlayMode.StopAll);
		leftFoot.SetActive (false);
		rightFoot.SetActive (false);

		// In any other scene, player keeps the value assigned in the inspector.
		if (Application.loadedLevelName.Equals("endlessMode")) {
			player = GameObject.FindGameObjectWithTag ("Player").transform;
		} else if (Application.loadedLevelName.Equals("knockout")) {
			player = GameObject.FindGameObjectWithTag ("Player").transform;
		} else if (Application.loadedLevelName.Equals ("heavybikeGame")) {
			player = GameObject.FindGameObjectWithTag ("Player").transform;
		} else if (Application.loadedLevelName.Equals("heavybikeGameNew")) {
			player = GameObject.FindGameObjectWithTag ("Player").transform;
		}


		// Exact float comparison, so left or right is set only when x matches one of these values
		// exactly; otherwise both stay false.
		xposition=transform.position.x;
		if (xposition == 7.462253f) {
			right=true;
		} else if (xposition == -1.648953f) {
			left=true;
		}
	}
   void FixedUpdate()
	{
		// Endless and knockout scenes read endlessmodeControl, the two heavy bike scenes read
		// endlessTallguyControl. startGame is static on the class; the other flags come from the
		// player's instance.
		if (Application.loadedLevelName.Equals("endlessMode"))
		{
			start = endlessmodeControl.startGame;
			playerCrashed = player.GetComponent<endlessmodeControl> ().crash;
			skip = player.GetComponent<endlessmodeControl> ().skipClicked;
			lapclear = player.GetComponent<endlessmodeControl> ().lapcompleted;
		}

		if (Application.loadedLevelName.Equals("heavybikeGame"))
		{
			start = endlessTallguyControl.startGame;
			playerCrashed = player.GetComponent<endlessTallguyControl> ().crash;
			skip = player.GetComponent<endlessTallguyControl> ().skipClicked;
			lapclear = player.GetComponent<endlessTallguyControl> ().lapcompleted;
		}

		if (Application.loadedLevelName.Equals("heavybikeGameNew"))
		{
			start = endlessTallguyControl.startGame;
			playerCrashed = player.GetComponent<endlessTallguyControl> ().crash;
			skip = player.GetComponent<endlessTallguyControl> ().skipClicked;
			lapclear = player.GetComponent<endlessTallguyControl> ().lapcompleted;
		}

		if (Application.loadedLevelName.Equals ("knockout")) {
			start = endlessmodeControl.startGame;
			playerCrashed = player.GetComponent<endlessmodeControl> ().crash;
			skip = player.GetComponent<endlessmodeControl> ().skipClicked;
			lapclear = player.GetComponent<endlessmodeControl> ().lapcompleted;
		}


		// Checked every fixed step, so once an attack or unstable spell ends and its flag clears,
		// the rider returns to the race clip on the next step.
		if(start && !crashed && !isAttacking && !unstability && !GetComponent<Animation>().IsPlaying("death") && !GetComponent<Animation>().IsPlaying("startBike") && !lapclear)
		{
			leftFoot.SetActive (true);
			rightFoot.SetActive (true);
			opponent.GetComponent<Animation> ().Play (race.name, PlayMode.StopAll);
		}

		// Zeroing velocity every step keeps a crashed rider still until crashed is cleared
		// elsewhere.
		if (crashed) {
			transform.GetComponent<Rigidbody> ().velocity = new Vector3 (0f, 0f, 0f);
		}


		}

  void Update() {
			// Once the player has crashed or the lap is cleared, no rays are cast and no attacks
			// start.
			if (!playerCrashed && !lapclear) { 
				RaycastHit hit = new RaycastHit ();

				//right raycast
				Debug.DrawRay (opponent.position + new Vector3 (0.4f, 0.6f, 0f), Vector3.right, Color.blue);
				// Ray starts 0.4 to the right of and 0.6 above the opponent and reaches 1.5 units,
				// so a player up to about 1.9 units to the right at that height is seen.
				if (Physics.Raycast (opponent.transform.position + new Vector3 (0.4f, 0.6f, 0f), Vector3.right, out hit, 1.5f)) {
					Debug.DrawRay (opponent.position + new Vector3 (0.4f, 0.6f, 0f), Vector3.right, Color.blue);
					// Contains matches any tag with "Player" in it, not only "Player" itself.
					if (hit.collider.tag.Contains ("Player")) {
						int rand = Random.Range (0, 2);
						if (rand == 0) {
							// Set on every frame the player is in range, even while the lock is
							// held. After attackOn runs, a player still beside the rider starts a
							// new kick right away, so kicks repeat about every 0.92 s.
							isAttacking = true;
							if (attackOnce == true) {
							attackOnce = false;
								// For a kick to the right, x-scale must be positive: a value of
								// -1.5 or less is negated, so -1.5 becomes 1.5. The left ray uses
								// the opposite test.
								if (transform.localScale.x <= -1.5f) {
									Vector3 temp = transform.localScale;
									temp.x *= -1;
									transform.localScale = temp;

								}
								// The timer starts before the death check, so the lock is released
								// even when the kick clip is skipped.
								Invoke ("attackOn", 0.9165f); 
								if (!GetComponent<Animation> ().IsPlaying ("death")) {
									opponent.GetComponent<AudioSource>().PlayOneShot(attackairSound);
									opponent.GetComponent<AudioSource>().PlayOneShot(Kickattack);
									opponent.GetComponent<Animation> ().Play (attack.name, PlayMode.StopAll);
								}
						}
					} else if (rand == 1) {
							isAttacking = true;
							if (punchOnce == true) {
							punchOnce = false;
								// The punch uses the opposite flip from the kick on the same side.
								if (transform.localScale.x >= 1.5f) {
									Vector3 temp = transform.localScale;
									temp.x *= -1;
									transform.localScale = temp;

								}
								if (!GetComponent<Animation> ().IsPlaying ("death")) {
									
									opponent.GetComponent<AudioSource>().PlayOneShot(attackairSound);
									opponent.GetComponent<AudioSource>().PlayOneShot(Punchattack);
									opponent.GetComponent<Animation> ().Play (punch.name, PlayMode.StopAll);
								
								}
								Invoke ("punchOn", 1f);
						}
						}
					}

				} 
				//left raycast
				Debug.DrawRay (opponent.position + new Vector3 (-0.4f, 0.6f, 0f), Vector3.left, Color.yellow);
				if (Physics.Raycast (opponent.transform.position + new Vector3 (-0.4f, 0.6f, 0f), Vector3.left, out hit, 1.5f)) {
					Debug.DrawRay (opponent.position + new Vector3 (-0.4f, 0.6f, 0f), Vector3.left, Color.yellow);
					if (hit.collider.tag.Contains ("Player")) {
						int rand = Random.Range (0, 2);
						if (rand == 0) {
							isAttacking = true;
							if (attackOnce == true) {
							attackOnce = false;

								if (transform.localScale.x >= 1.5f) {
									Vector3 temp = transform.localScale;
									temp.x *= -1;
									transform.localScale = temp;

								}
								Invoke ("attackOn", 0.9165f);          
								if (!GetComponent<Animation> ().IsPlaying ("death")) {
									opponent.GetComponent<AudioSource>().PlayOneShot(attackairSound);
									opponent.GetComponent<AudioSource>().PlayOneShot(Kickattack);
									opponent.GetComponent<Animation> ().Play (attack.name, PlayMode.StopAll);
								}
						}
					} else if (rand == 1) {
							isAttacking = true;
							if (punchOnce == true) {
							punchOnce = false;
								if (transform.localScale.x <= -1.5f) {
									Vector3 temp = transform.localScale;
									temp.x *= -1;
									transform.localScale = temp;

								}
							if (!GetComponent<Animation> ().IsPlaying ("death")) {
								
									opponent.GetComponent<AudioSource>().PlayOneShot(attackairSound);
									opponent.GetComponent<AudioSource>().PlayOneShot(Punchattack);
									opponent.GetComponent<Animation> ().Play (punch.name, PlayMode.StopAll);
									Invoke ("punchOn", 1f);
								}
						}
					}
				}

			}
		}
	}

	/// <summary>
	/// Runs 0.9165 s after a kick starts. It frees the kick lock and clears isAttacking so
	/// FixedUpdate can resume the race clip.
	/// </summary>
	void attackOn()
	{
		attackOnce = true;
		isAttacking = false;
	}
	void punchOn()
	{
		punchOnce = true;
		isAttacking = false;
	}
}
