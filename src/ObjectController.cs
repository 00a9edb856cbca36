using UnityEngine;

/// <summary>
/// Hides rival bikes by the saved knockout level so each round races fewer riders; bike1 always
/// stays.
/// </summary>
public class ObjectController : MonoBehaviour {

	public Transform bike1,bike2,bike3,bike4,bike5;
	int level;

	// Use this for initialization
	void Start () {
		level = PlayerPrefs.GetInt ("KnockOutLevel");
		if (level >= 2) {
			bike5.gameObject.active = false;
		}
		if (level >= 3) {
			bike4.gameObject.active = false;
		}
		if (level >= 4) {
			bike3.gameObject.active = false;
		}
		if (level >= 5) {
			bike2.gameObject.active = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
