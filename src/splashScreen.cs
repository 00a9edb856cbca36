/*
 * Start runs as a coroutine: it waits 3.5 seconds, then loads the "mainMenu3" scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class splashScreen : MonoBehaviour {

	System.Collections.IEnumerator Start() {
		yield return new WaitForSeconds (3.5f);
		Application.LoadLevel ("mainMenu3");
	}
}
