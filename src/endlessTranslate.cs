/*
 * Moves this object a fixed step each frame while a race is running. Update first copies the
 * start, crash and lap-complete flags from the controller that matches the loaded scene. It then
 * moves only when every stop condition is clear.
 */
using UnityEngine;


public class endlessTranslate : MonoBehaviour {


    public Transform childplayer;  //  игрок внутри
    private bool playerCrashed;
    private bool isboost;

    private Vector3 startingPosition;
    private bool start;



    public Transform player;  //  игрок снаружи

	private bool lapclear;

    // Use this for initialization
    void Start() {
      
    }
	
	// Update is called once per frame
	void Update () {
       
        // In any other scene the three flags keep their last values, which start as false, so
        // nothing moves.
        if (Application.loadedLevelName.Equals("endlessMode") || Application.loadedLevelName.Equals("knockout"))
        { 
            start = endlessmodeControl.startGame;
            playerCrashed = player.GetComponent<endlessmodeControl>().crash;
            lapclear = player.GetComponent<endlessmodeControl>().lapcompleted;
        }

        if (Application.loadedLevelName.Equals("heavybikeGame") || Application.loadedLevelName.Equals("heavybikeGameNew"))
        {
            start = endlessTallguyControl.startGame;
            playerCrashed = player.GetComponent<endlessTallguyControl>().crash;
            lapclear = player.GetComponent<endlessTallguyControl>().lapcompleted;
        }



        if (start && !playerCrashed && !lapclear && !childplayer.GetComponent<Opponentendless>().crashed  
            && endlessmodeGraphics.gameMode == "Idle" && !childplayer.GetComponent<Animation>().IsPlaying("death"))   {
            // Moves 0.9 units along local -X per frame, not scaled by frame time.
            transform.Translate(Vector3.left * 0.9f);   //  прямолинейное едемие
        }  
	}

}
