/*
 * Spawns the knockout road at start and places the final-lap, lap-complete and snow-entrance
 * markers. The level read from PlayerPrefs is replaced by 1 before use, so the level-1 values
 * apply: totaltracks is 1 and the markers get the level-1 positions. Segments are placed every
 * 1060.797 units along z from 35.25512. Odd-numbered segments come from Track[0], and the rest
 * come from a random Track[1..3].
 */
using UnityEngine;

public class tracks : MonoBehaviour {

	public static AudioSource audioSource;              // attach to music player
	
	private  GameObject FirstTrack;
	
	private  GameObject SecondTrack;
	public Transform finalLap;
	public Transform lapComplete;
	public Transform snowEnterance ;
	private int level ;
	private int totaltracks ;
	public GameObject trackName ;
	Vector3 position = new Vector3(2.46643f,0,0);
	private float endPoint = 35.25512f; 
	private float trackLength= 1060.797f;
	// saving tracks.
	public GameObject[] Track= new GameObject[5];

	// Use this for initialization
	void Start () {
		 level = PlayerPrefs.GetInt("KnockOutLevel");
		level = 1 ;

		if(level == 1 )// KO level1
		{
			totaltracks = 1 ;
			
			finalLap.position = new Vector3(2.46643f,0,3219.242f);
			lapComplete.position = new Vector3(2.458419f,-0.8151281f,3241.802f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 3594.27f) ;
			
		}
		else if( level == 2 )
		{
			totaltracks = 2 ;
			
			finalLap.position = new Vector3(2.46643f,0,4287.972f);
			lapComplete.position = new Vector3(2.458419f,-0.8151281f,4310.532f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 4663f) ;

		}
		else if( level == 3 )
		{
			totaltracks = 3 ;

			finalLap.position = new Vector3(2.46643f,0,5340.62f);
			lapComplete.position = new Vector3(2.458419f,-0.8151281f,5310.54f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 5697.947f) ;

		}
		else if( level == 4 )
		{
			totaltracks = 4 ;

			finalLap.position = new Vector3(2.46643f,0,6411.313f);
			lapComplete.position = new Vector3(2.458419f,-0.8151281f,6382.227f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 6702.437f) ;
			
		}
		else if( level == 5 )
		{
			totaltracks = 5 ;

			finalLap.position = new Vector3(2.46643f,0,7462.017f);
			lapComplete.position = new Vector3(2.458419f,-0.8151281f,7441.958f);
			snowEnterance.position = new Vector3(24.14043f, 15.27667f, 7820.888f) ;

		}
		// The bound is inclusive, so totaltracks + 1 segments are made. For 1, i = 0 takes Track 1
		// to 3 at z 1096.05212, and i = 1 takes Track[0] at 2156.84912.
		for(int i = 0 ;i <= totaltracks ; i++)
		{
			int j = Random.Range(0 , 3);
			if(i == 1 || i == 3 || i== 5 || i== 7  )
			{
				j = 0 ;
			}
			else
			{
					j = Random.Range(1 , 4) ;
			}
			endPoint += trackLength ;

			// trackName ends up holding the last segment spawned.
			trackName =Instantiate(Track[j], new Vector3(position.x,position.y, endPoint), Quaternion.identity)
				as GameObject;

		}
	}
}
