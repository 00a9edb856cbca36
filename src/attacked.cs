/*
 * Handles one opponent being hit by the player: each new player attack adds a hit, and after
 * enough hits the opponent crashes, plays its crash clip and sound, then recovers and blinks.
 * OnCollisionEnter counts hits and starts the crash, a delayed Invoke of attackedOn restores the
 * opponent after the clip, and attackedOn starts the flash coroutine. The hit counter is static,
 * so every instance of this component shares it and every Start resets it. playOnce blocks a
 * second crash until recovery.
 */
using System.Collections;
using UnityEngine;
public class attacked : MonoBehaviour
{
    public AnimationClip survive;
    /// <summary>
    /// Static, so hits on any opponent that uses this script add to the same total.
    /// </summary>
    public static int count;
    public AnimationClip race;
    private bool playOnce;
    public AudioClip crashSound;
    public Transform itself;
    public Transform Player;
    private void Start()
    {
        count = 0;
        playOnce = true;
    }
    private void Update()
    {
    }
    /// <summary>
    /// A hit counts only if the opponent is not already crashed and tallguyControls.hitOnce is set;
    /// clearing hitOnce means one attack adds at most one hit.
    /// </summary>
    private void OnCollisionEnter(Collision col)
    {
        opponentControl rival = transform.GetComponent<opponentControl>();
        if (col.gameObject.tag.Equals("PlayerAttack") && !col.contacts[0].otherCollider.name.Equals("backPoint") && Player.GetComponent<tallguyControls>().isAttacking)
        {
            if (!rival.crashed && tallguyControls.hitOnce)
            {
                count++;
                tallguyControls.hitOnce = false;
            }
            // With the count starting at 0, the third counted hit starts the crash.
            if (count >= 3 && playOnce)
            {
                if (PlayerPrefs.GetInt("SoundOff") == 0)
                {
                    GetComponent<AudioSource>().PlayOneShot(crashSound);
                }
                rival.crashed = true;
                print("crashed: " + rival.crashed);
                itself.GetComponent<Animation>().Play(survive.name, PlayMode.StopAll);
                // Recovery waits for the crash clip plus 2 seconds; with a 1.5 s clip that is 3.5
                // s.
                Invoke("attackedOn", survive.length + 2f);
                playOnce = false;
                count = 0;
            }
        }
    }
    private void attackedOn()
    {
        count = 0;
        transform.GetComponent<Rigidbody>().isKinematic = false;
        transform.GetComponent<opponentControl>().crashed = false;
        playOnce = true;
        itself.GetComponent<Animation>().Play(race.name, PlayMode.StopAll);
        StartCoroutine("flash");
    }
    /// <summary>
    /// Hides and shows the rider and bike meshes three times at 0.05 s steps, about 0.25 s in all,
    /// and always ends with both visible.
    /// </summary>
    private IEnumerator flash()
    {
        transform.Find("biker_fat-01").GetComponent<Renderer>().enabled = false;
        transform.Find("bike_body").GetComponent<Renderer>().enabled = false;
        yield return new WaitForSeconds(0.05f);
        transform.Find("biker_fat-01").GetComponent<Renderer>().enabled = true;
        transform.Find("bike_body").GetComponent<Renderer>().enabled = true;
        yield return new WaitForSeconds(0.05f);
        transform.Find("biker_fat-01").GetComponent<Renderer>().enabled = false;
        transform.Find("bike_body").GetComponent<Renderer>().enabled = false;
        yield return new WaitForSeconds(0.05f);
        transform.Find("biker_fat-01").GetComponent<Renderer>().enabled = true;
        transform.Find("bike_body").GetComponent<Renderer>().enabled = true;
        yield return new WaitForSeconds(0.05f);
        transform.Find("biker_fat-01").GetComponent<Renderer>().enabled = false;
        transform.Find("bike_body").GetComponent<Renderer>().enabled = false;
        yield return new WaitForSeconds(0.05f);
        transform.Find("biker_fat-01").GetComponent<Renderer>().enabled = true;
        transform.Find("bike_body").GetComponent<Renderer>().enabled = true;
    }
}
