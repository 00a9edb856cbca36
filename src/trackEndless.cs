/*
 * Keeps road ahead of the player by moving or spawning track segments further along z, and places
 * a TimeFinishLine marker each time a checkpoint is reached. PlayerPrefs "levels" selects the
 * mode: 1 runs a countdown that checkpoints extend and that ends the game at zero, while 0 only
 * advances the track. Checkpoints come from the player's distance polled in Update and from
 * OnTriggerExit with a marker. Both paths set triggered, the trigger path also clears instantiate,
 * and setting, invoked 5 s later, re-arms both. Segments alternate between a reused Track[0..2]
 * element and a new Track[4] copy.
 */
using UnityEngine;

public class trackEndless : MonoBehaviour
{
	public static AudioSource audioSource;              // attach to music player
	public GameObject TimeFinishLine;

	private GameObject FirstTrack;

	private GameObject SecondTrack;
	public Transform player;                    // player reference
	/// <summary>
	/// When false, the next advance moves one of Track[0..2] to the new endPoint; when true, it
	/// replaces FirstTrack with a new Track[4] copy. Every advance flips it, and Start leaves it
	/// true.
	/// </summary>
	private bool tunnel;
	public float timer;
	public AudioClip lapclear;
	private GameObject previousTime;

	private float distance;

	public TextMesh scorePop ;
	private int level ;
	private int i ;
	/// <summary>
	/// Static count of checkpoints cleared, reset to 0 in Start.
	/// </summary>
	public static int checkPoints;
	public float timerValue ;
	private bool firstTrigger ;
	private bool triggered ;
	public AudioClip timeupSound ;

	public float newTimer ;
	public float perTimer ;
	public float lastTime ;
	private bool playOnce ;
	Vector3 position = new Vector3(159f,-0.36f,0);
	Vector3 rotation = new Vector3(0,90,0);

	// Re-using tracks.
	private bool trackBool = true; 

	// same for track left and track right the endpoimt is -263.88 and 1240 far with respect to child
	// because in endless version its -1240 z and 1240 x.
	private float endPoint = -263.88f; 
	private float trackLength= 1240f;
	private bool startTimer ;
	// saving tracks.
	public GameObject[] Track= new GameObject[5];

