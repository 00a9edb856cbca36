/*
 * Steers this transform sideways in FixedUpdate and leans the player model, in "sceneNewEnv" and
 * in "endlessMode" and "knockout". Input is the Horizontal axis in the editor or accelerometer x
 * on a device. Its negation, clamped and scaled by deltaTime, becomes a local x translation
 * limited by this transform's world x. The raw input kept in steer then picks the lean target for
 * player's z angle. Start and Update do nothing.
 */
using UnityEngine;

public class turn : MonoBehaviour {
	private Vector3 dir;
	public Transform player;
	/// <summary>
	/// Raw input from the current step, neither negated nor clamped; used only against the 0.07
	/// dead zone for leaning.
	/// </summary>
	private float steer;
	// Use this for initialization
	void Start () {
	
	}

	void FixedUpdate(){
		if (Application.loadedLevelName.Equals ("sceneNewEnv")) {
			// Besides handleArrow.start and the static isdead flag, the PlayerControl on this same
			// object must report no crash and no completed lap.
			if (handleArrow.start && !PlayerControl.isdead && !transform.GetComponent<PlayerControl> ().crash && !transform.GetComponent<PlayerControl> ().lapCompletebool) {
				if (Application.isEditor) {
					steer = Input.GetAxis ("Horizontal");
					dir = Vector3.zero;
					dir.x = -Input.GetAxis ("Horizontal");
					if (dir.sqrMagnitude > 1) {
						dir.Normalize ();
					}
					dir *= Time.deltaTime;
					// Within -2.79 < x < 7.27 the step is dir * 10. At or below -2.79 only
					// negative dir.x moves, at 13. At or above 7.27 only positive dir.x moves, at
					// 15. Input pushing further out does nothing.
					if (transform.position.x < 7.27f && transform.position.x > -2.79f) {
						transform.Translate (dir * 10);
					}else if (transform.position.x <= -2.79f) {
						if (dir.x < 0) {
							transform.Translate (dir * 13);
						}
					}else if(transform.position.x >= 7.27f && dir.x > 0) {
						transform.Translate (dir * 15);
					}
				} else {
					dir = Vector3.zero;
					steer = Input.acceleration.x;
					dir.x =-Input.acceleration.x;
					if (dir.sqrMagnitude > 1) {
						dir.Normalize ();
					}
					dir *= Time.deltaTime;
					// On a device the step factor grows with scaled speed (magnitude times 1.5):
					// up to 100 gives 10, up to 150 gives 13, up to 200 gives 15, and above that
					// 20. Example: magnitude 80 scales to 120, giving dir * 13.
					if (transform.position.x < 7.27f && transform.position.x > -2.79f) {
						if (transform.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f <= 100) {
							transform.Translate (dir * 10);
						} else if (transform.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f > 100 && transform.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f <= 150) {
							transform.Translate (dir * 13);
						} else if (transform.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f > 150 && transform.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f <= 200) {
							transform.Translate (dir * 15);
						} else if (transform.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f > 200) {
							transform.Translate (dir * 20);
						}	
					} else if (transform.position.x <= -2.79f) {
						// At either edge the same speed tiers apply, but only to input that moves
						// back inward.
						if (dir.x < 0) {
							if (transform.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f <= 100) {
								transform.Translate (dir * 10);
							} else if (transform.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f > 100 && transform.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f <= 150) {
								transform.Translate (dir * 13);
							} else if (transform.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f > 150 && transform.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f <= 200) {
								transform.Translate (dir * 15);
							} else if (transform.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f > 200) {
								transform.Translate (dir * 20);
							}	
						}
					} else if (transform.position.x >= 7.27f && dir.x > 0) {
						if (transform.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f <= 100) {
							transform.Translate (dir * 10);
						} else if (transform.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f > 100 && transform.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f <= 150) {
							transform.Translate (dir * 13);
						} else if (transform.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f > 150 && transform.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f <= 200) {
							transform.Translate (dir * 15);
						} else if (transform.GetComponent<Rigidbody> ().velocity.magnitude * 1.5f > 200) {
							transform.Translate (dir * 20);
						}
					}
				}
				// Steer above 0.07 eases z toward 6 degrees and below -0.07 toward 354, both at 4
				// * deltaTime. LerpAngle takes the short way across 0/360, so 354 acts as -6.
				// Inside the dead zone z returns to almost 0.
				if (steer > 0.07f) {
					player.localEulerAngles = new Vector3 (
						player.localEulerAngles.x, 
						player.localEulerAngles.y, 
						Mathf.LerpAngle (player.localEulerAngles.z, 6.00f, 4.0f * Time.deltaTime)
					);
				} else if (steer < -0.07f) {
					player.localEulerAngles = new Vector3 (
						player.localEulerAngles.x, 
						player.localEulerAngles.y, 
						Mathf.LerpAngle (player.localEulerAngles.z, 354.00f, 4.0f * Time.deltaTime)
					);
				} else {
					// Upright recovery eases back at rate 6, faster than the lean rate of 4.
					player.localEulerAngles = new Vector3 (
						player.localEulerAngles.x, 
						player.localEulerAngles.y, 
						Mathf.LerpAngle (player.localEulerAngles.z, 0.006252823f, Time.deltaTime * 6.0f)
					); 
				}
			}
		}
		if (Application.loadedLevelName.Equals ("endlessMode") || Application.loadedLevelName.Equals("knockout")) {
			// Gated on endlessmodeControl instead. The editor uses 0.4 < x <= 5.5 with factor 10
			// throughout. The device uses 0.3 < x < 5.5 with a flat factor 20 and no speed tiers.
			if (handleArrow.start && !endlessmodeControl.isdead && !transform.GetComponent<endlessmodeControl> ().crash && !transform.GetComponent<endlessmodeControl> ().lapcompleted) {
				if (Application.isEditor) {
					steer = Input.GetAxis ("Horizontal");
					dir = Vector3.zero;
					dir.x = -Input.GetAxis ("Horizontal");
					if (dir.sqrMagnitude > 1) {
						dir.Normalize ();
					}
					dir *= Time.deltaTime;
					if (transform.position.x <= 5.5f && transform.position.x > 0.4f) {
						transform.Translate (dir * 10);
					} else if (transform.position.x <= 0.4f) {
						if (dir.x < 0) {
							transform.Translate (dir * 10);
						}
					} else if (transform.position.x > 5.5f && dir.x > 0) {
						transform.Translate (dir * 10);
					}
				} else {
					dir = Vector3.zero;
					steer = Input.acceleration.x;
					dir.x = -Input.acceleration.x;
					if (dir.sqrMagnitude > 1) {
						dir.Normalize ();
					}
					dir *= Time.deltaTime;
					if (transform.position.x < 5.5f && transform.position.x > 0.3f) {
						transform.Translate (dir * 20);
					} else if (transform.position.x <= 0.3f) {
						if (dir.x < 0) {
							transform.Translate (dir * 20);
						}
					} else if (transform.position.x >= 5.5f && dir.x > 0) {
						transform.Translate (dir * 20);
					}
				}
				// Lean targets, dead zone and rates match the scene above, including the quicker
				// return to upright.
				if (steer > 0.07f) {
					player.localEulerAngles = new Vector3 (
						player.localEulerAngles.x, 
						player.localEulerAngles.y, 
						Mathf.LerpAngle (player.localEulerAngles.z, 6.00f, 4.0f * Time.deltaTime)
					);
				} else if (steer < -0.07f) {
					player.localEulerAngles = new Vector3 (
						player.localEulerAngles.x, 
						player.localEulerAngles.y, 
						Mathf.LerpAngle (player.localEulerAngles.z, 354.00f, 4.0f * Time.deltaTime)
					);
				} else {
					player.localEulerAngles = new Vector3 (
						player.localEulerAngles.x, 
						player.localEulerAngles.y, 
						Mathf.LerpAngle (player.localEulerAngles.z, 0.006252823f, Time.deltaTime * 6.0f)
					);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		

	}
}
