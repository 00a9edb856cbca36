/*
 * Drives the bike each frame in two kinds of scene. In "heavyBikeEnvoirment", Update adds velocity
 * changes to the childplayer Rigidbody along world z and spins the two wheel transforms. In the
 * two endless scenes, Update slides this transform a fixed distance per frame. FixedUpdate steers
 * by translating this transform from the Horizontal axis in the editor or the accelerometer x on a
 * device, keeping childplayer's world x inside per-scene limits. Gates come from static flags on
 * tallguyControls and endlessTallguyControl plus components on childplayer. lapclear is written in
 * Update and read in FixedUpdate, so FixedUpdate sees the last frame's value.
 */
using UnityEngine;

public class translate : MonoBehaviour {

	private Vector3 dir;
	public Transform player;
	public Transform childplayer;
	public Transform wheelFL;
	public Transform wheelRL;
	/// <summary>
	/// Copy of the child's endlessTallguyControl.lapcompleted, assigned only in Update in the
	/// endless scenes and false before that.
	/// </summary>
	private bool lapclear;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment")) {
			// Speed here is velocity magnitude times 1.5. At or under 120 the bike is pushed
			// forward, above 125 it is pushed back, and between 120 and 125 nothing is added, so
			// speed settles in that band. Boost skips the cap.
			if (tallguyControls.startGame && !tallguyControls.isdead && !childplayer.GetComponent<tallguyControls> ().crash && !tallguyControls.lapCompletebool && !tallguyControls.isReversing) {
				if (tallguyControls.boostbool == true) {
					childplayer.GetComponent<Rigidbody> ().AddForce (Vector3.forward * Time.deltaTime * tallguyControls.speed, ForceMode.VelocityChange);
				} else if (childplayer.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f <= 120) {
					childplayer.GetComponent<Rigidbody> ().AddForce (Vector3.forward * Time.deltaTime * tallguyControls.speed, ForceMode.VelocityChange);
				} else if (childplayer.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f > 125) {
					childplayer.GetComponent<Rigidbody> ().AddForce (Vector3.back * Time.deltaTime * tallguyControls.speed, ForceMode.VelocityChange);
				}
			}
			// Reverse adds 30 * 60 * deltaTime backward, e.g. 36 at deltaTime 0.02. With
			// camFollow.reverse set it stops once scaled speed reaches 20 (raw magnitude about
			// 13.3); otherwise it is uncapped.
			if (tallguyControls.startGame && !tallguyControls.isdead && !childplayer.GetComponent<tallguyControls> ().crash && !tallguyControls.lapCompletebool && tallguyControls.isReversing == true) {
				if (camFollow.reverse == true) {
					if (childplayer.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f < 20) {
						childplayer.GetComponent<Rigidbody> ().AddForce (Vector3.back * Time.deltaTime * 30.0f * 60.0f, ForceMode.VelocityChange);
					}
				} else {
					childplayer.GetComponent<Rigidbody> ().AddForce (Vector3.back * Time.deltaTime * 30.0f * 60.0f, ForceMode.VelocityChange);
				}
			}
			// Wheel spin ignores game state. Below scaled speed 60 the wheels turn about local z
			// at 700 degrees per second. From 60 up, both later blocks turn them about local y at
			// 1000, so the split at 120 changes nothing.
			if (childplayer.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f < 60) {
				wheelFL.Rotate (0, 0, 700 * Time.deltaTime);
				wheelRL.Rotate (0, 0, 700 * Time.deltaTime);
			}
			if (childplayer.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f >= 60) {
				if (childplayer.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f < 120) {
					wheelFL.Rotate (0, 1000 * Time.deltaTime, 0);
					wheelRL.Rotate (0, 1000 * Time.deltaTime, 0);
				}
			}
			if (childplayer.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f >= 120) {
				wheelFL.Rotate (0, 1000 * Time.deltaTime, 0);
				wheelRL.Rotate (0, 1000 * Time.deltaTime, 0);

			}
		}
		if (Application.loadedLevelName.Equals ("heavybikeGame") || Application.loadedLevelName.Equals ("heavybikeGameNew")) {
			lapclear = childplayer.GetComponent<endlessTallguyControl> ().lapcompleted;
			// Moves left 0.9 units per rendered frame, not scaled by deltaTime. The boost branch
			// runs whenever the first test fails and moves 1.8 whatever the start, death or crash
			// flags say.
			if (endlessTallguyControl.startGame && !endlessTallguyControl.isdead && !lapclear && !childplayer.GetComponent<endlessTallguyControl>().boostbool && !childplayer.GetComponent<endlessTallguyControl> ().crash && endlessmodeGraphics.gameMode=="Idle") {
				transform.Translate (Vector3.left * 0.9f);
			}else if(childplayer.GetComponent<endlessTallguyControl>().boostbool == true){
				transform.Translate (Vector3.left * 1.8f);
			}
			if (endlessTallguyControl.startGame && !lapclear) {
				wheelFL.Rotate (0, 0, 700 * Time.deltaTime);
				wheelRL.Rotate (0, 0, 700 * Time.deltaTime);
			}
		}
	}

	void FixedUpdate(){
		if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment")) {
			if (tallguyControls.startGame && !tallguyControls.isdead && !childplayer.GetComponent<tallguyControls> ().crash && !tallguyControls.lapCompletebool) {
				// Input goes only into dir.y. Normalizing when the squared length exceeds 1 clamps
				// it to [-1, 1], then deltaTime makes it per step. Example: axis 0.5 at deltaTime
				// 0.02 gives -0.01, moved 0.05 inside the limits.
				if (Application.isEditor) {
					dir = Vector3.zero;
					dir.y = -Input.GetAxis ("Horizontal");
					if (dir.sqrMagnitude > 1) {
						dir.Normalize ();
					}
					dir *= Time.deltaTime;
					// Inside -3.2 < x < 7.40 the step is dir * 5. At or past 7.40 only positive
					// dir.y applies, and at or below -3.2 only negative, both at dir * 10, so
					// input pushing further out is dropped.
					if (childplayer.position.x < 7.40f) {
						if (childplayer.position.x > -3.2f) {
							transform.Translate (dir * 5.0f);
						}
					}
					if (childplayer.position.x >= 7.40f && dir.y > 0) {
						transform.Translate (dir * 10);
					}
					if (childplayer.position.x <= -3.2f && dir.y < 0) {
						transform.Translate (dir * 10);
					}
				} else {
					dir = Vector3.zero;
					dir.y = -Input.acceleration.x;
					if (dir.sqrMagnitude > 1) {
						dir.Normalize ();
					}
					dir *= Time.deltaTime;
						// As in the editor, at or past an edge the bike may only move back inward.
						if ((childplayer.position.x < 7.40f || dir.y > 0) && (childplayer.position.x > -3.2f || dir.y < 0))
						transform.Translate (dir * 10);
				}
				
			}
		}
		if (Application.loadedLevelName.Equals ("heavybikeGame") || Application.loadedLevelName.Equals ("heavybikeGameNew")) {
			// Fire, camera mode, a cleared lap or a gameMode other than "Idle" also block
			// steering. Limits are 0.3 and 5.5, with factor 20 in the editor and 12 on a device.
			if (endlessTallguyControl.startGame && !endlessTallguyControl.isdead && !childplayer.transform.GetComponent<endlessTallguyControl> ().crash && !endlessTallguyControl.isFire && !endlessTallguyControl.camOn && !lapclear && endlessmodeGraphics.gameMode=="Idle") {
				if (Application.isEditor) {
					dir = Vector3.zero;
					dir.y = -Input.GetAxis ("Horizontal");
					if (dir.sqrMagnitude > 1.0f) {
						dir.Normalize ();
					}
					dir *= Time.deltaTime;
					if (childplayer.position.x < 5.5f) {
						if (childplayer.position.x > 0.3f) {
							transform.Translate (dir * 20.0f);
						}
					}
					if (childplayer.position.x >= 5.5f && dir.y > 0) {
						transform.Translate (dir * 20);
					}
					if (childplayer.position.x <= 0.3f && dir.y < 0) {
						transform.Translate (dir * 20);
					}
				} else {
					dir = Vector3.zero;
					dir.y = -Input.acceleration.x;
					if (dir.sqrMagnitude > 1.0f) {
						dir.Normalize ();
					}
					dir *= Time.deltaTime;
					if (childplayer.position.x < 5.5f) {
						if (childplayer.position.x > 0.3f) {
							transform.Translate (dir * 12.0f);
						}
					}
					if (childplayer.position.x >= 5.5f && dir.y > 0) {
						transform.Translate (dir * 12);
					}
					if (childplayer.position.x <= 0.3f && dir.y < 0) {
						transform.Translate (dir * 12);
					}
				}
			}
		}
	}
}
