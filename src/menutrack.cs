/*
 * Keeps an endless road behind the menu by spawning track pieces ahead in two alternating slots.
 * Start places Track[0] at z 35.25512 + 520.797 = 556.05212, with a TimeFinishLine marker 100
 * units beyond it. Each time a collider whose name contains TimeFinish leaves this trigger, a
 * random piece goes 520.797 further on (1076.84912, then 1597.64612), with its own marker.
 */
using UnityEngine;

public class menutrack : MonoBehaviour {


	public GameObject[] Track = new GameObject[4];
	
	GameObject FirstTrack;
	GameObject SecondTrack;

	public float distance;

	public GameObject TimeFinishLine;

	private int level;
	private int tracks;
	bool trackBool = true;

	public static AudioSource audioSource;

	Vector3 position = new Vector3(1748.389f,-290.0085f,0);
	float endPoint = 35.25512f;
	float trackLength = 520.797f;

	bool instantiate;


	void Start() 
	{
		tracks = 1;
		instantiate = true;
		endPoint += trackLength;
		SecondTrack = Instantiate((GameObject)Track.GetValue(0), new Vector3(position.x,position.y,endPoint), Quaternion.identity) as GameObject;
		// Leaves trackBool false, so the first spawn fills FirstTrack and the second replaces the
		// Start piece in SecondTrack, keeping at most two pieces alive.
		trackBool = !trackBool;
		Instantiate(TimeFinishLine, new Vector3(1748.389f,-290.0085f,endPoint+100), Quaternion.identity);
	}



	void OnTriggerExit(Collider col)
	{
		if (col.name.Contains("TimeFinish")) {
			print("here");
			if(instantiate)
			{
				// Random.Range with ints excludes the upper bound, so the index is 0, 1 or 2.
				int trackInstantiated = Random.Range(0,3);
				endPoint += trackLength;
				if(trackBool) {
					Destroy(SecondTrack);
					SecondTrack = Instantiate((GameObject)Track.GetValue(trackInstantiated), new Vector3(position.x,position.y,endPoint), Quaternion.identity) as GameObject;
				} else {
					Destroy(FirstTrack);
					FirstTrack = Instantiate((GameObject)Track.GetValue(trackInstantiated), new Vector3(position.x,position.y,endPoint), Quaternion.identity) as GameObject;
				}
				trackBool = !trackBool;
				Instantiate(TimeFinishLine, new Vector3(1748.389f,-290.0085f,endPoint+100), Quaternion.identity);
				// Blocks further spawns for 5 seconds until setting runs, so one crossing adds
				// only one piece.
				instantiate = false;
				Invoke("setting",5.0f);
			}
		}


	}

	void setting()
	{
		instantiate = true;

	}
}
