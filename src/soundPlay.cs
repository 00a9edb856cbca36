using UnityEngine;

public class soundPlay : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Music stays silent while the help screen flag is set.
		if (!(MainMenuScript.helpbool)) {
			GetComponent<AudioSource> ().Play ();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
