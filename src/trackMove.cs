using UnityEngine;

public class trackMove : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		// -Vector3.left equals Vector3.right, so this moves +x in local space at 15 units per
		// second.
		transform.Translate (-Vector3.left *15 *Time.deltaTime);
	}
}
