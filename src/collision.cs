/*
 * Each physics step, sets the race audio pitch from the bike's speed. While racing, it also probes
 * ahead of eventPoint for opponents: it sidesteps 2 units on a near hit at speed and takes 10
 * units off z speed when an opponent is within 5 units ahead. Once crashedBike is set, it marks
 * the player dead, hides the boost particles and plays the death animation and sound once. After
 * the animation's length it sets graphicsStyle.gameMode to "GameOver". Race state is read from the
 * static tallguyControls flags and from the PlayerControl on the same object.
 */
using UnityEngine;

public class collision : MonoBehaviour
{
    public Transform player;
    public Transform playerRoot;
    public Transform eventPoint;
    public Transform backHit;
    public GameObject raceobj;
    Vector3 myPosition;
    Quaternion myRotation;
    public AudioClip deathSound;
    public AnimationClip death;
    public AnimationClip race;
    public bool groundHit;
    public bool crashedBike;
    bool playedOnce;

    void Start()
    {
        myPosition = player.localPosition;
        myRotation = player.localRotation;
        // Lets the death effects run only on the first crashed step.
        playedOnce = true;
    }

    void FixedUpdate()
    {
        if (tallguyControls.audioSource != null)
        {
            // Pitch uses three speed bands: below 60 gives 1, from 60 up to 120 gives 1.25, and
            // 120 or more gives 1.5, so a speed of 90 picks 1.25. Volume moves toward 1 by at most
            // 0.02 per step.
            if (transform.GetComponent<Rigidbody>().velocity.magnitude < 60)
            {
                raceobj.GetComponent<AudioSource>().pitch = 1.0f;
                raceobj.GetComponent<AudioSource>().volume = Mathf.MoveTowards(raceobj.GetComponent<AudioSource>().volume, 1, 0.02f);
            }
            if (transform.GetComponent<Rigidbody>().velocity.magnitude >= 60 && transform.GetComponent<Rigidbody>().velocity.magnitude < 120)
            {
                raceobj.GetComponent<AudioSource>().pitch = 1.25f;
                raceobj.GetComponent<AudioSource>().volume = Mathf.MoveTowards(raceobj.GetComponent<AudioSource>().volume, 1, 0.02f);
            }
            if (transform.GetComponent<Rigidbody>().velocity.magnitude >= 120)
            {
                raceobj.GetComponent<AudioSource>().pitch = 1.5f;
                raceobj.GetComponent<AudioSource>().volume = Mathf.MoveTowards(raceobj.GetComponent<AudioSource>().volume, 1, 0.02f);
            }
            
        }
        if (!tallguyControls.isdead && !transform.GetComponent<tallguyControls>().crash && tallguyControls.startGame && !tallguyControls.lapCompletebool)
        {
            Vector3 forward;
            // On the ground the probe points straight ahead; in the air it tilts down a quarter
            // unit for each unit forward, so it still reaches what lies ahead and below.
            if (groundHit == true)
            {
                forward = eventPoint.TransformDirection(Vector3.forward);
            }
            else
            {
                forward = eventPoint.TransformDirection(new Vector3(0, -0.25f, 1));

            }
            Debug.DrawRay(eventPoint.position, forward);
            RaycastHit hit;
            if (Physics.Raycast(eventPoint.position, forward, out hit, 0.5f))
            {
                // Only reacts at speed: magnitude × 1.5 ≥ 20 means a speed of about 13.33 or more.
                if (transform.GetComponent<Rigidbody>().velocity.magnitude*1.5f >= 20)
                {
                    if (hit.collider.tag != "Opponent" && hit.collider.name!="backPoint")
                    {
                        if (PlayerPrefs.GetInt("SoundOff") == 0)
                        {

                        }

                    }
                    
                    if (hit.collider.tag == "Opponent")
                    {
                        if (tallguyControls.lapCompletebool)
                        {
                            transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                            transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                        }
                        else
                        {
                            // The sidestep depends on the x range. From -2.681872 up to 2.019657
                            // the bike moves 2 units toward +x, and from 2.019657 up to 7.2 it
                            // moves 2 units toward -x. Outside both ranges it stays put.
                            if (transform.position.x >= -2.681872f && transform.position.x < 2.019657f)
                            {
                                transform.position += new Vector3(2, 0, 0);
                            }
                            else if (transform.position.x < 7.2f && transform.position.x >= 2.019657f)
                            {
                                
                                transform.position -= new Vector3(2, 0, 0);
                            }
                        }
                    }

                }
            } 
            // This 5-unit probe runs separately from the 0.5-unit one, so a close opponent can
            // cause both the sidestep and the slowdown in the same step.
            if (Physics.Raycast(eventPoint.position, forward, out hit, 5f))
            {
                if (hit.collider.tag == "Opponent")
                {
                    if(tallguyControls.lapCompletebool)
                    {
                        transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                        transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                    }
                    else
                    {
                        // The speed test reads this object's Rigidbody, but the 10 units come off
                        // the player transform's Rigidbody; for example, a z speed of 25 becomes
                        // 15.
                        if (transform.GetComponent<Rigidbody>().velocity.z >= 10)
                        {
                            player.GetComponent<Rigidbody>().velocity -= new Vector3(0, 0, 10);
                        }
                    }
                }
            }


            Debug.DrawRay(backHit.position, Vector3.back, Color.red);
            if (Physics.Raycast(backHit.position, Vector3.back, out hit, 1f))
            {
                if (hit.collider.tag.Contains("Opponent") == true)
                {
                    tallguyControls script = transform.GetComponent<tallguyControls>();
                }
            }
        }
        // Checked on every step, whatever the race flags above say.
        if (crashedBike)
        {
            PlayerControl.isdead = true;
            transform.GetComponent<PlayerControl>().shiftParticle.SetActive(false);
            transform.GetComponent<PlayerControl>().shiftParticle2.SetActive(false);
            if (playedOnce == true)
            {
                transform.GetComponent<Animation>().Play(death.name, PlayMode.StopAll);
                transform.GetComponent<PlayerControl>().raceSound.SetActive(false);
                GetComponent<AudioSource>().PlayOneShot(deathSound);
                // Delays by the death clip's length in seconds, so game over is set when the
                // animation finishes.
                Invoke("rigidbodyOff", death.length);
                playedOnce = false;
            }
        }
        
    }
    void rigidbodyOff()
    {
        graphicsStyle.gameMode = "GameOver";
    }
}
