/*
 * Drives one rival rider on a Rigidbody with wheel colliders. Once handleArrow.start is set,
 * FixedUpdate spins the wheel meshes, copies the player's velocity when the two are close along z,
 * steers toward a fixed roll after touching a roadside collider, and keeps the race clip playing.
 * Update casts short forward rays from eventPoint that shift the rider 2 units along local y when
 * something blocks ahead. It also casts sideways rays that choose a kick (hit between 4 and 5
 * units) or a punch (within 4 units). Invoke-scheduled callbacks re-arm the one-shot attacks,
 * clear the flyover drag and freeze the rider when the lap ends, while trigger entries start those
 * flyover and lap sequences.
 */
using UnityEngine;
using UnityEngine.UI;

public class opponentControl : MonoBehaviour {

	private float speed;
	public Transform raycastkick, raycastpunch;
	public Transform thisParent, playerParent; 
	bool oppoCrashed, playerInRange, flyover, flyoverstarted;
	/// <summary>
	/// Static, so it is shared by every instance; each Start resets it to forward.
	/// </summary>
	public static Vector3 dir;
	public Transform player, eventPoint, opponent;
	public bool crashed;
	public AnimationClip punch, idle, attack, stunt, race;
	Vector3 localRotation;
	bool attackOnce, punchOnce;
	public bool lapComplete, isAttacking;
	bool movingLeft, movingRight;
	public Transform wheelFL, wheelRL;
	public WheelCollider rearWheel1, frontWheel1;
	/// <summary>
	/// Roll targets of 89 and 92 degrees on z, keeping the x and y angles read in Start.
	/// </summary>
	Quaternion qLeft, qBack;
	int level;

	void Start () {
		qLeft = Quaternion.Euler (transform.localEulerAngles.x, transform.localEulerAngles.y, 89f);
		qBack = Quaternion.Euler (transform.localEulerAngles.x, transform.localEulerAngles.y, 92f);
		playerInRange = false;
		level = PlayerPrefs.GetInt ("KnockOutLevel");
		lapComplete = false;
		speed = 5f;
		movingRight = true;
		movingLeft = false;
		crashed = false;
		isAttacking = false;
		dir = Vector3.forward;
		attackOnce = true;
		punchOnce = true;
		// Each of the four clips gets its own animation layer, numbered 1 to 4.
		opponent.GetComponent<Animation> () [punch.name].layer = 1;
		opponent.GetComponent<Animation> () [attack.name].layer = 2;
		opponent.GetComponent<Animation> () [stunt.name].layer = 3;
		opponent.GetComponent<Animation> () [race.name].layer = 4;
		localRotation = transform.localEulerAngles;
		opponent.GetComponent<Animation> ().Play (race.name, PlayMode.StopAll);
		flyover = false;
	}
		
