/*
 * Counts player hits on an opponent biker driven by opponentControls and crashes it on the third
 * hit. When the crash clip ends, a delayed call puts the bike back to racing and makes it blink.
 * The count belongs to each instance, unlike the shared counter in attacked.
 */
using System.Collections;
using UnityEngine;
public class attackedScript : MonoBehaviour
{
    public AnimationClip survive;
    public AnimationClip race;
    private bool playOnce;
    public Transform itself;
    public int count;
    public Transform Player;
    public AudioClip crashSound;
    private void Start()
    {
        count = 0;
        playOnce = true;
    }
    private void Update()
    {
    }
    private void OnCollisionEnter(Collision col)
    {
        opponentControls rival = transform.GetComponent<opponentControls>();
        // A hit counts only when several things hold: the other object is tagged as the player or
        // its attack, the contact is not "backPoint", this opponent is not attacking itself,
        // PlayerControl says the player is attacking, and the object is not named "opponent".
        if ((col.gameObject.tag.Contains("Player") || col.gameObject.tag.Equals("PlayerAttack")) && !col.contacts[0].otherCollider.name.Equals("backPoint") && !rival.isAttacking && Player.GetComponent<PlayerControl>().isAttacking && !col.gameObject.name.Equals("opponent"))
        {
            if (!rival.crashed)
            {
                count++;
            }
            // The count is zeroed at three hits even when playOnce is false, so hits during a
            // crash do not build up.
            if (count >= 3)
            {
                count = 0;
                if (playOnce)
                {
                    rival.crashed = true;
                    itself.GetComponent<Animation>().Play(survive.name, PlayMode.StopAll);
                    if (PlayerPrefs.GetInt("SoundOff") == 0)
                    {
                        GetComponent<AudioSource>().PlayOneShot(crashSound);
                    }
                    Invoke("attacked", survive.length);
                    playOnce = false;
                }
            }
        }
    }
    /// <summary>
    /// Runs once the crash clip ends: it clears the crash flag, allows the next crash, resumes the
    /// race clip and blinks the meshes.
    /// </summary>
    private void attacked()
    {
        count = 0;
        transform.GetComponent<opponentControls>().crashed = false;
        playOnce = true;
        itself.GetComponent<Animation>().Play(race.name, PlayMode.StopAll);
        StartCoroutine("flash");
    }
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
