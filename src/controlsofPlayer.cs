/*
 * Presents the player's bike. While racing, reads steering from the keyboard axis in the editor or
 * device tilt on a device, and applies brake torque to the rear wheel. Sets the engine pitch and
 * wheel spin rate from one of three speed bands. Once crashedBike is set, marks PlayerControl
 * dead, hides the shift particles, plays the death clip and sound once, and switches the GUI to
 * GameOver after the clip's length. After the lap is complete, turns on skidmarks for the front
 * wheel.
 */
using UnityEngine;

public class controlsofPlayer : MonoBehaviour {

	public AudioClip deathSound;
	public WheelCollider rearWheel1;
	public WheelCollider frontWheel1;
	public AnimationClip death;
	public AnimationClip race;
	public bool groundHit;

	public Transform wheelFL;
	public Transform wheelRL;

	public bool crashedBike;

	float steer;
	float forward;
	float back;

	float motor;
	float brake;
	bool reverse;
	float steer_max = 20;
	float motor_max = 10;
	float brake_max = 100;
	public float speed;
	public GameObject raceobj;

	bool playedOnce;

	WheelSkidmarks jsScript;

// Use this for initialization


void Start () {
		transform.GetComponent<Animation>() [death.name].layer = 1;
		transform.GetComponent<Animation>() [race.name].layer = 2;
		// True until the death sequence has run once.
		playedOnce = true;
}

	void FixedUpdate() {
		if (!transform.GetComponent<PlayerControl>().crash && PlayerControl.startGame && !PlayerControl.isdead && !transform.GetComponent<PlayerControl> ().lapCompletebool) {
			if (Application.isEditor) {
				steer = Input.GetAxis ("Horizontal");
			} else {
				steer = Input.acceleration.x;
			}

			rearWheel1.brakeTorque = brake_max * brake;



			if (PlayerControl.audioSource != null) {
				// Bands by speed: below 60 gives pitch 1 and 1000°/s of spin, 60 up to 120 gives
				// 1.25 and 1500°/s, 120 and up gives 1.5 and 2000°/s. For example, speed 90 gives
				// pitch 1.25.
				if (transform.GetComponent<Rigidbody> ().velocity.magnitude < 60) {
					raceobj.GetComponent<AudioSource> ().pitch = 1f;
					// Each step, volume moves at most 0.02 toward 1, so it takes about 50 steps to
					// rise from 0.
					raceobj.GetComponent<AudioSource> ().volume = Mathf.MoveTowards( raceobj.GetComponent<AudioSource> ().volume,1f,0.02f);
					wheelFL.Rotate (0, 0.0f, 1000f * Time.deltaTime);
					wheelRL.Rotate (0, 0.0f, 1000f * Time.deltaTime);
				}
				if (transform.GetComponent<Rigidbody> ().velocity.magnitude >= 60) {
					if (transform.GetComponent<Rigidbody> ().velocity.magnitude < 120) {
						raceobj.GetComponent<AudioSource> ().pitch = 1.25f;
						raceobj.GetComponent<AudioSource> ().volume = Mathf.MoveTowards (raceobj.GetComponent<AudioSource> ().volume, 1f, 0.02f);
						wheelFL.Rotate (0, 0.0f, 1500f * Time.deltaTime);
						wheelRL.Rotate (0, 0.0f, 1500f * Time.deltaTime);
					}
				}
				if (transform.GetComponent<Rigidbody> ().velocity.magnitude >= 120) {
					raceobj.GetComponent<AudioSource> ().pitch = 1.5f;
					raceobj.GetComponent<AudioSource> ().volume = Mathf.MoveTowards (raceobj.GetComponent<AudioSource> ().volume, 1f, 0.02f);
					wheelFL.Rotate (0, 0.0f, 2000f * Time.deltaTime);
					wheelRL.Rotate (0, 0.0f, 2000f * Time.deltaTime);
				}
			}
			}

		if (crashedBike) {
			PlayerControl.isdead = true;
			transform.GetComponent<PlayerControl>().shiftParticle.SetActive(false);
			transform.GetComponent<PlayerControl>().shiftParticle2.SetActive(false);
			// crashedBike stays true, so this block runs every step; the flag keeps the clip,
			// sound and timer from starting again.
			if (playedOnce) {
				transform.GetComponent<Animation> ().Play (death.name, PlayMode.StopAll);
				transform.GetComponent<PlayerControl> ().raceSound.SetActive (false);
				GetComponent<AudioSource> ().PlayOneShot (deathSound);
				// GameOver waits until the death clip has had its full length to play.
				Invoke ("rigidbodyOff", death.length);
				playedOnce = false;
			}
		}
		if (transform.GetComponent<PlayerControl>().lapCompletebool)
		{
			// Re-fetched and enabled on every step after the lap is complete.
			jsScript = frontWheel1.GetComponent<WheelSkidmarks> ();
			jsScript.enabled = true;
		}
		}

	void rigidbodyOff()
	{
		styleGui.gameMode="GameOver";
	}
}
