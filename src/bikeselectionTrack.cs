/*
 * Lays road ahead of the rider by leapfrogging segments. Start places one segment ahead, plus a
 * "TimeFinish" marker 450 units beyond it. Each time this object's trigger leaves a "TimeFinish"
 * marker, a new segment is placed 81 units past that marker, alternating between the first two
 * Track prefabs, and a fresh marker goes 450 units further on. The instantiate flag is re-armed by
 * setting five seconds later, so repeated exits cannot spawn twice.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class bikeselectionTrack : MonoBehaviour
{
    private int tracks;
    public GameObject TimeFinishLine;
    public GameObject triggerline;

    private bool trackBool = true;
    private bool isBgMove = true;

    private GameObject FirstTrack;
    private GameObject SecondTrack;
    private GameObject endline;
    private GameObject BackG;
    private GameObject BackG1;

    private float endPoint = 42.25512f;
    public float distance;
    private int level;

    private float trackLength = 620.797f;
    private bool instantiate;

    public static AudioSource audioSource;
    public GameObject[] Track = new GameObject[2];

    private Vector3 position = new Vector3(-114.3209f, 0f, 0f);
    // Use this for initialization
    void Start()
    {
        tracks = 1;
        instantiate = true;
        // With the default values endPoint becomes 42.25512 + 620.797 = 663.05212, so the first
        // segment sits at that z and its marker at 1113.05212.
        endPoint += trackLength;
        SecondTrack = Instantiate((GameObject)Track.GetValue(0), new Vector3(position.x, position.y, endPoint), Quaternion.identity);
        // Flipping trackBool to false makes the next trigger spawn Track[1], so segments keep
        // alternating between the two prefabs.
        isBgMove = !isBgMove;
        trackBool = !trackBool;
        Instantiate(TimeFinishLine, new Vector3(-114.3209f, 0.05f, endPoint + 450), Quaternion.identity);



    }


    void OnTriggerExit(Collider col)
    {
        if (col.name.Contains("TimeFinish") && instantiate == true)
        {
            endPoint = col.gameObject.transform.position.z + 81;


            if (trackBool == true)
            {
                SecondTrack = Instantiate((GameObject)Track.GetValue(0), new Vector3(position.x, position.y, endPoint), Quaternion.identity);

            }
            else
            {
                FirstTrack = Instantiate((GameObject)Track.GetValue(1), new Vector3(position.x, position.y, endPoint), Quaternion.identity);
            }
            trackBool = !trackBool;
            Instantiate(TimeFinishLine, new Vector3(-114.3209f, 0.05f, endPoint + 450), Quaternion.identity);
            instantiate = false;
            Invoke("setting", 5f);
        }
        // The "Trigger3" exit shares the instantiate lock with the track spawn, so for five
        // seconds after either one fires, the other cannot place anything.
        if (col.gameObject.name == "Trigger3")
        {
            if (instantiate == true)
            {

                endPoint = col.gameObject.transform.position.z + 81;
                BackG = Instantiate((GameObject)Track.GetValue(4), new Vector3(-117.3f, 7.6f, endPoint + 134.0093f), Quaternion.identity);
                instantiate = false;
                Invoke("setting", 5f);

            }

        }

    }



    /// <summary>
    /// Reached only through Invoke, five seconds after a spawn, to allow the next one.
    /// </summary>
    void setting()
    {
        instantiate = true;
    }
    // Update is called once per frame
    void Update()
    {

    }

}
