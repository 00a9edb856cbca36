/*
 * Manages one boost pickup. It finds the object tagged "Player" in Start and destroys itself once
 * it is 5 or more units behind the player, or once the lap is complete. On contact with the player
 * it plays the collect sound, sets boostbool on the controller for the scene, and increments the
 * shared boostCount.
 */
using UnityEngine;

public class boostercollision : MonoBehaviour
{
    public Transform player;
    public AudioClip boostercollectsound;
    bool playonce;
    public static int boostCount;
    float[] xAxisLanes = new float[4];
    void Start()
    {
        xAxisLanes[0] = 6.174322f;
        xAxisLanes[1] = 2.718078f;
        xAxisLanes[2] = -0.38569f;
        xAxisLanes[3] = 4f;
        playonce = true;
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }


    void Update()
    {
        // For example, a pickup at z 100 with the player at z 105 gives -5, so the pickup is
        // removed.
        if (transform.position.z - player.position.z <= -5)
        {
                Destroy(transform.gameObject);
        }
        if (Application.loadedLevelName.Equals("heavybikeGameNew"))
        {
            if (player.GetComponent<endlessTallguyControl>().lapcompleted)
            {
                Destroy(transform.gameObject);
            }
        }
        if (Application.loadedLevelName.Equals("knockout"))
        {
            if (player.GetComponent<endlessmodeControl>().lapcompleted)
            {
                Destroy(transform.gameObject);
            }
        }
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag.Equals("Player"))
        {
            // The pickup is not destroyed on collection; Update removes it once the player has
            // passed it.
            AudioSource.PlayClipAtPoint(boostercollectsound, player.position);
            if (Application.loadedLevelName.Equals("knockout") || Application.loadedLevelName.Equals("endlessMode"))
            {
                player.GetComponent<endlessmodeControl>().boostbool = true;
                // boostCount is static, so it counts pickups from every instance and keeps its
                // value across scene loads.
                boostCount++;
            }
            if (Application.loadedLevelName.Equals("heavybikeGame") || Application.loadedLevelName.Equals("heavybikeGameNew"))
            {
                player.GetComponent<endlessTallguyControl>().boostbool = true;
                boostCount++;
            }
        }
    }
}
