/*
 * Spawns boost pickups ahead of the player. Once range seconds have passed since the last spawn,
 * it places a random boosterPrefab in a random lane from xAxisLanes, 200 units ahead of the player
 * at height yAxis. Spawning pauses when gameStatus is false, when the lap is complete, or while
 * opponentMovement reports a skip or a player crash.
 */
using UnityEngine;

public class booster : MonoBehaviour
{
    public static bool gameStatus;
    private float LevelStartTime;
    public Camera mainCamera;
    public Transform Player;
    public float yAxis = 1.2f;
    public float[] xAxisLanes;
    private float LastNotedTime;
    public GameObject[] boosterPrefab;
    public float range;
    bool lapclear;
    // Use this for initialization
    void Start()
    {
        LevelStartTime = 0;
        LastNotedTime = 0;
        // range stays 0 unless the scene is one of the four named in Update, which all set it to 7
        // seconds.
        range = 0;
        gameStatus = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (gameStatus)
        {
            LevelStartTime = Time.timeSinceLevelLoad;
            if (Application.loadedLevelName.Equals("heavybikeGame") || Application.loadedLevelName.Equals("endlessMode"))
            {
                range = 7f;
            }
            if (Application.loadedLevelName.Equals("knockout") || Application.loadedLevelName.Equals("heavybikeGameNew"))
            {
                range = 7f;
            }
            if (Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("knockout"))
            {
                // Lap completion is read from the controller each scene uses: endlessmodeControl
                // in "endlessMode" and "knockout", endlessTallguyControl in the two heavybike
                // scenes.
                lapclear = Player.GetComponent<endlessmodeControl>().lapcompleted;
            }
            if (Application.loadedLevelName.Equals("heavybikeGame") || Application.loadedLevelName.Equals("heavybikeGameNew"))
            {
                lapclear = Player.GetComponent<endlessTallguyControl>().lapcompleted;
            }

            if (lapclear == false)
            {
                if (LevelStartTime - LastNotedTime >= range)
                {
                    if (!opponentMovement.skip && !opponentMovement.playerCrashed)
                    {
                        Vector3 position = new Vector3(xAxisLanes[Random.Range(0, xAxisLanes.Length)], yAxis, Player.position.z + 200);
                        int prefabPos = UnityEngine.Random.Range(0, boosterPrefab.Length);
                        GameObject instantiatedBooster = (GameObject)Instantiate(boosterPrefab[prefabPos], position, Quaternion.identity);
                        // The timer restarts only when a pickup actually spawns. For example,
                        // after a spawn at 14 s the next comes on the first allowed frame at or
                        // after 21 s.
                        LastNotedTime = Time.timeSinceLevelLoad;
                    }
                }
            }
        }
    }
}
