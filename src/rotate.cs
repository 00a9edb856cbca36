using UnityEngine;

public class rotate : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Not scaled by deltaTime, so spin speed follows frame rate.
		transform.Rotate (0f, 0f, 0.2f);
	}
}
