/*
 * While gameStatus is set and the current lap is not completed, spawns a random pickup prefab
 * every range seconds of level time. The pickup appears in a random lane, at height yAxis, 150
 * units ahead of the player. The lap flag is read from whichever control component the scene uses.
 */
using UnityEngine;

public class playerHealthPick : MonoBehaviour
{
	public	float[] xAxisLanes;
	public	float yAxis = 1.2f;
	public	Transform Player;
	public Camera mainCamera;
	public	GameObject[] Pickup;
	public	float range;
	private float LevelStartTime;
	/// <summary>
	/// Static and reset to true in Start; while it is false, Update skips all spawning.
	/// </summary>
	public static bool gameStatus;
	private float LastNotedTime;
	private bool lapclear;

	void Start ()
	{
		LevelStartTime = 0;
		LastNotedTime = 0;
		// range stays 0 until Update sets it to 5 in the four listed scenes. In any other scene it
		// stays 0 and lapclear stays false, so a pickup spawns every frame.
		range = 0f;
		gameStatus = true;

	}
	
	
	void Update ()
	{
		if(gameStatus){
			LevelStartTime = Time.timeSinceLevelLoad;

		if(Application.loadedLevelName.Equals("heavybikeGame")|| Application.loadedLevelName.Equals("endlessMode")){
				range =  5f;
			}
		if(Application.loadedLevelName.Equals("knockout")||Application.loadedLevelName.Equals("heavybikeGameNew")){
			range = 5f;
		}
		if(Application.loadedLevelName.Equals("endlessMode")||Application.loadedLevelName.Equals("knockout")){
			lapclear = Player.GetComponent<endlessmodeControl>().lapcompleted;
		}
		if(Application.loadedLevelName.Equals("heavybikeGame")||Application.loadedLevelName.Equals("heavybikeGameNew")){
			lapclear = Player.GetComponent<endlessTallguyControl>().lapcompleted;
		}
		if(!lapclear) {
				
		// Example: with range 5 and the last spawn at 12.0s, the next spawn happens on the first
		// frame at or after 17.0s, and LastNotedTime then moves to that frame's time.
		if (LevelStartTime - LastNotedTime >= range) {



			Vector3 xpos = new Vector3(xAxisLanes[Random.Range(0, xAxisLanes.Length)], yAxis, Player.position.z + 150f );
			int randomNumber = Random.Range (0, Pickup.Length);
			GameObject newPickup = Instantiate(Pickup[randomNumber], xpos, Quaternion.identity);

			LastNotedTime = Time.timeSinceLevelLoad;
		
		}
		}
		}
	}


}