	private bool instantiate ;
	// Use this for initialization
	void Start ()
	{
		triggered = false ;
		playOnce = true ; 
		checkPoints = 0 ;
		instantiate=true;
		level = PlayerPrefs.GetInt("levels");

		timer = 0 ;
		timerValue = 50 ;
		// endPoint becomes −263.88 + 1240 = 976.12, and each later advance adds another 1240,
		// giving 2216.12 after one advance.
		endPoint += trackLength ;
		int j = 0 ;
		firstTrigger = true ;


		if(level == 1 )// endless mode 
		{
			// In level 1 the first marker sits visible at 976.12 − 1000 = −23.88; otherwise it
			// sits hidden at 976.12 − 55 = 921.12.
			previousTime =Instantiate(TimeFinishLine, new Vector3(2.46643f, -0.5104012f, endPoint-1000), Quaternion.identity) as GameObject;
			previousTime.transform.Rotate(0,90,0);

			previousTime.GetComponent<Renderer>().enabled = true ;
		}
		else
		{
			previousTime =Instantiate(TimeFinishLine, new Vector3(2.46643f, -0.5104012f, endPoint-55), Quaternion.identity) as GameObject;
			previousTime.transform.Rotate(0,90,0);

			previousTime.GetComponent<Renderer>().enabled = false ;
		}
		SecondTrack = Instantiate(Track[j], new Vector3(position.x,position.y, endPoint
			+ 0), Quaternion.identity) as GameObject;
		trackBool = !trackBool;
		SecondTrack.transform.Rotate(0,90,0);

		tunnel = true;
		startTimer = false;

		timer = timerValue;
		// With timerValue 50: newTimer = 50 × 20 / 100 = 10, perTimer = 40 and lastTime = 10.
		newTimer = timer * 20 / 100;
		perTimer = timerValue - newTimer;
		lastTime=newTimer ;
	}
	// Update is called once per frame
	void Update ()
	{

		if(level == 1 )// endless mode 
		{
			if(Application.loadedLevelName.Equals("heavybikeGame"))
			{
			startTimer = endlessTallguyControl.startGame;
				distance = endlessTallguyControl.distance;
			}
			if(Application.loadedLevelName.Equals("endlessMode"))
			{
			startTimer = endlessmodeControl.startGame;
				distance = endlessmodeControl.distance;
			}
			if(startTimer)
			{
				timer -= Time.deltaTime;
			}
				// playOnce limits the warning sound to the first frame on which the timer lies
				// between 0 and 1.
				if(timer >=0 && timer <= 1 && playOnce)
				{
						GetComponent<AudioSource>().PlayOneShot(timeupSound);
						playOnce= false ;
				}
			
				if(timer <= 0 )
			{  
				// Game over is signalled only through the shared mode string; the timer keeps
				// counting down while startGame stays true.
				endlessmodeGraphics.gameMode = "GameOver";
			}
		}
			if(timer > 0 &&  distance <= -1.5f  && !triggered)
			{
				// Setting triggered at once stops this block from repeating on later frames until
				// setting runs.
				triggered = true ;
				if(level == 1 )// endless mode 
				{ 
					checkPoints ++ ;

					((TextMesh)scorePop).GetComponent<TextMesh>().text = "Checkpoint "+ checkPoints + " cleared" ;				
					
					// The TextMesh text is set just before this copy is made, so the popup shows
					// the new count; it appears 5 units left of the player and 17 ahead.
					Instantiate (scorePop ,player.transform.position +new Vector3(-5,0,17) , Quaternion.identity ) ;

				// In this path firstTrigger flips on each checkpoint. When true, the checkpoint
				// only adds time and puts the marker at endPoint + 95; when false, it also
				// advances the track one segment and puts the marker at endPoint + 150.
				if(!firstTrigger )
				{
					firstTrigger = true ;
				if(timer > 0 )
				{
					// Each checkpoint lowers the bonus by 5 while it is at least 10, so from 50
					// the bonuses run 45, 40, 35 and on. Below 10 this path resets it to 30, while
					// the firstTrigger path leaves it as it is.
					if(timerValue >= 10 )
					{
						timerValue -=5f ;
					}
					else
					{
						timerValue = 30f ;
					}
					timer = timer + timerValue ;

					endPoint += trackLength ;
					if(!tunnel)
					{
						
						// Int Random.Range returns 0, 1 or 2; the chosen segment is moved rather
						// than copied, and it keeps its current rotation.
						i = Random.Range(0 , 3);
						GameObject pickTrack=(GameObject)Track.GetValue(i);

						pickTrack.transform.position = new Vector3(position.x,position.y, endPoint);
						
						tunnel = !tunnel ;
					}
					else if(tunnel)
					{
						// FirstTrack holds the previous Track[4] copy, which is destroyed before a
						// new one takes its place.
						Destroy (FirstTrack);
						i = 4 ;
						
						FirstTrack = Instantiate(Track[i], new Vector3(position.x,position.y, endPoint), Quaternion.identity)
							as GameObject;
						FirstTrack.transform.Rotate(0,90,0);
						
						tunnel = !tunnel ;
					}
					
					Destroy(previousTime  , 0);
					previousTime =Instantiate(TimeFinishLine, new Vector3(2.46643f, -0.5104012f, endPoint+150), Quaternion.identity) as GameObject;
					previousTime.transform.Rotate(0,90,0);
					
					previousTime.GetComponent<Renderer>().enabled = true ;
						// setting is invoked by its name string, so renaming it stops the 5 s
						// re-arm.
						Invoke("setting" , 5f);
				}


				}
				else if(firstTrigger)
				{
					if(timer > 0 )
					{
						if(timerValue >= 10 )
						{
							timerValue -=5f ;
						}
						timer += timerValue; 
					}

					Destroy(previousTime  , 0);
					previousTime =Instantiate(TimeFinishLine, new Vector3(2.46643f, -0.5104012f, endPoint+95), Quaternion.identity) as GameObject;
					previousTime.transform.Rotate(0,90,0);
					
					previousTime.GetComponent<Renderer>().enabled = true ;

					firstTrigger = false;

					Invoke("setting" , 5f);
				}
			}
			}
	// Level 0 has no timer: it reads the trigger distance from the scene's control script, and on
	// a checkpoint it advances the track and places a hidden marker at endPoint + 100.
	if(level == 0 )
	{
		if(Application.loadedLevelName.Equals("heavybikeGame"))
		{
			distance = endlessTallguyControl.triggerDistance;

		}
		if (Application.loadedLevelName.Equals ("heavybikeGameNew")) {
			
			distance = endlessTallguyControl.triggerDistance;
		}
		if(Application.loadedLevelName.Equals("endlessMode"))
		{
				distance = endlessmodeControl.triggerDistance;
			
		}
		if(Application.loadedLevelName.Equals("knockout"))
		{
			distance = endlessmodeControl.triggerDistance;
			
		}
			if(distance <= -1.5f  && !triggered)
			{
				triggered = true ;
				if(level == 0 )// mode 
				{

					endPoint += trackLength ;
					if(!tunnel)
					{
						
						i = Random.Range(0 , 3);
						GameObject pickTrack=(GameObject)Track.GetValue(i);

						pickTrack.transform.position = new Vector3(position.x,position.y, endPoint);
						
						tunnel = !tunnel ;
					}
					else if(tunnel)
					{
					Destroy (FirstTrack);
						i = 4 ;
						
						FirstTrack = Instantiate(Track[i], new Vector3(position.x,position.y, endPoint), Quaternion.identity)
							as GameObject;
						FirstTrack.transform.Rotate(0,90,0);
						
						tunnel = !tunnel ;
					}

					Destroy(previousTime  , 0);
					previousTime =Instantiate(TimeFinishLine, new Vector3(2.46643f, -0.5104012f, endPoint+100), Quaternion.identity) as GameObject;
					previousTime.transform.Rotate(0,90,0);

					
					previousTime.GetComponent<Renderer>().enabled = false ;
					Invoke("setting" , 5f);
				}


			}
		}
	}

