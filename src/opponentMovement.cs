using UnityEngine;

/// <summary>
/// Crash state shared by the endless riders with the booster: a crashed or skipping player. A run
/// scene starts with neither.
/// </summary>
public class opponentMovement : MonoBehaviour {

	public static bool playerCrashed;
	public static bool skip;

	void Awake () {
		playerCrashed = false;
		skip = false;
	}
}
