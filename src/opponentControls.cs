/*
 * Runs an AI rival bike in knockout races: it pushes the bike forward, steers away from blockers
 * and strikes at a player beside it. Start scales the forward force by the saved "KnockOutLevel".
 * FixedUpdate gates all motion on the shared handleArrow.start flag and matches the player's
 * velocity when close behind or ahead. Update uses short raycasts to sidestep, to shift across
 * when a crashed rider or player is ahead, and to pick a punch (within 3 units) or a kick (3 to 5
 * units). A trigger named "lapComplete" stops the bike one second later through complete.
 */
using UnityEngine;

public class opponentControls : MonoBehaviour {


	bool startBike;
	bool oppoCrashed;
	bool playerInRange ;
		bool flyover;
		/// <summary>
		/// Static, so all rivals share one direction; every Start resets it to forward.
		/// </summary>
		public static Vector3 dir;
		/// <summary>
		/// Degrees per second passed to RotateTowards, scaled by deltaTime.
		/// </summary>
		float speed ;
	public float translatespeed;
	public Transform player;
	public Transform opponent;
	public bool crashed;
	public AnimationClip punch;

	public Transform wheelFL;
	public Transform wheelRL;

	public AnimationClip idle;
	public AnimationClip attack;
	public AnimationClip stunt;
	public AnimationClip race;
	Quaternion qTo = Quaternion.identity;
	Vector3 localRotation;

	/// <summary>
	/// Yaw targets that movingLeft and movingRight steer toward.
	/// </summary>
	Quaternion qLeft = Quaternion.Euler (0, 174.6428f, 0);
	Quaternion qBack = Quaternion.Euler (0, 182.1075f, 0);

	bool attackOnce=true;
	public bool ischecked;
	bool punchOnce=true;
		public bool lapComplete=false;
		public bool isAttacking = false;
		bool turning;
		bool movingLeft;
		bool movingRight;
	public int count;
	int level;
	bool playerpos;
	void Start () {
		// A missing key reads as 0. Level 2 adds 200, 3 adds 300, 4 adds 400, and 5 or more adds
		// 500; for example, a base of 1000 at level 4 gives 1400.
		level = PlayerPrefs.GetInt ("KnockOutLevel");
		if(level ==2){
			translatespeed += 200f;
		}
		if(level ==3){
			translatespeed += 300f;
		}
		else if(level ==4){
			translatespeed += 400f;
		}
		else if(level>=5){
			translatespeed += 500f;
		}
		playerInRange = false;
		level = PlayerPrefs.GetInt ("KnockOutLevel");
			lapComplete = false;
			count =0;
			movingRight = true;
			movingLeft = false;
			crashed = false;
			isAttacking = false;
			// Sets a custom center of mass on the rigidbody.
			GetComponent<Rigidbody>().centerOfMass = new Vector3(-0.03f,-0.05f,-1f);
		dir = Vector3.forward;
		speed = 10;
		attackOnce = true;
		punchOnce = true;
			opponent.GetComponent<Animation> () [punch.name].layer = 1;
			opponent.GetComponent<Animation>()[attack.name].layer = 2;
			opponent.GetComponent<Animation>()[stunt.name].layer = 3;
			opponent.GetComponent<Animation>()[race.name].layer = 4;
			localRotation = transform.localEulerAngles;
		opponent.GetComponent<Animation>().Play(race.name,PlayMode.StopAll);
			startBike = false;
			flyover = false;
	}
	void starting(){
		startBike = true;
	}