	private void OnTriggerExit(Collider col)
	{
		// Reacts to any collider whose object name contains this text; setting triggered here also
		// holds off the distance check in Update until setting runs.
		if(col.name.Contains("TimeFinish"))
		{
			triggered = true ;
			if(level == 0 ) // mode 1 or mode 2
			{
				// instantiate stays false for 5 s after a checkpoint, so further exits within that
				// window are ignored.
				if(instantiate)
				{
					checkPoints ++ ;
					
					endPoint += trackLength ;
					if(!tunnel)
					{
						
						i = Random.Range(0 , 3);
						GameObject pickTrack=(GameObject)Track.GetValue(i);
						
						pickTrack.transform.position = new Vector3(position.x,position.y, endPoint);
						
						tunnel = !tunnel ;
					}
					else if(tunnel)
					{
						Destroy (FirstTrack);
						i = 4 ;
						
						FirstTrack = Instantiate(Track[i], new Vector3(position.x,position.y, endPoint), Quaternion.identity)
							as GameObject;
						FirstTrack.transform.Rotate(0,90,0);
						
						tunnel = !tunnel ;
					}
					
					Destroy(previousTime  , 0);
					previousTime =Instantiate(TimeFinishLine, new Vector3(2.46643f, -0.5104012f, endPoint-500), Quaternion.identity) as GameObject;
					previousTime.transform.Rotate(0,90,0);

					previousTime.GetComponent<Renderer>().enabled = false ;
					instantiate = false ;
					
				
				Invoke("setting" , 5f);
				}

			}
			else if(level == 1 ) // endless mode 
			{
				if(instantiate)
				{
					checkPoints ++ ;
					GetComponent<AudioSource>().clip = lapclear ;
					((TextMesh)scorePop).GetComponent<TextMesh>().text = "Checkpoint "+ checkPoints + " cleared" ;				
					
					Instantiate (scorePop ,player.transform.position +new Vector3(-5,0,17) , Quaternion.identity ) ;
					
					GetComponent<AudioSource>().PlayOneShot(lapclear);
					
					GetComponent<AudioSource>().loop = false ;
				
				if(!firstTrigger)
				{
					// Here every checkpoint sets the bonus to a fixed 45 instead of lowering it.
					// With time left, the track advances and a visible marker goes to endPoint −
					// 600; with none left, the game ends.
					if(timer > 0 )
					{
						timerValue = 45f ;
						timer = timer + timerValue ;
						
						endPoint += trackLength ;
						if(!tunnel)
						{
							
							i = Random.Range(0 , 3);
							GameObject pickTrack=(GameObject)Track.GetValue(i);
							
							pickTrack.transform.position = new Vector3(position.x,position.y, endPoint);
							
							tunnel = !tunnel ;
						}
						else if(tunnel)
						{
							Destroy (FirstTrack);
							i = 4 ;
							
							FirstTrack = Instantiate(Track[i], new Vector3(position.x,position.y, endPoint), Quaternion.identity)
								as GameObject;
							FirstTrack.transform.Rotate(0,90,0);
							
							tunnel = !tunnel ;
						}
						
						Destroy(previousTime  , 0);
						previousTime =Instantiate(TimeFinishLine, new Vector3(2.46643f, -0.5104012f, endPoint-600), Quaternion.identity) as GameObject;
						previousTime.transform.Rotate(0,90,0);

						previousTime.GetComponent<Renderer>().enabled = true ;


						instantiate = false ;
					
						
						Invoke("setting" , 5f);
					}
					else if(timer <= 0 )
					{  
						endlessmodeGraphics.gameMode = "GameOver";
					}
					
				}
				else if(firstTrigger)
				{
					// This branch advances the track and moves the marker whether or not time
					// remained, then sets firstTrigger to false.
					if(timer > 0 )
					{
						timerValue = 45f ;
						timer += timerValue; 
						
					}
					else if(timer <= 0 )
					{  
						endlessmodeGraphics.gameMode = "GameOver";
					}
					
					endPoint += trackLength ;
					if(!tunnel)
					{
						
						i = Random.Range(0 , 3);
						GameObject pickTrack=(GameObject)Track.GetValue(i);
						
						pickTrack.transform.position = new Vector3(position.x,position.y, endPoint);
						
						tunnel = !tunnel ;
					}
					else if(tunnel)
					{
						Destroy (FirstTrack);
						i = 4 ;
						
						FirstTrack = Instantiate(Track[i], new Vector3(position.x,position.y, endPoint), Quaternion.identity)
							as GameObject;
						FirstTrack.transform.Rotate(0,90,0);
						
						tunnel = !tunnel ;
					}
					
					Destroy(previousTime  , 0);
					previousTime =Instantiate(TimeFinishLine, new Vector3(2.46643f, -0.5104012f, endPoint-600), Quaternion.identity) as GameObject;
					previousTime.transform.Rotate(0,90,0);
					
					previousTime.GetComponent<Renderer>().enabled = true ;


					firstTrigger = false;
					instantiate = false ;

					Invoke("setting" , 5f);
				}
				}
			}
		}

	}

	/// <summary>
	/// Re-arms both checkpoint guards; it is reached only through the 5 s Invoke calls in this
	/// class.
	/// </summary>
	private void setting()
	{
		instantiate = true ;
		triggered = false ;
	}
}
