/*
 * Works out race position by starting at 1 and adding one for each opponent bike with a greater z
 * than playerBike. The KnockOutLevel preference read in Start decides which of bike2 to bike5 take
 * part. The same count runs for two object names, each reading its own lap-complete flag. Once the
 * lap is complete the count stops and the last value stays.
 */
using UnityEngine;

public class Common : MonoBehaviour
{
    public static Common instance = null;
    public int OppLap = 3;
    public int lap;
    public int Midlap;
    public int TimeLaps;
    public bool brake = true;
    public int position;
    int level;
    bool scriptname;
    public GameObject bike1;
    public GameObject bike2;
    public GameObject bike3;
    public GameObject bike4;
    public GameObject bike5;
    public GameObject playerBike;

    void Start()
    {
        // PlayerPrefs.GetInt returns 0 when the key is missing, so by default all five opponents
        // are counted.
        level  = PlayerPrefs.GetInt("KnockOutLevel");
       
    }

 
    void Update()
    {
        if (transform.name.Equals("Player"))
        {
            // At game over the position is taken from graphicsStyle.totalOpp, but while the lap is
            // not complete the count below overwrites it in the same frame.
            if (styleGui.gameMode == "GameOver")
            {
                position = GameObject.Find("graphics").GetComponent<graphicsStyle>().totalOpp;
            }
            if (!tallguyControls.lapCompletebool)
            {
                // At level 3, bike1 to bike3 are counted and bike4 and bike5 are skipped, so with
                // bike1 and bike3 ahead the position is 3. At level 5 or above only bike1 counts.
                position = 1;
                // Only a strictly greater z counts, so a bike level with the player does not push
                // the position down.
                if (bike1.transform.position.z > playerBike.transform.position.z)
                {
                    position = position + 1;
                }
                if (level < 5)
                {
                    if (bike2.transform.position.z > playerBike.transform.position.z)
                    {
                        position = position + 1;
                    }
                }
                if (level < 4)
                {
                    if (bike3.transform.position.z > playerBike.transform.position.z)
                    {
                        position = position + 1;
                    }
                }
                if (level < 3)
                {
                    if (bike4.transform.position.z > playerBike.transform.position.z)
                    {
                        position = position + 1;
                    }
                }
                if (level < 2)
                {
                    if (bike5.transform.position.z > playerBike.transform.position.z)
                    {
                        position = position + 1;
                    }
                }
            }
        }
        else if(transform.name.Equals("Fatguy-on-harley_animated-FBX 1"))
        {
            if (styleGui.gameMode == "GameOver")
            {
                // This branch reads totalOpp from styleGui instead of graphicsStyle, and takes its
                // lap flag from the PlayerControl on this object rather than the static
                // tallguyControls flag.
                position = GameObject.Find("graphics").GetComponent<styleGui>().totalOpp;
            }
            if (!transform.GetComponent<PlayerControl>().lapcompleted)
            {
                position = 1;
                if (bike1.transform.position.z > playerBike.transform.position.z)
                {
                    position = position + 1;
                }
                if (level < 5)
                {
                    if (bike2.transform.position.z > playerBike.transform.position.z)
                    {
                        position = position + 1;
                    }
                }
                if (level < 4)
                {
                    if (bike3.transform.position.z > playerBike.transform.position.z)
                    {
                        position = position + 1;
                    }
                }
                if (level < 3)
                {
                    if (bike4.transform.position.z > playerBike.transform.position.z)
                    {
                        position = position + 1;
                    }
                }
                if (level < 2)
                {
                    if (bike5.transform.position.z > playerBike.transform.position.z)
                    {
                        position = position + 1;
                    }
                }
            }
        }
    }
}
