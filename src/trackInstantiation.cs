/*
 * Builds a fixed-length knockout course at start. PlayerPrefs "KnockOutLevel" 1 to 5 sets how many
 * segments to spawn (6 to 18, three more per level) and where the final-lap, lap-complete and
 * snow-entrance markers go. Segments are random picks from Track[0..2], placed end to end every
 * 638.875 units along z, and distance records a position past the last one.
 */
using UnityEngine;

public class trackInstantiation : MonoBehaviour {

	public static AudioSource audioSource;              // attach to music player

	private  GameObject FirstTrack;
	
	private  GameObject SecondTrack;

	public float distance ;
	private int level ;

	public Transform finalLap;
	public Transform lapComplete;
	public Transform snowEnterance ;
	private int tracks ;
	Vector3 position = new Vector3(16.58725f,0,0);
	private float endPoint = 543.4663f; 
	private float other= 638.875f;
	// saving tracks.
	public GameObject[] Track= new GameObject[4];
	

	// Use this for initialization
	void Start () {
		distance = 105.705f ;
		level = PlayerPrefs.GetInt("KnockOutLevel");
		
		if(level == 1 )// KO level
		{
			// Any other stored level leaves tracks at 0, so no segments are spawned and the
			// markers keep their scene positions.
			tracks = 6 ;
			
			finalLap.position = new Vector3(16.58725f,0.07096714f,5015f);
			lapComplete.position = new Vector3(2.458419f,-0.8790001f,4452.92f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 4875.171f) ;

		}
		else if( level == 2 )
		{
			tracks = 9 ;
			
			finalLap.position = new Vector3(16.58725f,0.07096714f,6932.5f);
			lapComplete.position = new Vector3(2.458419f,-0.8790001f,6385.473f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 6807.724f) ;

		}
		else if( level == 3 )
		{
			tracks = 12 ;

			finalLap.position = new Vector3(16.58725f,0.07096714f,8848.5f);
			lapComplete.position = new Vector3(2.458419f,-0.8790001f,8318.026f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 8740.724f) ;

		}
		else if( level == 4 )
		{
			tracks = 15 ;

			finalLap.position = new Vector3(16.58725f,0.07096714f,10764f);
			lapComplete.position = new Vector3(2.458419f,-0.8790001f,10250.579f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 10672f) ;
			
		}
		else if( level == 5 )
		{
			tracks = 18 ;

			finalLap.position = new Vector3(16.58725f,0.07096714f,12682);
			lapComplete.position = new Vector3(2.458419f,-0.8790001f,12183.132f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 12605f) ;

		}

	
		for(int i = 0 ;i < tracks ; i++)
		{
			int j = Random.Range(0 , 3);
			endPoint += other ;

			Instantiate(Track[j], new Vector3(position.x,position.y, endPoint), Quaternion.identity);

		}
		endPoint += other ;
		// For level 1: 543.4663 + 6 × 638.875 = 4376.7163, and one more step gives 5015.5913, so
		// distance = 105.705 + 5015.5913 − 127 = 4994.2963.
		distance = 105.705f + endPoint-127 ;
		endPoint += other ;

	}

}
