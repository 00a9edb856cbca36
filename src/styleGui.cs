using UnityEngine;

/// <summary>
/// The race HUD state on "graphics": the race's mode and how many riders this knockout round holds.
/// </summary>
public class styleGui : MonoBehaviour {

	public static string gameMode;
	/// <summary>The player and the rivals that KnockOutLevel leaves (ObjectController hides the rest).</summary>
	public int totalOpp;

	void Awake () {
		gameMode = "Idle";
		int level = PlayerPrefs.GetInt ("KnockOutLevel");
		totalOpp = level >= 2 ? 7 - Mathf.Min (level, 5) : 6;
	}
}
