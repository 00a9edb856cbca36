using UnityEngine;

/// <summary>
/// Spins a wheel and drives a wheel collider while playing the race clip.
/// </summary>
public class wheelcolliderss : MonoBehaviour {

	public WheelCollider FrontLeftWheel;
	public WheelCollider BackLeftWheel;
	public Transform wheel;
	public AnimationClip race;

	// Use this for initialization
	void Start () {
	 	BackLeftWheel.motorTorque = 13;
		// StopAll ends any other clip so only race plays.
		GetComponent<Animation> ().Play (race.name, PlayMode.StopAll);

	}
	
	// Update is called once per frame
	void Update () {
		BackLeftWheel.motorTorque = 500;
		wheel.Rotate (0, 0, 1000 * Time.deltaTime);
	}
}