	void FixedUpdate () {

			if(handleArrow.start && !crashed && !lapComplete)
				{
						wheelFL.Rotate(0,0,1500 * Time.deltaTime);
						
						wheelRL.Rotate(0,0,1500 * Time.deltaTime);

					// Without ischecked, a new Invoke is queued on every step, so startBike turns
					// true about three seconds after the first one.
					if(ischecked == true){
						startBike = true;
					}
					else
						Invoke("starting",3f);

					if(flyover == true){
						if(opponent.position.y <= 14){
							opponent.GetComponent<Rigidbody>().drag = 0;
							flyover = false;
						}

					}

					// Range test on z: with the rival at 10 and the player at 12, the difference
					// is -2, which lies within [-4, 2], so the rival counts as beside the player
					// unless the player is reversing or crashed.
					if((transform.position.z - player.position.z >= -4f) 
					   && (transform.position.z  -player.position.z <= 2f) 
					   && (!PlayerControl.isReversing) 
					   && (!player.GetComponent<PlayerControl> ().crash) ){
						// Matching the player's velocity keeps the rival alongside; while the
						// player rides on one wheel, playerInRange keeps its previous value.
						if (!player.GetComponent<PlayerControl> ().oneWheel) {
							playerInRange = true;
							Vector3 playerSpeed = player.GetComponent<Rigidbody>().velocity;
							opponent.GetComponent<Rigidbody>().velocity = playerSpeed;
							playerpos = false;
						}
					}else{
						playerpos = true;
						playerInRange = false;
						// Leaving range resets the hit counter on attackedScript.
						transform.GetComponent<attackedScript>().count =0;
					}

					// Adds 2 to z on each step the bike stalls or rolls back, so it keeps moving
					// forward.
					if(opponent.GetComponent<Rigidbody>().velocity.z <= 0f){
						opponent.GetComponent<Rigidbody>().velocity += new Vector3(0,0,2);

					}
					if (movingLeft) {
						
						transform.rotation = Quaternion.RotateTowards (transform.rotation,qLeft, Time.deltaTime * speed);
					}
					if (movingRight) {
						
						transform.rotation = Quaternion.RotateTowards (transform.rotation,qBack, Time.deltaTime * speed);
					}

					if(handleArrow.start && !crashed && !lapComplete && startBike){
						
					// Impulse scaled by deltaTime, applied only after startBike; the repeated
					// checks match the enclosing condition.
					GetComponent<Rigidbody>().AddForce(dir * translatespeed * Time.deltaTime,ForceMode.Impulse);
						
					}
					if(!crashed && !lapComplete && !isAttacking){
						opponent.GetComponent<Animation> ().Play (race.name, PlayMode.StopAll);
					}

				}

		// Sits outside the start gate, so a crashed rival is frozen on every step.
		if(crashed){
				GetComponent<Rigidbody>().velocity = Vector3.zero;
				GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
	}


	void Update () {
		RaycastHit ray = new RaycastHit ();
		// Steering only begins once startBike is set. A blocker up to 5 units ahead makes the bike
		// jump one unit sideways: left if something lies within 1 unit to the right, otherwise
		// right.
		if(startBike){
			Debug.DrawRay (transform.position + new Vector3 (0, 1, 2.5f), Vector3.forward, Color.blue);

			if (Physics.Raycast (transform.position + new Vector3 (0, 1, 2.5f), Vector3.forward, out ray, 5)) {

				if ((ray.collider.gameObject.name.Equals ("backPoint")) || (ray.collider.gameObject.tag.Equals("Player")) || (ray.collider.gameObject.tag.Equals("Opponent"))) {

					if (Physics.Raycast (transform.position + new Vector3 (0.6f, 1, 0), Vector3.right, out ray, 1)) {
						transform.position -= new Vector3 (1, 0, 0);
						
					
					} else {
						transform.position += new Vector3 (1, 0, 0);
					}
					
				}
			}

			Debug.DrawRay (transform.position + new Vector3 (0.6f, 1, 0), Vector3.right*0.2f, Color.cyan);		
			// A player pressed within 0.2 units on the right pushes the rival one unit left, or
			// one unit back in z when the left is also blocked; the steering flags turn it to
			// match.
			if ((Physics.Raycast (transform.position + new Vector3 (0.6f, 1, 0), Vector3.right, out ray, 0.2f)) && (playerInRange) && (ray.collider.gameObject.tag.Equals ("Player"))) {
				
				if ((Physics.Raycast (transform.position + new Vector3 (-0.6f, 1, 0), Vector3.left, out ray, 0.2f)) && (playerInRange)) {
					transform.position -= new Vector3 (0, 0, 1);
					
				} else {
					transform.position -= new Vector3 (1, 0, 0);
					movingRight =false;
					movingLeft = true;
				}
			}

			if ((Physics.Raycast (transform.position + new Vector3 (-0.6f, 1, 0), Vector3.left, out ray, 0.25f)) && (playerInRange) && (ray.collider.gameObject.tag.Equals ("Player"))) {
				
					if ((Physics.Raycast (transform.position + new Vector3 (0.6f, 1, 0), Vector3.right, out ray, 0.25f)) && (playerInRange)) {
						transform.position -= new Vector3 (0, 0, 1);
					} else {
						transform.position += new Vector3 (1, 0, 0);
						movingRight =true;
						movingLeft = false;
					}
			}
				
			// Keeps one unit of clearance from a backPoint or another rival at the sides.
			if (Physics.Raycast (transform.position + new Vector3 (0.6f, 1, 0), Vector3.right, out ray, 0.25f)) {
			
				if ((ray.collider.gameObject.name.Equals ("backPoint")) || (ray.collider.gameObject.tag.Equals("Opponent"))) {
					
					transform.position -= new Vector3 (1, 0, 0);

				}
			}

			Debug.DrawRay (transform.position + new Vector3 (0, 1, 2.5f), Vector3.forward*0.5f, Color.blue);
			if (Physics.Raycast (transform.position + new Vector3 (-0.6f, 1, 0), Vector3.left, out ray, 0.25f)) {
				
			
				if ((ray.collider.gameObject.name.Equals ("backPoint")) || (ray.collider.gameObject.tag.Equals("Opponent"))) {
					transform.position += new Vector3 (1, 0, 0);

				}
			}


		}

		// Runs even before startBike. The forward ray stops the bike once the player's lap is
		// complete.
		if (Physics.Raycast (transform.position + new Vector3 (0, 1, 2.5f), Vector3.forward, out ray, 10)) {
				print(ray.collider.gameObject.name);
				if((ray.collider.tag.Equals("Opponent")) || ray.collider.tag.Equals("Player") ){
					if(player.GetComponent<PlayerControl>().lapCompletebool){
						GetComponent<Rigidbody>().velocity = Vector3.zero;
					}
				}
					if( ray.collider.tag.Equals("Opponent") &&  ray.collider.gameObject.GetComponent<opponentControls>().crashed ){	
						// Net effect: an x in [-2.68, 2.019657) moves +2 and an x in [2.019657,
						// 7.2) moves -2, so x = 0 becomes 2 and x = 3 becomes 1; any x outside
						// these bands stays put.
						if(transform.position.x >= -2.68f){
							if(transform.position.x < 2.019657f){
								transform.position += new Vector3(2,0,0);
							}else if(transform.position.x < 7.2f){
								if(transform.position.x >= 2.019657f){
									transform.position -= new Vector3(2,0,0);
								}
							}
						}else if(transform.position.x < 7.2f){
							if(transform.position.x >= 2.019657f){
								transform.position -= new Vector3(2,0,0);
							}
						}
					}
					
				// The same shift applies when the player or a backPoint is ahead and the player is
				// dead or crashed.
				if(ray.collider.gameObject.name.Equals ("Player") || ray.collider.name == "backPoint"){
					if(!crashed){
						if(PlayerControl.isdead ||player.GetComponent<controlsofPlayer> ().crashedBike || player.GetComponent<PlayerControl>().crash){
							print ("inside");
							if(transform.position.x >= -2.681872f){
								if(transform.position.x < 2.019657f){
									transform.position += new Vector3(2,0,0);
								}else if(transform.position.x < 7.2f){
									if(transform.position.x >= 2.019657f){
										transform.position -= new Vector3(2,0,0);
									}
								}
							}else if(transform.position.x < 7.2f){
								if(transform.position.x >= 2.019657f){
									transform.position -= new Vector3(2,0,0);
								}
							}
						}
					}
				}
			}
		// A player within 3 units on the right draws a punch that re-arms after punch.length
		// seconds.
		if (Physics.Raycast (opponent.transform.position + new Vector3 (0.4f, 0.5f, 0), Vector3.right, out ray, 3)) {
				Debug.DrawRay (opponent.position + new Vector3 (0.4f,0.5f,0), Vector3.right, Color.red);
				if (ray.collider.tag.Contains ("Player")) {

					isAttacking = true;
					if (punchOnce) {
						punchOnce = false;
					if (transform.localScale.x >= 1.5f) {
						Vector3 Scaler = transform.localScale;
						Scaler.x *= -1;
						transform.localScale = Scaler;
					}
						opponent.GetComponent<Animation> ().Play (punch.name, PlayMode.StopAll);
						Invoke ("punchOn", punch.length);			
					}
				}
			} else {
			// Reached only when the 3-unit ray hits nothing, so a Player hit here lies between 3
			// and 5 units away and draws the kick clip.
			if (Physics.Raycast (opponent.transform.position + new Vector3 (0.4f, 0.5f, 0), Vector3.right, out ray, 5)) {
				Debug.DrawRay (opponent.position, Vector3.right, Color.red);
				if (ray.collider.tag.Contains ("Player")) {
					isAttacking = true;
					if (attackOnce) {
						attackOnce = false;
						if (transform.localScale.x <= -1.5f) {
							Vector3 Scaler = transform.localScale;
							Scaler.x *= -1;
							transform.localScale = Scaler;
						}
						Invoke ("attackOn", attack.length);
						opponent.GetComponent<Animation> ().Play (attack.name, PlayMode.StopAll);
						
						
					}
				}			

			}
				
			}

			// The left-side mirror of the punch and kick pair, with the scale flips reversed.
			if (Physics.Raycast (opponent.transform.position + new Vector3 (-0.4f, 0.5f, 0), Vector3.left, out ray, 3)) {
				Debug.DrawRay (opponent.position + new Vector3 (-0.4f,0.5f,0), Vector3.left, Color.red);
				if (ray.collider.tag.Contains ("Player")) {
					
					isAttacking = true;
					if (punchOnce) {
						punchOnce = false;
						if (transform.localScale.x <= -1.5f) {
							Vector3 Scaler = transform.localScale;
							Scaler.x *= -1;
							transform.localScale = Scaler;
						}
						opponent.GetComponent<Animation> ().Play (punch.name, PlayMode.StopAll);
						Invoke ("punchOn", punch.length);			
					}
				}
			}  else {
			if (Physics.Raycast (opponent.transform.position + new Vector3 (-0.4f, 0.5f, 0), Vector3.left, out ray, 5)) {
				Debug.DrawRay (opponent.position + new Vector3 (-0.4f,0.5f,0), Vector3.left, Color.red);
				if (ray.collider.tag.Contains ("Player")) {
					isAttacking = true;
					if (attackOnce) {
						attackOnce = false;
						if (transform.localScale.x >= 1.5f) {
							Vector3 Scaler = transform.localScale;
							Scaler.x *= -1;
							transform.localScale = Scaler;
						}
						Invoke ("attackOn", attack.length);
						opponent.GetComponent<Animation> ().Play (attack.name, PlayMode.StopAll);
						
						
					}
				}
					
			}
			}
		}
			
		private void attackOn(){
		attackOnce = true;
		isAttacking = false;
	}

		private void punchOn(){
		punchOnce = true;
		isAttacking = false;
	}
	/// <summary>
	/// Touching a roadside collider nudges the bike 0.5 units back toward the road and turns it
	/// inward.
	/// </summary>
	void OnCollisionEnter(Collision col){
			if(col.gameObject.name.Contains("road right side collider") ){
					movingLeft = true;
					movingRight = false;
					transform.position -= new Vector3(0.5f,0,0);
			}
			if(col.gameObject.name.Contains("left roadside collider")){
					movingLeft = false;
					movingRight = true;
					transform.position += new Vector3(0.5f,0,0);
			}

			// Uses the same x bands as the forward-ray shift.
			if(col.gameObject.tag.Equals("Player") || col.gameObject.name.Equals("backPoint")){
				if(PlayerControl.isdead || player.GetComponent<PlayerControl>().crash){
					if(transform.position.x >= -2.681872f){
						if(transform.position.x < 2.019657f){
							transform.position += new Vector3(2,0,0);
						}else if(transform.position.x < 7.2f){
							if(transform.position.x >= 2.019657f){
								transform.position -= new Vector3(2,0,0);
							}
						}
					}else if(transform.position.x < 7.2f){
						if(transform.position.x >= 2.019657f){
							transform.position -= new Vector3(2,0,0);
						}
					}
				}
			}
	}

	/// <summary>
	/// Invoked one second after the lap trigger; lapComplete then disables all of FixedUpdate's
	/// driving block.
	/// </summary>
	void complete(){
		opponent.GetComponent<Rigidbody>().velocity = Vector3.zero;
		opponent.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		lapComplete = true;
		opponent.GetComponent<Animation> ().Play (idle.name, PlayMode.StopAll);
	}


	/// <summary>
	/// Matches on the collider name rather than its tag.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if(col.name.Contains("lapComplete")){
			Invoke ("complete", 1);
		}
	}

	}