	void FixedUpdate () {
		if (handleArrow.start && !crashed && !lapComplete) {
			// Mesh spin per physics step is rpm * 10 * deltaTime degrees, e.g. rpm 300 with a 0.02
			// step turns the wheel 60 degrees.
			wheelFL.Rotate (0f, 0f, frontWheel1.rpm * 10f * Time.deltaTime);
			wheelRL.Rotate (0f, 0f, rearWheel1.rpm * 10f * Time.deltaTime);
			// flyover is set two seconds after flyoverStart; once local z is back at or below
			// 24.8, the drag chosen in OnTriggerEnter is cleared.
			if (flyover) {
				if (transform.localPosition.z <= 24.8f) {
					transform.GetComponent<Rigidbody> ().drag = 0f;
					flyover = false;
					print ("inside dragg");
				}
			}
			if (flyoverstarted) {
				// While on the flyover, a yaw between 35 and 359 degrees past world z 27 is
				// snapped to yaw 0 and roll 90.
				if (transform.localEulerAngles.y >= 35f && transform.localEulerAngles.y <= 359f) {
					if (transform.position.z > 27f) {
						transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, 0f, 90f);
					}
				}
			}
			// The window is a z gap from -2 to 2 inclusive, e.g. opponent at 101 and player at 100
			// gives 1, which is inside; if the player is also above 20 speed and not on one wheel,
			// the opponent takes the player's velocity and rides alongside.
			if (transform.position.z - player.position.z >= -2f && transform.position.z - player.position.z <= 2f && !tallguyControls.isReversing && transform.position.z - player.position.z <= 2f && !player.GetComponent<tallguyControls> ().crash) {
				if (player.GetComponent<Rigidbody> ().velocity.magnitude > 20f && !player.GetComponent<tallguyControls> ().oneWheel) {
					playerInRange = true;
					Vector3 v = player.GetComponent<Rigidbody> ().velocity;
					opponent.GetComponent<Rigidbody> ().velocity = v;
				}
			} else {
				// Leaving the window also resets the static attacked.count.
				playerInRange = false;
				attacked.count = 0;
			}
			// OnCollisionEnter keeps only one of these flags true, so the rider turns toward a
			// single target at speed (5) degrees per second.
			if (movingLeft) {
				transform.localRotation = Quaternion.RotateTowards (transform.localRotation, qLeft, Time.deltaTime * speed);
			}
			if (movingRight) {
				transform.localRotation = Quaternion.RotateTowards (transform.localRotation, qBack, Time.deltaTime * speed);
			}
			// The race clip is restarted every step, so an attack or punch clip survives only
			// while isAttacking stays true until attackOn or punchOn runs.
			if (!crashed && !lapComplete && !isAttacking) {
				opponent.GetComponent<Animation> ().Play (race.name, PlayMode.StopAll);
			}
		}
		// Kept outside the start check so a crashed rider is held still in every state.
		if (crashed) {
			transform.GetComponent<Rigidbody> ().velocity = Vector3.zero;
			transform.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
		}
	}

	void Update () {
		RaycastHit hit = new RaycastHit ();
		Debug.DrawRay (eventPoint.position, Vector3.forward * .5f, Color.green);
		if (Physics.Raycast (eventPoint.position, Vector3.forward, out hit, .5f)) {
			if (hit.collider.gameObject.name.Equals ("backPoint")  && tallguyControls.startGame) {
				print ("hiii");
				// The lane rule works by bands: y in [-3.67, 11.57) moves up 2, [11.57, 15.47)
				// moves down 2, [-7, -3.67) moves up 2, and outside these nothing moves; e.g. y 12
				// becomes 10, and the shift repeats each frame the ray still hits.
				if (transform.localPosition.y >= -3.670359f && transform.localPosition.y < 11.57298f) {
						transform.localPosition += new Vector3 (0f, 2f, 0f);
					} else if (transform.localPosition.y < 15.4688f && transform.localPosition.y >= 11.57298f) {
					transform.localPosition -= new Vector3 (0f, 2f, 0f);
					} else if (transform.localPosition.y < -3.670359f && transform.localPosition.y >= -7f) {
					transform.localPosition += new Vector3 (0f, 2f, 0f);
					}
			}
			// A crashed opponent straight ahead triggers the same lane shift.
			if (hit.collider.tag.Equals ("Opponent") && hit.collider.gameObject.GetComponent<opponentControl> ().crashed) {
				if (transform.localPosition.y >= -3.670359f && transform.localPosition.y < 11.57298f) {
					transform.localPosition += new Vector3 (0f, 2f, 0f);
				} else if (transform.localPosition.y < 15.4688f && transform.localPosition.y >= 11.57298f) {
					transform.localPosition -= new Vector3 (0f, 2f, 0f);
				} else if (transform.localPosition.y < -3.670359f && transform.localPosition.y >= -7f) {
					transform.localPosition += new Vector3 (0f, 2f, 0f);
				}
			} 
			// A backPoint hit can also pass the first block, so in one frame the rider may shift
			// twice, e.g. y 0 becomes 4.
			if (hit.collider.gameObject.name.Equals ("Player") || hit.collider.name == "backPoint") {
				if (!crashed) {
					if (tallguyControls.isdead || player.GetComponent<collision> ().crashedBike || player.GetComponent<tallguyControls> ().crash) {
						print ("inside");
						if (transform.localPosition.y >= -3.670359f && transform.localPosition.y < 11.57298f) {
							transform.localPosition += new Vector3 (0f, 2f, 0f);
						} else if (transform.localPosition.y < 15.4688f && transform.localPosition.y >= 11.57298f) {
							transform.localPosition -= new Vector3 (0f, 2f, 0f);
						} else if (transform.localPosition.y < -3.670359f && transform.localPosition.y >= -7f) {
							transform.localPosition += new Vector3 (0f, 2f, 0f);
						}
					}
				}
			} 
		}
		// A 10 unit ray starting 1 up and 0.5 ahead stops the rider behind another rider once the
		// static lapCompletebool is set.
		if (Physics.Raycast (eventPoint.position + new Vector3(0f,1f,.5f), Vector3.forward, out hit, 10f)) {
			if (hit.collider.tag.Equals ("Opponent") || hit.collider.tag.Equals ("Player")) {
				if (tallguyControls.lapCompletebool) {
					transform.GetComponent<Rigidbody> ().velocity = Vector3.zero;
				}
			}
		}
		Debug.DrawRay (opponent.position + new Vector3 (.4f, 1f, 0), Vector3.right * 5f, Color.red);
		// The 5 unit ray kicks a player more than 4 units away; within 4 units the punch ray
		// runs instead.
		if (Physics.Raycast (opponent.position + new Vector3 (.4f, 1f, 0), Vector3.right, out hit, 5f) && hit.distance > 4f) {
			Debug.DrawRay (opponent.position, Vector3.right, Color.red);
			if (hit.collider.tag.Contains ("Player")) {
				isAttacking = true;
				if (attackOnce) {
					attackOnce = false;
					// On the right, a kick leaves x scale positive and a punch leaves it negative;
					// the left side mirrors this, and flips only happen when the magnitude is at
					// least 1.5.
					if (transform.localScale.x <= -1.5f) {
						Vector3 a = transform.localScale;
						a.x *= -1;
						transform.localScale = a;
					}
					// attackOn runs after the clip length, so at most one kick starts per clip.
					Invoke ("attackOn", attack.length);
					opponent.GetComponent<Animation> ().Play (attack.name, PlayMode.StopAll);
				}
			}
		} else if (Physics.Raycast (opponent.position + new Vector3 (.4f, 1f, 0), Vector3.right, out hit, 4f)) {
			Debug.DrawRay (opponent.position + new Vector3 (.4f, 1f, 0), Vector3.right * 4f, Color.red);
			if (hit.collider.tag.Contains ("Player")) {
				isAttacking = true;
				if (punchOnce) {
					punchOnce = false;
					if (transform.localScale.x >= 1.5f) {
						Vector3 a = transform.localScale;
						a.x *= -1;
						transform.localScale = a;
					}
					opponent.GetComponent<Animation> ().Play (punch.name, PlayMode.StopAll);
					Invoke ("punchOn", punch.length);
				}
			}
		}
		// The left rays are checked on their own, but attackOnce and punchOnce are shared, so hits
		// on both sides in one frame still start only one kick or punch.
		if (Physics.Raycast (opponent.position + new Vector3 (-.4f, 1f, 0), Vector3.left, out hit, 5f) && hit.distance > 4f) {
			Debug.DrawRay (opponent.position + new Vector3 (-.4f, 1f, 0), Vector3.left * 5f, Color.red);
			if (hit.collider.tag.Contains ("Player")) {
				isAttacking = true;
				if (attackOnce) {
					attackOnce = false;
					if (transform.localScale.x >= 1.5f) {
						Vector3 a = transform.localScale;
						a.x *= -1;
						transform.localScale = a;
					}
					Invoke ("attackOn", attack.length);
					opponent.GetComponent<Animation> ().Play (attack.name, PlayMode.StopAll);
				}
			}
		} else if (Physics.Raycast (opponent.position + new Vector3 (-.4f, 1f, 0), Vector3.left, out hit, 4f)) {
			Debug.DrawRay (opponent.position + new Vector3 (-.4f, 1f, 0), Vector3.left * 4f, Color.red);
			if (hit.collider.tag.Contains ("Player")) {
				isAttacking = true;
				if (punchOnce) {
					punchOnce = false;
					if (transform.localScale.x <= -1.5f) {
						Vector3 a = transform.localScale;
						a.x *= -1;
						transform.localScale = a;
					}
					opponent.GetComponent<Animation> ().Play (punch.name, PlayMode.StopAll);
					Invoke ("punchOn", punch.length);
				}
			}
		}
	}
		
	/// <summary>
	/// Re-arms the kick and lets FixedUpdate return to the race clip.
	/// </summary>
	void attackOn() {
		attackOnce = true;
		isAttacking = false;
	}

	void punchOn() {
		punchOnce = true;
		isAttacking = false;
	}

	/// <summary>
	/// Touching the right roadside collider steers toward qLeft, and touching the left one steers
	/// toward qBack; names are matched with Contains.
	/// </summary>
	void OnCollisionEnter(Collision col) {
		if (col.gameObject.name.Contains("road right side collider")) {
			movingLeft = true;
			movingRight = false;
		} 
		if (col.gameObject.name.Contains("left roadside collider")) {
			movingLeft = false;
			movingRight = true;
		}
	}

	void flyoverOn() {
		flyover = true;
	}

	/// <summary>
	/// Runs one second after a lapComplete trigger; setting lapComplete stops the driving block in
	/// FixedUpdate.
	/// </summary>
	void complete() {
		opponent.GetComponent<Rigidbody> ().velocity = Vector3.zero;
		opponent.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
		lapComplete = true;
		opponent.GetComponent<Animation> ().Play (idle.name, PlayMode.StopAll);
	}

	void OnTriggerEnter(Collider col) {
		if (col.gameObject.name.Equals ("flyoverStart")) {
			flyoverstarted = true;
			// Only the y and z rotations are frozen, so the y position that flyoverend freezes can
			// change on the ramp.
			transform.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			// Drag rises with the z speed: 180 and above gives 1.5, above 120 gives 1.25, 60 and
			// up gives 0.5, and below 60 gives 0.25.
			if (opponent.GetComponent<Rigidbody> ().velocity.z >= 180f) {
				opponent.GetComponent<Rigidbody> ().drag = 1.5f;
			} else if (opponent.GetComponent<Rigidbody> ().velocity.z > 120 && opponent.GetComponent<Rigidbody> ().velocity.z < 180) {
				opponent.GetComponent<Rigidbody> ().drag = 1.25f;
			} else if (opponent.GetComponent<Rigidbody> ().velocity.z >= 60 && opponent.GetComponent<Rigidbody> ().velocity.z < 120) {
				opponent.GetComponent<Rigidbody> ().drag = .5f;
			} else if (opponent.GetComponent<Rigidbody> ().velocity.z < 60) {
				opponent.GetComponent<Rigidbody> ().drag = .25f;
			}
			Invoke ("flyoverOn", 2f);
		}
		if (col.gameObject.name.Equals ("flyoverend")) {
			flyoverstarted = false;
			// Restores a fixed pose and local z, then freezes y position and all rotation again.
			opponent.localEulerAngles = new Vector3 (358.2268f, .000135121f, 90.00001f);
			opponent.localPosition = new Vector3 (opponent.localPosition.x, opponent.localPosition.y, -3.115486f);
			transform.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			opponent.GetComponent<Rigidbody> ().drag = 0f;
		}
			
		// Contains matches any collider whose name includes lapComplete.
		if (col.name.Contains ("lapComplete")) {
			Invoke ("complete", 1f);
		}
	}
}
