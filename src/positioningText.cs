/*
 * Shows a race place on a TextMesh by counting how many of five tracked bikes are further along z
 * than itself. The text's local rotation changes when the object's x scale is mirrored.
 */
using UnityEngine;

public class positioningText : MonoBehaviour {
	public	TextMesh positionNo;
	private int position;
	public	Transform bike1;
	public	Transform bike2;
	public	Transform bike3;
	public	Transform bike4;
	public	Transform playerBike;
	private Quaternion qLeft;
	public	Transform itself;
	// Use this for initialization
	void Start ()
	{
		qLeft = Quaternion.Euler(270f ,180f,0f);
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Between -1.53 and 1.53, the rotation chosen last is kept.
		if (transform.localScale.x <= -1.53f) {
			qLeft = Quaternion.Euler(90f ,360f,0f);
		}
		if (transform.localScale.x >= 1.53f) {
			qLeft = Quaternion.Euler(270f ,180f,0f);
		}
		positionNo.transform.localRotation = qLeft;

		// Once the lap is complete the count stops updating, so the text keeps showing the last
		// place.
		if (!tallguyControls.lapCompletebool) {
			// Starts at 1 and adds one for each bike ahead. Two bikes with a larger z give 3; an
			// equal z does not count as ahead.
			position = 1;
			if (bike1.transform.position.z > itself.transform.position.z) {
				position++;

			}
			if (bike2.transform.position.z > itself.transform.position.z) {
				position++;
				
			}
			if (bike3.transform.position.z > itself.transform.position.z) {
				position++;
				
			}if (bike4.transform.position.z > itself.transform.position.z) {
				position++;
				
			}if (playerBike.transform.position.z > itself.transform.position.z) {
				position++;
				
			}
		}
		positionNo.text = position.ToString ();
	}
}
