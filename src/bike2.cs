/*
 * Drives the menu bike. It picks a rider skin from menuBike2.count, mirrors the bike, plays a
 * stunt and then loops the racing clip. The static start flag lets each skin choice schedule the
 * stunt only once; within this class only Start sets it true.
 */
using UnityEngine;
public class bike2 : MonoBehaviour
{
    public AnimationClip race;
    public AnimationClip stunt;
    public AnimationClip racing;
    private Vector3 dir;
    public static bool start;
    public Transform bike2Appear;
    public AnimationClip stunt2;
    public AnimationClip stunt3;
    private void Start()
    {
        // After the race clip plus 0.8 s, translate runs for the first time.
        start = true;
        transform.GetComponent<Animation>().Play(race.name, PlayMode.StopAll);
        Invoke("translate", race.length + 0.8f);
    }
    private void Update()
    {
        // The skin texture is loaded again every frame while the count matches. The stunt branch
        // runs only while start is true.
        if (menuBike2.count == 1)
        {
            transform.Find("biker-v3").GetComponent<Renderer>().material.mainTexture = Resources.Load("biker_t01") as Texture;
            if (start)
            {
                Vector3 localScale = transform.localScale;
                localScale.x *= -1f;
                transform.localScale = localScale;
                Invoke("translate", 2f);
                start = false;
            }
        }
        if (menuBike2.count == 2)
        {
            transform.Find("biker-v3").GetComponent<Renderer>().material.mainTexture = Resources.Load("biker_t06") as Texture;
            if (start)
            {
                Vector3 localScale = transform.localScale;
                localScale.x *= -1f;
                transform.localScale = localScale;
                // Replaces the stunt clip, so later calls to translate keep playing stunt3.
                stunt = stunt3;
                Invoke("translate", 2f);
                start = false;
            }
        }
        if (menuBike2.count == 3)
        {
            transform.Find("biker-v3").GetComponent<Renderer>().material.mainTexture = Resources.Load("biker_t04") as Texture;
            if (start)
            {
                Vector3 localScale = transform.localScale;
                localScale.x *= -1f;
                transform.localScale = localScale;
                Invoke("translate", 2f);
                start = false;
            }
        }
        if (menuBike2.count == 4)
        {
            transform.Find("biker-v3").GetComponent<Renderer>().material.mainTexture = Resources.Load("biker_t09") as Texture;
            // Resets the count in the same frame, so the biker_t09 skin is set once and stays
            // until the count changes again.
            menuBike2.count = 0;
            if (start)
            {
                Vector3 localScale = transform.localScale;
                localScale.x *= -1f;
                transform.localScale = localScale;
                stunt = stunt2;
                Invoke("translate", 2f);
                start = false;
            }
        }
    }
    /// <summary>
    /// Each call negates the x scale again, so the mirror state toggles every time. Update's flip
    /// followed by this one brings the bike back to its earlier facing.
    /// </summary>
    private void translate()
    {
        Vector3 localScale = transform.localScale;
        localScale.x *= -1f;
        transform.localScale = localScale;
        transform.GetComponent<Animation>().Play(stunt.name, PlayMode.StopAll);
        // Once the stunt clip ends, the bike goes back to its racing loop.
        Invoke("raceOn", stunt.length);
    }
    private void raceOn()
    {
        transform.GetComponent<Animation>().Play(racing.name, PlayMode.StopAll);
        transform.GetComponent<Animation>().wrapMode = WrapMode.Loop;
    }
}
