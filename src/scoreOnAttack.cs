/*
 * Awards points when the player's attack hits an opponent, and a delayed bonus when that opponent
 * then crashes. It covers levels whose name contains "scene" (PlayerControl) and the endlessMode
 * and knockout levels (endlessmodeControl). OnCollisionEnter plays the matching hit sound and adds
 * points, then uses Invoke to run crashed or crashed1 after 0.75 seconds to copy the opponent's
 * crash flag. Update then adds 200, guarded by scoreOnce and the static opponentCrashedonce.
 */
using UnityEngine;

public class scoreOnAttack : MonoBehaviour
{
	public	Transform player;
	public	AnimationClip kick;
	public	AnimationClip punch;
	public	AudioClip kicksound;
	public	AudioClip punchsound;
	private bool oppoCrashed;
	private GameObject oppo;
	private int cash;
	public TextMesh scorePop;
	public static bool opponentCrashedonce;
	// Use this for initialization
	void Start ()
	{
		opponentCrashedonce = true;
		// PlayerPrefs.GetInt returns 0 when the "cash" key has not been saved.
		cash = PlayerPrefs.GetInt ("cash");
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The flag is consumed here, so each crash reading counts at most once.
		if (oppoCrashed) {
			if (opponentCrashedonce) {
				if (Application.loadedLevelName.Contains ("scene")) {
					if(PlayerControl.scoreOnce){
						PlayerControl.score += 200;
						PlayerControl.scoreOnce = false;
					}
				}
				// endlessMode uses Contains and knockout uses Equals: any name containing
				// "endlessMode" matches, while knockout must match exactly.
				if (Application.loadedLevelName.Contains ("endlessMode")||Application.loadedLevelName.Equals("knockout")) {
					if(endlessmodeControl.scoreOnce){
						endlessmodeControl.score += 200;
						endlessmodeControl.scoreOnce = false;
					}
				}
				opponentCrashedonce = false;
			}
			oppoCrashed = false;
		}
	}

	void crashed(){
		oppoCrashed = oppo.GetComponent<opponentControls>().crashed;
		// print writes the result to the Unity console.
		print ("oppocrashed: " + oppoCrashed);
	}

	void crashed1(){
		if (oppo.name.Equals ("opponentFatguy")) {
			oppoCrashed = oppo.GetComponent<controls> ().crashed;
		} else if (oppo.name.Equals ("opponentTallguys")) {
			oppoCrashed = oppo.GetComponent<Opponentendless> ().crashed;
		}
	}
	void OnCollisionEnter(Collision col){
		if (Application.loadedLevelName.Contains ("scene")) {
		if (col.collider.tag.Contains ("attack") || col.collider.tag.Contains ("OpponentBody") || col.gameObject.tag.Equals ("Opponent") || col.gameObject.name.Contains ("opponent")) {

				if (!(col.collider.name.Equals ("eventPoint"))) {
				if (player.GetComponent<PlayerControl> ().isAttacking) {

						// soundOnce limits the sound and the 100 points to one per attack. The
						// crash check is scheduled on every qualifying contact while the player is
						// attacking.
						if (PlayerControl.soundOnce) {
							if (player.GetComponent<Animation> ().IsPlaying (kick.name)) {
								player.GetComponent<AudioSource> ().PlayOneShot (kicksound);

							} else if (player.GetComponent<Animation> ().IsPlaying (punch.name)) {
								player.GetComponent<AudioSource> ().PlayOneShot (punchsound);

							}
						PlayerControl.score += 100;
						PlayerControl.soundOnce = false;
						}
					oppo = col.gameObject;
					Invoke ("crashed", 0.75f);
				}
			}
		}
		}
		if (Application.loadedLevelName.Contains ("endlessMode") || Application.loadedLevelName.Equals("knockout")) {
			if (col.collider.tag.Contains ("attack") || col.collider.tag.Contains ("OpponentBody") || col.gameObject.tag.Equals ("Opponent") || col.gameObject.name.Contains ("opponent")) {
				if (!(col.collider.name.Equals ("eventPoint"))) {
					if (player.GetComponent<endlessmodeControl> ().isAttacking) {
						// Here the crash check sits inside the soundOnce gate, so only the first
						// rewarded contact per attack schedules crashed1.
						if (endlessmodeControl.soundOnce) {
							if (player.GetComponent<Animation> ().IsPlaying (kick.name)) {
								player.GetComponent<AudioSource> ().PlayOneShot (kicksound);
								
							} else if (player.GetComponent<Animation> ().IsPlaying (punch.name)) {
								player.GetComponent<AudioSource> ().PlayOneShot (punchsound);
								
							}
							endlessmodeControl.score += 50;
							scorePop.GetComponent<TextMesh> ().text = "+50";
							// The prefab's text is set before Instantiate, so the spawned copy
							// shows "+50" at the player's position plus (-1, 3, 8).
							Instantiate (scorePop, player.position + new Vector3 (-1f, 3f, 8f), Quaternion.identity);
							endlessmodeControl.soundOnce = false;
							oppo = col.gameObject;
							Invoke ("crashed1", 0.75f);
						}
					}
				}
			}
		}
	}
}
