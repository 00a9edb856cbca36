using UnityEngine;

/// <summary>
/// The fat-guy scenes' camera: it follows its target at distance, from behind, or from ahead
/// looking back while reverse is set. While endlessmodeControl shoots (camOn) or sends the camera
/// back (moveBackwords), it leaves the camera to that controller.
/// </summary>
public class MotorCamera : MonoBehaviour {

	public static bool afterboost;
	public static bool reverse;
	public Transform target;
	public float distance = 5f;
	public float height = 3f;

	void LateUpdate () {
		if (target == null || endlessmodeControl.camOn || endlessmodeControl.moveBackwords) {
			return;
		}
		float side = reverse ? 1f : -1f;
		transform.position = target.position + new Vector3 (0f, height, side * distance);
		transform.LookAt (target.position);
	}
}
