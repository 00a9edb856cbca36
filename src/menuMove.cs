/*
 * Plays the race clip once at start, then each frame moves the object 20 units per second along
 * its local back axis and spins both wheels 400 degrees per second.
 */
using UnityEngine;

public class menuMove : MonoBehaviour {
	public AnimationClip race;
	public  Transform wheelFL;
	public  Transform wheelRL;

	void Start () {
		
		transform.GetComponent<Animation>().Play(race.name,PlayMode.StopAll); // for the race animation of the bike
	
	}

	void Update () {
		transform.Translate (Vector3.back * 20 * Time.deltaTime);
		wheelFL.Rotate (0, 0, 400*Time.deltaTime);
		wheelRL.Rotate (0, 0, 400*Time.deltaTime);

	}
}
