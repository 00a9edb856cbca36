/*
 * Pushes this object forward 0.9 units every frame, not scaled by frame time, while the race has
 * started, the player has not crashed and endlessmodeGraphics.gameMode is "Idle". The start and
 * crash flags come from endlessmodeControl in endlessMode and knockout, and from
 * endlessTallguyControl in the two heavybike scenes. In any other scene start stays false and
 * nothing moves.
 */
using UnityEngine;

public class targetMove : MonoBehaviour {

	// CHARACTER RIDING VELOCTIY 
	public Transform player;            
	private bool playerCrashed;
	private bool start ;
	private bool isboost;
	private bool once ;
	// Use this for initialization
	void Start () {
		once = true ;
	}
	// Update is called once per frame
	void Update () {
		if(Application.loadedLevelName.Equals("endlessMode"))
		{	start = endlessmodeControl.startGame ;
			playerCrashed = player.GetComponent<endlessmodeControl>().crash ;
		}
		if(Application.loadedLevelName.Equals("knockout"))
		{	start = endlessmodeControl.startGame ;
			playerCrashed = player.GetComponent<endlessmodeControl>().crash ;
		}
		if(Application.loadedLevelName.Equals("heavybikeGame"))
		{	start = endlessTallguyControl.startGame ;
			playerCrashed = player.GetComponent<endlessTallguyControl>().crash ;
		}

		if (Application.loadedLevelName.Equals ("heavybikeGameNew")) {

			start = endlessTallguyControl.startGame;
			playerCrashed = player.GetComponent<endlessTallguyControl> ().crash;
		}

		// Move target only when mode is idle
		if (Application.loadedLevelName.Equals ("endlessMode") || Application.loadedLevelName.Equals ("knockout")) {
			if (start) {
				if (!playerCrashed) {
					// Both branches check the same endlessmodeGraphics mode string, including in
					// the heavybike scenes.
					if (endlessmodeGraphics.gameMode == "Idle") {
						transform.Translate (Vector3.forward * 0.9f);
					}
				}
			}
		}else if(Application.loadedLevelName.Equals ("heavybikeGame") || Application.loadedLevelName.Equals ("heavybikeGameNew")){

			if (start) {
				if (!playerCrashed) {
					if (endlessmodeGraphics.gameMode == "Idle") {
						transform.Translate (Vector3.forward * 0.9f);
					}
				}
			}
		}
	}
}
