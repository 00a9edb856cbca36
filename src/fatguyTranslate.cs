/*
 * Drives this object forward each frame, reading the race-start flag from the controller of the
 * loaded scene and the crash state from the child's controls component.
 */
using UnityEngine;

public class fatguyTranslate : MonoBehaviour {

    public Transform childplayer;
    public bool start;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("knockout"))
        {
            start = endlessmodeControl.startGame;
        }

        if (Application.loadedLevelName.Equals("heavybikeGame") || Application.loadedLevelName.Equals("heavybikeGameNew"))
        {
            start = endlessTallguyControl.startGame;
        }


        // In a started, Idle game it moves 0.9 per frame unless playerCrashed is set. Once crashed
        // is set, it keeps sliding forward at 0.8 whatever the start flag or mode.
        if (!childplayer.GetComponent<controls>().crashed && start && endlessmodeGraphics.gameMode == "Idle")
        {
            if (!childplayer.GetComponent<controls>().playerCrashed)
            {
                transform.Translate(Vector3.forward * 0.9f);   //  прямолинейное едемие
            }
        }
        else if (childplayer.GetComponent<controls>().crashed)
        {
            transform.Translate(Vector3.forward * 0.8f);   //  прямолинейное едемие
        }
    }
}
