/*
 * Moves this object forward each frame while the endless-mode race is running, the child player
 * has not crashed or finished the lap, and the mode is "Idle". With boost on, both blocks run, so
 * the step is 0.9 + 1.5 = 2.4 units per frame.
 */
using UnityEngine;

public class playerTranslate : MonoBehaviour
{
	public Transform childplayer;	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (endlessmodeControl.startGame && !endlessmodeControl.isdead && !childplayer.GetComponent<endlessmodeControl>().crash && !childplayer.GetComponent<endlessmodeControl>().lapcompleted && endlessmodeGraphics.gameMode == "Idle") {
			// The step is not scaled by deltaTime, so distance per second follows the frame rate.
			transform.Translate (Vector3.forward * 0.9f);
		}
		if (endlessmodeControl.startGame && !endlessmodeControl.isdead && !childplayer.GetComponent<endlessmodeControl>().crash && !childplayer.GetComponent<endlessmodeControl>().lapcompleted && endlessmodeGraphics.gameMode == "Idle" && childplayer.GetComponent<endlessmodeControl>().boostbool) {
			transform.Translate (Vector3.forward * 1.5f);
		}
	}
}
