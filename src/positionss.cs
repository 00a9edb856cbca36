/*
 * Shows the same place count as a TextMesh. Here the lap-complete flag comes from a PlayerControl
 * on a scene object that is looked up by name every frame.
 */
using UnityEngine;

public class positionss : MonoBehaviour
{
	public	TextMesh positionNo;
	private int position;
	public	Transform bike1;
	public	Transform bike2;
	public	Transform bike3;
	public	Transform bike4;
	public	Transform playerBike;
	public	Transform itself;
	private Quaternion qLeft;
	// Use this for initialization
	void Start ()
	{
		qLeft = Quaternion.Euler(0f ,180f, 360f);
	}

	// Update is called once per frame
	void Update ()
	{
		// An x scale beyond ±1.53 picks one of two rotations; values in between keep the previous
		// one, which starts as the rotation set in Start.
		if (transform.localScale.x <= -1.53f) {
			qLeft = Quaternion.Euler(0f ,0f, 0f);
		}
		if (transform.localScale.x >= 1.53f) {
			qLeft = Quaternion.Euler(0f ,180f, 0f);
		}
		positionNo.transform.localRotation = qLeft;

		// Counting stops once that object's lapCompletebool is set, so the shown place stays as it
		// was.
		if (!(GameObject.Find ("Fatguy-on-harley_animated-FBX 1").GetComponent<PlayerControl> ().lapCompletebool)) {
			// Each bike with a strictly larger z than itself adds one. Three bikes ahead show 4.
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
