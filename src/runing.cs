/*
 * Requests one animation clip every frame and spins two wheel transforms about their local y at
 * 700 degrees per second. When xScale is set, Start mirrors the model once by negating its x
 * scale.
 */
using UnityEngine;

public class runing : MonoBehaviour
{
	public	Transform player;
	public	AnimationClip race1;
	public	bool xScale;
	public Transform wheelFL;
	public Transform wheelRL;
	// Use this for initialization
	void Start ()
	{
		if (xScale) {
			var flipped = transform.localScale;
			flipped.x *= -1;
			transform.localScale = flipped;
		}
		// StopAll stops any other clip on this Animation component.
		transform.GetComponent<Animation> ().Play (race1.name, PlayMode.StopAll);
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.GetComponent<Animation> ().Play (race1.name, PlayMode.StopAll);
		wheelFL.Rotate (0,700*Time.deltaTime,0);
		wheelRL.Rotate (0,700*Time.deltaTime,0);
	}
}
