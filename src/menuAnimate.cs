/*
 * Loops a chain of animation clips on a menu bike through Invoke calls. Update starts the punch
 * clip when startAnimation is set, and each step schedules the next after its clip's length,
 * through onewheeling, kick and stunt1, until kicking sets startAnimation again. The object's name
 * picks variants: bike2 mirrors itself with a negative x scale and plays sounds, and bike1 swaps
 * its shadow objects during the first clip. Sounds stay silent while the main menu's help picture
 * is shown.
 */
using UnityEngine;

public class menuAnimate : MonoBehaviour {
	public AnimationClip punch;
	public AnimationClip kick;
	public AnimationClip stunt1;
	public AnimationClip onewheeling;
	public Transform player;
	bool startAnimation;
	public  Transform wheelFL;
	public  Transform wheelRL;
	public AudioClip kickSound;
	public AudioClip punchSound;
	public AudioClip yahooSound;
	bool playOnce;
	public GameObject mainshadow;
	public GameObject tyreShadow;


	void Start () {
		startAnimation = true;
		playOnce = true;
		tyreShadow.SetActive(false);
	
	}

	void Update(){


		// Spins both wheels 1000 degrees per second about local z, apart from the clips.
		wheelFL.Rotate (0, 0, 1000*Time.deltaTime);
		wheelRL.Rotate (0, 0, 1000*Time.deltaTime);
		if (startAnimation == true) {
			if(gameObject.name == "bike2"){
				// Mirrors the bike by negating the x scale, so 1.5 becomes -1.5; onewheelingon
				// flips it back once the scale is at or below -1.5.
				if(gameObject.transform.localScale.x >= 1.5f){
					gameObject.transform.localScale = new Vector3 (gameObject.transform.localScale.x * -1, 
						gameObject.transform.localScale.y, gameObject.transform.localScale.z);
				}
				// playOnce is reset at each step, so it allows at most one sound per step.
				if(playOnce == true && !MainMenuScript.helpbool) {
					GetComponent<AudioSource>().PlayOneShot(punchSound);
					playOnce = false;
				}
				player.GetComponent<Animation> ().Play (punch.name, PlayMode.StopAll);
				Invoke ("punching", punch.length);
				startAnimation = false;
			}
			else if(gameObject.name == "bike1"){
				if(gameObject.transform.localScale.x >= 1.5f){
					gameObject.transform.localScale = new Vector3 (gameObject.transform.localScale.x * -1, 
						gameObject.transform.localScale.y, gameObject.transform.localScale.z);
				}
				player.GetComponent<Animation> ().Play (punch.name, PlayMode.StopAll);
				Invoke ("punching", punch.length);
				startAnimation = false;
				mainshadow.SetActive(false);
				tyreShadow.SetActive(true);
			}
			else{
				player.GetComponent<Animation> ().Play (punch.name, PlayMode.StopAll);
				Invoke ("punching", punch.length);
				startAnimation = false;
				}
		}
	}

	void punching() {
		playOnce = true;
		if(gameObject.name == "bike2"){
			if(playOnce == true && !MainMenuScript.helpbool) {
				GetComponent<AudioSource>().PlayOneShot(yahooSound);
				playOnce = false;
			}
			player.GetComponent<Animation>().Play(onewheeling.name, PlayMode.StopAll);
			Invoke("onewheelingon", onewheeling.length);
		}
		else {
			// Every object other than bike2 comes here, restoring the main shadow that bike1
			// switched off in Update.
			mainshadow.SetActive(true);
			tyreShadow.SetActive(false);
			player.GetComponent<Animation>().Play(onewheeling.name, PlayMode.StopAll);
			Invoke("onewheelingon", onewheeling.length);
		}
			
	}

	void onewheelingon() {
		playOnce = true;
		if(gameObject.name == "bike2"){
			if(gameObject.transform.localScale.x <= -1.5f){
						gameObject.transform.localScale = new Vector3 (gameObject.transform.localScale.x * -1, 
							gameObject.transform.localScale.y, gameObject.transform.localScale.z);
					}
			if(playOnce == true && !MainMenuScript.helpbool) {
				GetComponent<AudioSource>().PlayOneShot(kickSound);
				playOnce = false;
			}
			player.GetComponent<Animation>().Play(kick.name, PlayMode.StopAll);
			Invoke("waving", kick.length);			
		}
		else {
					player.GetComponent<Animation> ().Play (kick.name, PlayMode.StopAll);
					Invoke ("waving", kick.length);
				}
	}

	void waving() {
		playOnce = true;
		player.GetComponent<Animation>().Play(stunt1.name,PlayMode.StopAll);
		Invoke("kicking",stunt1.length);
	}

	void kicking() {
		startAnimation =true;
	}
	}
