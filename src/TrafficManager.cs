/*
 * Spawns traffic and roadside obstacles in a random lane ahead of the player, and spawns them more
 * often as time since the level loaded grows. Each frame, Update reads the lap-completed flag from
 * the player's control component for the current scene and picks the spawn interval from elapsed
 * time. While the static gameStatus is true and the lap is not cleared, it instantiates a random
 * bike prefab once that interval has passed since LastNotedTime. Spawn distance and the placement
 * fixes after spawning depend on the scene name.
 */
using UnityEngine;

public class TrafficManager : MonoBehaviour {
	
	public static bool gameStatus ;
	private float LevelStartTime;
	public Camera mainCamera;
	public Transform Player;
	public GameObject car;
	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so every lane index drawn is valid.
	/// </summary>
	public float[] xAxisLanes;
	//Tracking creation time to auto create car on every _score 
	private float LastNotedTime;
	//Prefab for the cars that going to instatiate
	public GameObject[] bike ;
	public float yAxis = 0.8824334f ;
	public float range ;
	private int level ;
	private bool lapclear ;
	// Use this for initialization
	void Start () {

		LevelStartTime = 0;
		LastNotedTime = 0;
		range = 0 ;
		gameStatus = true ;
		level = PlayerPrefs.GetInt("levels");
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("knockout"))
		{
			lapclear = Player.GetComponent <endlessmodeControl>().lapcompleted; 
		}
		if(Application.loadedLevelName.Equals("heavybikeGame") || Application.loadedLevelName.Equals("heavybikeGameNew") )
		{
			lapclear = Player.GetComponent <endlessTallguyControl>().lapcompleted; 
		}
		//car creator
		if(gameStatus){
			LevelStartTime = Time.timeSinceLevelLoad;

				// Interval bands: under 24 s gives 9, 24 to under 60 gives 8, 60 to 100 gives 6,
				// over 100 to 130 gives 4, and over 130 gives 3; at exactly 60 only the third test
				// holds.
				if(LevelStartTime < 24  )
				{
				range = 9 ;
				}
				if(LevelStartTime >= 24 && LevelStartTime <60 )
				{
					range = 8 ;
				}
				if(LevelStartTime >= 60 &&  LevelStartTime <= 100)
				{
					range = 6 ;
				}
				if(LevelStartTime > 100 && LevelStartTime <=130 )
				{
					range = 4 ;
				}
				if(LevelStartTime > 130 )
				{
					range = 3 ;
				}
			if(Application.loadedLevelName.Equals("endlessMode") && !lapclear)
			{
				//Instantiate car every score in the same point with randm in x axis inside lanes array
				if(LevelStartTime - LastNotedTime >= range  ){
					// In endlessMode the spawn is 100 units ahead of the player on z; the other
					// scenes use half the camera's far clip distance.
					Vector3 position = new Vector3(xAxisLanes[Random.Range(0,xAxisLanes.Length)], yAxis, (Player.position.z +100));
					int I = Random.Range(0 , bike.Length) ;

					car = Instantiate(bike[I], position, Quaternion.identity) as GameObject;
					// Unity names copies with a "(Clone)" suffix, so these tests match copies of
					// the obstacle prefabs, which are turned 270° on x and set to y 0.15 instead
					// of yAxis.
					if(car.name.Equals("barrier(Clone)") || car.name.Equals("cone2(Clone)") || car.name.Equals("cones(Clone)")|| car.name.Equals("block(Clone)")  )
					{
						car.transform.Rotate(270 , 0 , 0) ;
						Vector3 pos = car.transform.position;
						pos.y = 0.15f;
						car.transform.position = pos;
						
						
					}
					LastNotedTime = Time.timeSinceLevelLoad;
					
				}
				}
			if(Application.loadedLevelName.Equals("knockout") &&!lapclear)
			{
				if(LevelStartTime - LastNotedTime >= range ){
					Vector3 position = new Vector3(xAxisLanes[Random.Range(0,xAxisLanes.Length)], yAxis, (Player.position.z + mainCamera.farClipPlane/2f));
					int I = Random.Range(0 , bike.Length) ;
					
					car = Instantiate(bike[I], position, Quaternion.identity) as GameObject;
					
					LastNotedTime = Time.timeSinceLevelLoad;
					
				}
			}
			if(Application.loadedLevelName.Equals("heavybikeGameNew") &&!lapclear)
			{
				if(LevelStartTime - LastNotedTime >= range ){
				Vector3 position = new Vector3(xAxisLanes[Random.Range(0,xAxisLanes.Length)], yAxis, (Player.position.z + mainCamera.farClipPlane/2f));
					int I = Random.Range(0 , bike.Length) ;
					
					car = Instantiate(bike[I], position, Quaternion.identity) as GameObject;
					
					LastNotedTime = Time.timeSinceLevelLoad;
					
					}
			}
			if(Application.loadedLevelName.Equals("heavybikeGame") &&!lapclear)
			{
				if(LevelStartTime - LastNotedTime >= range  ){
					Vector3 position = new Vector3(xAxisLanes[Random.Range(0,xAxisLanes.Length)], yAxis, (Player.position.z + mainCamera.farClipPlane/2f));
					int I = Random.Range(0 , bike.Length) ;
					
					car = Instantiate(bike[I], position, Quaternion.identity) as GameObject;
					if(car.name.Equals("barrier(Clone)") || car.name.Equals("cone2(Clone)") || car.name.Equals("cones(Clone)")|| car.name.Equals("block(Clone)")  )
					{
						car.transform.Rotate(270 , 0 , 0) ;
						Vector3 pos = car.transform.position;
						pos.y = 0.15f;
						car.transform.position = pos;
					}
					// In this scene, barrel copies are only lowered to y 0.15 and are not rotated.
					if(car.name.Equals("barrel(Clone)")   )
					{
						Vector3 pos = car.transform.position;
						pos.y = 0.15f;
						car.transform.position = pos;
					}
					LastNotedTime = Time.timeSinceLevelLoad;
				}
			}
		}


	}
}
