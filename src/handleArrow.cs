using UnityEngine;

/// <summary>
/// Holds a race at its start until the player first touches the screen.
/// </summary>
public class handleArrow : MonoBehaviour {

	public static bool start;

	void Awake () {
		start = false;
	}

	void Update () {
		if (Input.touchCount > 0) {
			start = true;
		}
	}
}
