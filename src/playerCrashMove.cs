/*
 * Each frame, looks at the bikes in leftBike that sit inside a window around the player along z.
 * When one of them reports a crash, it sets moveforward, which clears this object's Rigidbody
 * velocity and moves it toward target until it arrives.
 */
using UnityEngine;

public class playerCrashMove : MonoBehaviour
{
	private bool start;
	public	Transform player;
	public	Transform leftTarget;
	public	Transform rightTarget;
	public Transform target;
	public	Transform[] leftBike = new Transform[3];
	public	Transform[] rightBike = new Transform[3];
	private Transform shuffle;
	private Transform rightshuffle;
	public static bool skip;
	private bool leftdestination;
	private bool rightdestination;
	public static bool playerCrashed;
	private bool moveforward;
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Application.loadedLevelName.Equals ("endlessMode")) {
			start = endlessmodeControl.startGame;
		} 

		if (Application.loadedLevelName.Equals ("heavybikeGame")) {
			start = endlessTallguyControl.startGame;
		}

		// While moveforward is set, velocity is zeroed each frame and the position moves up to 1
		// unit per frame toward target. The flag clears only when the position equals target.
		if (moveforward) {
			transform.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
			transform.position = Vector3.MoveTowards (transform.position, target.position, 1f);
			if (transform.position == target.position) {
				moveforward = false;
			}
		}

		foreach (Transform bike in leftBike) {
			// The window runs from 20 units behind the player to 5 units ahead. A bike at player z
			// + 3 is checked; one at player z - 25 is not.
			if (bike.transform.position.z - player.position.z <= 5f) {
				if (bike.transform.position.z - player.position.z >= -20f) {
					// The crash flag comes from a different component depending on the bike's
					// name. Bikes with any other name never set moveforward.
					if (bike.name == "opponentFatguy") {
						if (bike.transform.GetComponent<controls> ().crashed) {
							moveforward = true;
						}
					} else if (bike.name == "opponentTallguys" && bike.transform.GetComponent<Opponentendless> ().crashed) {
						moveforward = true;
					}
				}
			}
		}
	}
}
