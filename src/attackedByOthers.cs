/*
 * Handles hits on an opponent biker and its health display, and reports hits and crashes to the
 * player's control script. OnCollisionEnter reads whether the player is attacking from the control
 * script used in the current scene. It makes the bike wobble and adds a hit, and swaps the health
 * texture. On the third hit it crashes the bike. Invoke calls then set isCrashed halfway through
 * the crash clip and reset health and state at its end, followed by a blink. The wobble flag on
 * controls works as a cooldown, so hits during a wobble add nothing.
 */
using System.Collections;
using UnityEngine;
public class attackedByOthers : MonoBehaviour
{
    public AnimationClip survive;
    public AnimationClip race;
    public AnimationClip unstable;
    private bool playOnce;
    public Transform leftTarget;
    public Transform rightTarget;
    public Transform itself;
    public int count;
    public Transform Player;
    public AudioClip crashSound;
    public bool isCrashed;
    public GameObject oppHealth;
    public Texture2D healthFull;
    public Texture2D health1;
    public Texture2D health2;
    public Texture2D health3;
    private bool attacking;
    private void Start()
    {
        count = 0;
        playOnce = true;
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        isCrashed = false;
    }
    private void Update()
    {
    }
    /// <summary>
    /// The attacking flag comes from endlessmodeControl in endlessMode and knockout, and from
    /// endlessTallguyControl in heavybikeGame and heavybikeGameNew. In any other scene it keeps its
    /// last value, which starts as false.
    /// </summary>
    private void OnCollisionEnter(Collision col)
    {
        controls rival = transform.GetComponent<controls>();
        if (Application.loadedLevelName.Equals("endlessMode"))
        {
            attacking = Player.GetComponent<endlessmodeControl>().isAttacking;
        }
        if (Application.loadedLevelName.Equals("knockout"))
        {
            attacking = Player.GetComponent<endlessmodeControl>().isAttacking;
        }
        if (Application.loadedLevelName.Equals("heavybikeGame") || Application.loadedLevelName.Equals("heavybikeGameNew"))
        {
            attacking = Player.GetComponent<endlessTallguyControl>().isAttacking;
        }
        if (col.gameObject.tag.Equals("PlayerAttack") && attacking)
        {
            if (Application.loadedLevelName.Equals("knockout"))
            {
                endlessmodeControl.Playerattackcount++;
            }
            else if (Application.loadedLevelName.Equals("heavybikeGameNew"))
            {
                endlessTallguyControl.Playerattackcount++;
            }
            // A hit counts only when the bike is neither crashed nor already wobbling and the
            // collider is not named "opponent". unstableBike clears the wobble after the unstable
            // clip's length, so hits inside that window are ignored.
            if (!rival.crashed && !rival.unstability && !col.gameObject.name.Equals("opponent"))
            {
                rival.unstability = true;
                itself.GetComponent<Animation>().Play(unstable.name, PlayMode.StopAll);
                Invoke("unstableBike", unstable.length);
                count++;
            }
            // Health texture follows the count: one hit shows health1, two show health2, three
            // show health3.
            if (count == 1)
            {
                oppHealth.GetComponent<Renderer>().material.mainTexture = health1;
            }
            else if (count == 2)
            {
                oppHealth.GetComponent<Renderer>().material.mainTexture = health2;
            }
            else if (count == 3)
            {
                oppHealth.GetComponent<Renderer>().material.mainTexture = health3;
            }
            // The third hit crashes the bike. The count is zeroed right away, but health3 stays
            // shown because only attacked puts back healthFull.
            if (count >= 3 && playOnce)
            {
                // Moves both targets to the player's current z while keeping their x and y.
                leftTarget.position = new Vector3(leftTarget.position.x, leftTarget.position.y, Player.position.z);
                rightTarget.position = new Vector3(rightTarget.position.x, rightTarget.position.y, Player.position.z);
                itself.GetComponent<Animation>().Play(survive.name, PlayMode.StopAll);
                rival.crashed = true;
                if (PlayerPrefs.GetInt("SoundOff") == 0)
                {
                    GetComponent<AudioSource>().PlayOneShot(crashSound);
                }
                // isCrashed turns true at half the crash clip and is cleared at its end. With a 2
                // s clip, that is true at 1 s and cleared at 2 s.
                Invoke("boolTrue", survive.length / 2f);
                Invoke("attacked", survive.length);
                playOnce = false;
                count = 0;
                // Crashes are added to endlessmodeControl in knockout and endlessMode, and to
                // endlessTallguyControl in heavybikeGameNew and heavybikeGame.
                if (Application.loadedLevelName.Equals("knockout") || Application.loadedLevelName.Equals("endlessMode"))
                {
                    endlessmodeControl.crashCount++;
                }
                else if (Application.loadedLevelName.Equals("heavybikeGameNew") || Application.loadedLevelName.Equals("heavybikeGame"))
                {
                    endlessTallguyControl.crashCount++;
                }
            }
        }
    }
    private void unstableBike()
    {
        transform.GetComponent<controls>().unstability = false;
    }
    /// <summary>
    /// Runs at the end of the crash clip. It restores full health, clears both crash flags and
    /// allows the next crash. It does not start another animation clip.
    /// </summary>
    private void attacked()
    {
        count = 0;
        oppHealth.GetComponent<Renderer>().material.mainTexture = healthFull;
        isCrashed = false;
        transform.GetComponent<controls>().crashed = false;
        playOnce = true;
        StartCoroutine("flash");
    }
    private void boolTrue()
    {
        isCrashed = true;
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
