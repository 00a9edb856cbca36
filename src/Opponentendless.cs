/*
 * Drives a rider who kicks or punches at a nearby player and spins the bike's wheels while racing.
 * FixedUpdate reads the player's crash and lap-completed state from whichever player control
 * script the loaded scene uses, then plays the race animation while the rider is free. Update uses
 * that state to gate two sideways raycasts, one to the right and one to the left. A hit on a
 * "Player" collider randomly starts a kick or a punch, each with its own one-second cooldown that
 * attackOn or punchOn ends through Invoke.
 */
using UnityEngine;
public class Opponentendless : MonoBehaviour {

	/// <summary>
	/// Copied from the player's control script in FixedUpdate and read by Update, so both stay
	/// false until the first physics step has run.
	/// </summary>
	bool playerCrashed;
	/// <summary>
	/// Only the heavybike scene branches assign this, so the wheels spin only in those scenes.
	/// </summary>
	bool start;
		public Transform player ;
	public Transform opponent;
	public bool crashed;
	bool lapclear = false;
	public AnimationClip punch;
	public AnimationClip idle;
	public AnimationClip attack;
	public AnimationClip stunt;
	public AnimationClip race;
	public AnimationClip startBike;
	/// <summary>
	/// Cooldown flags: cleared when a move starts and set back by attackOn or punchOn one second
	/// later, so each move can fire at most once per second.
	/// </summary>
	bool attackOnce=true;
	bool punchOnce=true;
	public bool isAttacking;
	public bool unstability = false;
	public GameObject leftFoot;
	public GameObject rightFoot;
	public Transform wheelFL;
	public Transform wheelRL;
	bool left;
	bool right;

	public AudioClip attackairSound;
	public AudioClip kickSound;
	public AudioClip attackgrunt;
	float xposition;
	void Start () {
		left = right = false;
		crashed = false;
		isAttacking = false;
		unstability = false;

		attackOnce = true;
		punchOnce = true;
		// Higher layers take priority in legacy Animation, so startBike (5) outranks race (4),
		// which outranks stunt, attack and punch.
		opponent.GetComponent<Animation> () [punch.name].layer = 1;
		opponent.GetComponent<Animation>()[attack.name].layer = 2;
		opponent.GetComponent<Animation>()[stunt.name].layer = 3;
		opponent.GetComponent<Animation>()[race.name].layer = 4;
		opponent.GetComponent<Animation>()[startBike.name].layer = 5;
		opponent.GetComponent<Animation>().Play(startBike.name,PlayMode.StopAll);
		leftFoot.SetActive (false);
		rightFoot.SetActive (false);

		// Speed 2 plays both strike clips in half their authored length.
		opponent.GetComponent<Animation> () [punch.name].speed = 2f;
		opponent.GetComponent<Animation> () [attack.name].speed = 2f;
		xposition = transform.position.x;
		// Exact float equality, so only a start x equal to one of these literals sets a flag; any
		// other position leaves both false.
		if (xposition == 7.462253f) {
			right = true;
		} else if (xposition == -1.648953f) {
			left = true;
				}
	}
	
		void FixedUpdate () {
			// Nothing here runs until the shared handleArrow.start flag is set, and nothing runs
			// once this rider has crashed.
			if(handleArrow.start && !crashed)
				{
					if (Application.loadedLevelName.Equals ("endlessMode") || 
						Application.loadedLevelName.Equals ("knockout")) {
				playerCrashed = player.GetComponent<endlessmodeControl>().crash;
						lapclear = player.GetComponent<endlessmodeControl>().lapcompleted;
					}
					
			if(Application.loadedLevelName.Equals ("heavybikeGame") || 
			   		 	 Application.loadedLevelName.Equals ("heavybikeGameNew")) {
				start = endlessTallguyControl.startGame;
						playerCrashed = player.GetComponent<endlessTallguyControl>().crash;
						lapclear = player.GetComponent<endlessTallguyControl>().lapcompleted;
					}
					if(start && !lapclear && !playerCrashed){
						wheelFL.Rotate(0,0,1000 * Time.deltaTime);
						
						wheelRL.Rotate(0,0,1000 * Time.deltaTime);
					}
								
				// Replays the race clip every step unless the rider is crashed, attacking,
				// unstable, finished or playing "death" on this object; the feet colliders are
				// switched on here.
				if(!crashed && !isAttacking && !unstability && !(GetComponent<Animation>().IsPlaying("death")) && !lapclear){
					
					leftFoot.SetActive (true);
					rightFoot.SetActive (true);
					opponent.GetComponent<Animation> ().Play (race.name,PlayMode.StopAll);
					
				}
				
			
	}


	}

