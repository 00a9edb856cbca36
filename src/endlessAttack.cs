/*
 * Counts the hits a rival takes from the player and handles its crash and recovery. A collision
 * counts only when the other object is tagged PlayerAttack and the scene's player controller
 * reports isAttacking. A hit is added only if the rival is neither crashed nor unstable; it plays
 * the unstable clip and sets the health texture. The third hit plays the crash sound and survive
 * clip, marks Opponentendless crashed, raises the scene's crash counter and starts timers.
 * unstableBike ends the unstable state, boolTrue sets isHbCrashed partway through, and attackedOn
 * restores health and flashes the model.
 */
using UnityEngine;
using System.Collections;

public class endlessAttack : MonoBehaviour {

	public AnimationClip survive;
	public int count;
	public Transform leftTarget;
	public Transform rightTarget;
	public AnimationClip race;
	public AnimationClip unstable;
	bool playOnce;

	public AudioClip crashSound;
	public Transform itself;
	public Transform Player;
	bool attacking;

	public bool isHbCrashed;

	public GameObject oppHealth;
	public Texture2D healthFull;
	public Texture2D health1;
	public Texture2D health2;
	public Texture2D health3;

	// Use this for initialization
	void Start () {
		count = 0;
		playOnce = true;
		// OnCollisionEnter reads the player's controller through this reference.
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		isHbCrashed = false;
	}

	// Update is called once per frame
	void Update () {

	}

	void OnCollisionEnter(Collision col){
		Opponentendless rival = transform.GetComponent<Opponentendless> ();

		// In other scenes, attacking keeps its last value, which starts as false.
		if (Application.loadedLevelName.Equals("endlessMode")||Application.loadedLevelName.Equals("knockout")) 
		{
			attacking = Player.GetComponent<endlessmodeControl> ().isAttacking;
		}

		if (Application.loadedLevelName.Equals("heavybikeGame")||Application.loadedLevelName.Equals("heavybikeGameNew"))
		{
			attacking = Player.GetComponent<endlessTallguyControl> ().isAttacking;
		}


		if (col.gameObject.tag.Equals("PlayerAttack") && attacking)
		{
			// Raised for every attacking hit, including hits the guard below does not count.
			if(Application.loadedLevelName.Equals("knockout"))
			{
				endlessmodeControl.Playerattackcount++;
			}
			else if(Application.loadedLevelName.Equals("heavybikeGameNew"))
			{
				endlessTallguyControl.Playerattackcount++;
			}

			// Hits during an unstable spell or a crash are not counted, so at most one hit counts
			// per unstable clip length.
			if (!rival.crashed&&!rival.unstability) {
				
			count++;
			transform.GetComponent<Opponentendless> ().unstability = true;
			if (!GetComponent<Animation> ().IsPlaying ("death")) {
				itself.GetComponent<Animation> ().Play (unstable.name, PlayMode.StopAll);
			}
			Invoke ("unstableBike", unstable.length);
			}


			// Texture follows the hit count: 1, 2 or 3. When a hit is not counted, count is
			// unchanged, so the same texture is set again.
			if (count == 1) {
				oppHealth.GetComponent<Renderer>().material.mainTexture=health1;
			}else if(count==2)
			{
				oppHealth.GetComponent<Renderer>().material.mainTexture=health2;
			}else if(count==3)
			{
				oppHealth.GetComponent<Renderer>().material.mainTexture=health3;
			}

			// playOnce and rival.crashed block this branch until attackedOn runs. count goes back to
			// 0 at once, so later hits start a new tally.
			if (count >= 3 && playOnce == true) {
				
				// Crash sound plays only when SoundOff is 0. A missing key also reads as 0, so the
				// sound plays by default.
				if (PlayerPrefs.GetInt ("SoundOff") == 0) {
					GetComponent<AudioSource>().PlayOneShot (crashSound);
				}

				// Only z changes: both targets move level with the player and keep their x and y.
				leftTarget.position = new Vector3 (leftTarget.position.x, leftTarget.position.y, Player.position.z);
				rightTarget.position = new Vector3 (rightTarget.position.x, rightTarget.position.y, Player.position.z);
				itself.GetComponent<Animation> ().Play (survive.name, PlayMode.StopAll);
				rival.crashed = true;
				// If survive lasts 2 s, isHbCrashed turns true at 1 s and recovery comes at 4 s.
				Invoke ("boolTrue", survive.length / 2);
				Invoke ("attackedOn", survive.length + 2);
				playOnce = false;
				count = 0;
				if (Application.loadedLevelName.Equals ("knockout")||Application.loadedLevelName.Equals("endlessMode")) {
					endlessmodeControl.crashCount++;
				} else if (Application.loadedLevelName.Equals ("heavybikeGameNew")||Application.loadedLevelName.Equals ("heavybikeGame")) {
					endlessTallguyControl.crashCount++;
				}
			}


		}

	}

	void unstableBike()
	{
		transform.GetComponent<Opponentendless> ().unstability = false;
	}

	/// <summary>
	/// Recovery: full health texture, rival no longer crashed, and the crash branch may fire again.
	/// </summary>
	void attackedOn()
	{
		count = 0;
		oppHealth.GetComponent<Renderer>().material.mainTexture=healthFull;
		transform.GetComponent<Opponentendless> ().crashed = false;
		isHbCrashed = false;
		playOnce = true;

		StartCoroutine("flash");
	}

	void boolTrue()
	{
		isHbCrashed = true; 
	}

	/// <summary>
	/// Hides and shows the two named child renderers three times, 0.05 s apart, which takes about
	/// 0.25 s and ends with both visible.
	/// </summary>
	IEnumerator flash()
	{
		transform.Find ("biker-v3").GetComponent<Renderer>().enabled=false;
		transform.Find ("bike_crb").GetComponent<Renderer>().enabled=false;
		yield return new WaitForSeconds(0.05f);
		transform.Find ("biker-v3").GetComponent<Renderer>().enabled=true;
		transform.Find ("bike_crb").GetComponent<Renderer>().enabled=true;
		yield return new WaitForSeconds(0.05f);
		transform.Find ("biker-v3").GetComponent<Renderer>().enabled=false;
		transform.Find ("bike_crb").GetComponent<Renderer>().enabled=false;
		yield return new WaitForSeconds(0.05f);
		transform.Find ("biker-v3").GetComponent<Renderer>().enabled=true;
		transform.Find ("bike_crb").GetComponent<Renderer>().enabled=true;
		yield return new WaitForSeconds(0.05f);
		transform.Find ("biker-v3").GetComponent<Renderer>().enabled=false;
		transform.Find ("bike_crb").GetComponent<Renderer>().enabled=false;
		yield return new WaitForSeconds(0.05f);
		transform.Find ("biker-v3").GetComponent<Renderer>().enabled=true;
		transform.Find ("bike_crb").GetComponent<Renderer>().enabled=true;
		
	}
}
