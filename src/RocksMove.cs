using UnityEngine;

public class RocksMove : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Scaled by deltaTime, so rocks drift back 4 units per second regardless of frame rate.
		transform.Translate (Vector3.back * 4f*Time.deltaTime);
	}
}
