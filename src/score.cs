/*
 * Scores the player's attack hits on opponents in the heavy-bike scenes. OnCollisionEnter checks
 * that the contact is an opponent and that the player is attacking, then plays a kick or punch
 * sound, adds hit points and schedules a crash check on the opponent 0.75 seconds later. If that
 * check finds the opponent crashed, Update adds a crash bonus, guarded by the controller's
 * scoreOnce and this class's static opponentCrashedonce.
 */
using UnityEngine;

public class score : MonoBehaviour
{
	public	Transform player;
	public	AnimationClip kick;
	public	AnimationClip punch;
	public	AudioClip kicksound;
	public	AudioClip punchsound;
	private bool oppoCrashed;
	private GameObject oppo;
	public TextMesh scorePop;
	/// <summary>
	/// Static and set true in Start. After the first crash bonus it stays false, so Update adds
	/// that bonus at most once until it is set again.
	/// </summary>
	public static bool opponentCrashedonce;
	private string scoring;
	// Use this for initialization
	void Start ()
	{
		opponentCrashedonce = true;
	}

	// Update is called once per frame
	void Update ()
	{
		// oppoCrashed is cleared after every reading, so one crash result is used by Update only
		// once.
		if (oppoCrashed) {
			if (opponentCrashedonce) {
				// Only "heavyBikeEnvoirment" adds 200 to tallguyControls; the heavybikeGame scenes
				// add 100 to endlessTallguyControl.
				if (Application.loadedLevelName.Equals ("heavyBikeEnvoirment")) {
					if(tallguyControls.scoreOnce){
					tallguyControls.score += 200;
					tallguyControls.scoreOnce = false;
					}
				}
				if (Application.loadedLevelName.Equals ("heavybikeGame")||Application.loadedLevelName.Equals("heavybikeGameNew")) {
					if(endlessTallguyControl.scoreOnce){
					endlessTallguyControl.score += 100;
					endlessTallguyControl.scoreOnce = false;
					}
				}
				opponentCrashedonce = false;
			}
			oppoCrashed = false;
		}
	}
	/// <summary>
	/// Run through Invoke by name. oppo holds the opponent hit most recently, so a new hit during
	/// the 0.75s delay changes which opponent gets checked.
	/// </summary>
	void crashed(){
		oppoCrashed	= oppo.GetComponent<opponentControl> ().crashed;
	}
	/// <summary>
	/// Reads the crash flag from a component chosen by the opponent's name. Any other name leaves
	/// oppoCrashed unchanged.
	/// </summary>
	void crashed1(){
		if (oppo.name.Equals ("opponentFatguy")) {
			oppoCrashed = oppo.GetComponent<controls> ().crashed;
		} else if (oppo.name.Equals ("opponentTallguys")) {
			oppoCrashed = oppo.GetComponent<Opponentendless> ().crashed;
		}
	}
	void OnCollisionEnter(Collision col){
		// Contains is case-sensitive, so "heavybikeGame" does not match here and is handled by the
		// block below.
		if (Application.loadedLevelName.Contains ("heavyBike")) {
			// Any one of these tag or name matches counts as an opponent contact. A collider named
			// "eventPoint" is excluded next.
			if (col.collider.tag.Contains ("attack") || col.collider.tag.Contains ("OpponentBody") || col.gameObject.tag.Equals ("Opponent") || col.gameObject.name.Contains ("opponent")) {

				if (!(col.collider.name.Equals ("eventPoint"))) {
					if (player.GetComponent<tallguyControls> ().isAttacking) {
						// playAnimationOnce limits the sound and the 100 points to one per attack.
						// The crash check below is still scheduled on every qualifying contact.
						if (tallguyControls.playAnimationOnce) {
							if (player.GetComponent<Animation> ().IsPlaying (kick.name)) {
								player.GetComponent<AudioSource> ().PlayOneShot (kicksound);

							} else if (player.GetComponent<Animation> ().IsPlaying (punch.name)) {
								player.GetComponent<AudioSource> ().PlayOneShot (punchsound);

							}
							tallguyControls.score += 100;
							tallguyControls.playAnimationOnce = false;
						}
						oppo = col.gameObject;
						Invoke ("crashed", 0.75f);
					}
				}
			}

		}
		if (Application.loadedLevelName.Equals ("heavybikeGame")||Application.loadedLevelName.Equals("heavybikeGameNew")) {
			if (col.collider.tag.Contains ("attack") || col.collider.tag.Contains ("OpponentBody") || col.gameObject.tag.Equals ("Opponent") || col.gameObject.name.Contains ("opponent")) {

				if (!(col.collider.name.Equals ("eventPoint"))) {
					if (player.GetComponent<endlessTallguyControl> ().isAttacking) {
						if (endlessTallguyControl.playAnimationOnce) {
							if (player.GetComponent<Animation> ().IsPlaying (kick.name)) {
								player.GetComponent<AudioSource> ().PlayOneShot (kicksound);

							} else if (player.GetComponent<Animation> ().IsPlaying (punch.name)) {
								player.GetComponent<AudioSource> ().PlayOneShot (punchsound);

							}
							endlessTallguyControl.score += 50;
							// The text is set on the prefab before Instantiate, so the copy shows
							// "+50" at the player's position plus (-1, 3, 8).
							scorePop.GetComponent<TextMesh> ().text = "+50";
							Instantiate (scorePop, player.position + new Vector3 (-1f, 3f, 8f), Quaternion.identity);
							endlessTallguyControl.playAnimationOnce = false;
						}
						
						oppo = col.gameObject;
						Invoke ("crashed1", 0.75f);
						
					}
				}
			}


		}
	}
}