	void Update () {
		// Skipped once the player has crashed or the lap is cleared.
		if (!playerCrashed && !lapclear) {
			RaycastHit ray = new RaycastHit ();
			if (Physics.Raycast (opponent.transform.position + new Vector3 (0.4f, 1.1f, 0.1f),
					Vector3.right, out ray, 2f)) {
					Debug.DrawRay (opponent.position + new Vector3 (0.4f, 1.1f, 0.1f), Vector3.right, Color.red);
				if (ray.collider.tag.Contains ("Player")) {
					// Integer Random.Range excludes its max, so this is 0 (kick) or 1 (punch),
					// rerolled on every frame the ray keeps hitting.
					int punchAttack = Random.Range(0,2);
					if(punchAttack == 0){
					// Set even when the cooldown blocks the move, and cleared by whichever
					// callback fires first.
					isAttacking = true;
					if (attackOnce) {
						attackOnce = false;
						// Faces the model right for the kick: a scale x of -2 becomes 2, while 2
						// is left unchanged.
						if (transform.localScale.x <= -1.5f) {
							Vector3 Scaler = transform.localScale;
							Scaler.x *= -1;
							transform.localScale = Scaler;
						}
						Invoke ("attackOn", 1f);
						if(!GetComponent<Animation>().IsPlaying("death") && !crashed){
								opponent.GetComponent<AudioSource>().PlayOneShot(attackairSound);
								opponent.GetComponent<AudioSource>().PlayOneShot(kickSound);
							opponent.GetComponent<Animation> ().Play (attack.name, PlayMode.StopAll);
						}
						}
					}else if(punchAttack == 1){
						isAttacking = true;
						if (punchOnce) {
							punchOnce = false;
							if (transform.localScale.x >= 1.5f) {
								Vector3 Scaler = transform.localScale;
								Scaler.x *= -1;
								transform.localScale = Scaler;
							}
							if(!GetComponent<Animation>().IsPlaying("death") && !crashed){
								opponent.GetComponent<AudioSource>().PlayOneShot(attackairSound);
								opponent.GetComponent<AudioSource>().PlayOneShot(kickSound);
								opponent.GetComponent<Animation> ().Play (punch.name, PlayMode.StopAll);
							}
							Invoke ("punchOn", 1f);	
						}
					}
				}
				}
			// The left-side mirror of the block above, with the flip tests swapped so the model
			// turns to face left.
			if (Physics.Raycast (opponent.transform.position + new Vector3 (-0.4f, 1.1f, 0f ),
				     Vector3.left, out ray, 2f)) {
					Debug.DrawRay (opponent.position + new Vector3 (-0.4f, 1.1f, 0f), Vector3.left*2, Color.green);
				if (ray.collider.tag.Contains ("Player")) {
					int punchAttack = Random.Range(0,2);
					if(punchAttack == 0){
					isAttacking = true;
				
					if (attackOnce) {
						attackOnce = false;
						if (transform.localScale.x >= 1.5f) {
							Vector3 Scaler = transform.localScale;
							Scaler.x *= -1;
							transform.localScale = Scaler;
						}
						Invoke ("attackOn", 1f);
						if(!GetComponent<Animation>().IsPlaying("death") && !crashed){
								opponent.GetComponent<AudioSource>().PlayOneShot(attackairSound);
								opponent.GetComponent<AudioSource>().PlayOneShot(kickSound);
							opponent.GetComponent<Animation> ().Play (attack.name, PlayMode.StopAll);
						}
						}
					}else if(punchAttack == 1){
						isAttacking = true;
						if (punchOnce) {
							punchOnce = false;
							if (transform.localScale.x <= -1.5f) {
								Vector3 Scaler = transform.localScale;
								Scaler.x *= -1;
								transform.localScale = Scaler;
							}
							if(!GetComponent<Animation>().IsPlaying("death") && !crashed){
								opponent.GetComponent<AudioSource>().PlayOneShot(attackairSound);
								opponent.GetComponent<AudioSource>().PlayOneShot(kickSound);
								opponent.GetComponent<Animation> ().Play (punch.name, PlayMode.StopAll);
							}
							Invoke ("punchOn", 1f);
							}
					}
						}
				}
		}
	}
			/// <summary>
			/// Invoked one second after a kick to re-arm it and let FixedUpdate resume the race
			/// animation.
			/// </summary>
			private void attackOn(){
		attackOnce = true;
		isAttacking = false;
	}

		private void punchOn(){
		punchOnce = true;
		isAttacking = false;
	}



}
