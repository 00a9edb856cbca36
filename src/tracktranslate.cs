using UnityEngine;

public class tracktranslate : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () 
	{

		// Slides this object backwards at 15 units per second, independent of frame rate.
		transform.Translate (Vector3.back *15 *Time.deltaTime);
	}
}
