/*
 * Runs a ten-step boost meter drawn as a GUI button whose background texture shows the current
 * level. The meter fills one step each time the bike reaches a distance checkpoint, and two steps
 * when the static booster flag is raised. Holding a touch on the button sets startboost, and
 * Update then spends one step per second while telling PlayerControl to boost. Releasing, or
 * touching elsewhere, stops boosting and moves the next checkpoint 150 units ahead. Everything
 * works only in "sceneNewEnv", where Start caches the PlayerControl.
 */
using UnityEngine;

public class boostControl : MonoBehaviour
{

    /// <summary>
    /// The meter level exists only as which of these textures booststyle.normal.background
    /// currently holds, and the chains below compare by object identity, so each field must be a
    /// different texture.
    /// </summary>
    public Texture2D boost10;
    public Texture2D boost9;
    public Texture2D boost8;
    public Texture2D boost7;
    public Texture2D boost6;
    public Texture2D boost5;
    public Texture2D boost4;
    public Texture2D boost3;
    public Texture2D boost2;
    public Texture2D boost1;
    public Texture2D boostempty;

    float totalDistance;
    float boostDistance;
    /// <summary>
    /// Both are world z values; when the rider's z lands between boostDistance and boostDistance +
    /// 10, the meter gains a step.
    /// </summary>
    float currentDistance;
    Rect boostRect;
    bool startboost;
    public GUIStyle booststyle;
    public static bool runBoost;
    /// <summary>
    /// Read and then cleared by Update, which adds two steps each time it is set.
    /// </summary>
    public static bool booster;
    bool boosterOnce;
    /// <summary>
    /// Assigned only in "sceneNewEnv"; every use in Update, FixedUpdate and empty sits behind the
    /// same scene check.
    /// </summary>
    PlayerControl script;
    float timer;
    void Start()
    {
        // A square button 12% of the screen width on each side, in GUI coordinates with the origin
        // at top-left; on 1920x1080 it sits at (42.24, 604.8) with a side of 230.4.
        boostRect = new Rect(Screen.width * 0.022f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);
        if (Application.loadedLevelName.Equals("sceneNewEnv"))
        {
            script = transform.GetComponent<PlayerControl>();
        }
        currentDistance = transform.position.z;
        // The first checkpoint is 100 units past the start; every later one is set 150 units
        // ahead.
        boostDistance = currentDistance + 100;
        startboost = false;
        boosterOnce = true;
        booster = false;

    }
    void Update()
    {
        if (Application.loadedLevelName.Equals("sceneNewEnv") && PlayerControl.startGame && !PlayerControl.isdead && !transform.GetComponent<PlayerControl>().lapCompletebool)
        {


            // A pickup moves the meter up two steps, so empty becomes boost2 and boost5 becomes
            // boost7; boost8 and boost9 both stop at boost10, and at boost10 no branch matches, so
            // the meter stays full.
            if (booster == true)
            {
                if (booststyle.normal.background == boostempty)
                {
                    booststyle.normal.background = boost2;
                }
                else if (booststyle.normal.background == boost1)
                {
                    booststyle.normal.background = boost3;
                }
                else if (booststyle.normal.background == boost2)
                {
                    booststyle.normal.background = boost4;
                }
                else if (booststyle.normal.background == boost3)
                {
                    booststyle.normal.background = boost5;
                }
                else if (booststyle.normal.background == boost4)
                {
                    booststyle.normal.background = boost6;
                }
                else if (booststyle.normal.background == boost5)
                {
                    booststyle.normal.background = boost7;
                }
                else if (booststyle.normal.background == boost6)
                {
                    booststyle.normal.background = boost8;
                }
                else if (booststyle.normal.background == boost7)
                {
                    booststyle.normal.background = boost9;
                }
                else if (booststyle.normal.background == boost8)
                {
                    booststyle.normal.background = boost10;
                }
                else if (booststyle.normal.background == boost9)
                {
                    booststyle.normal.background = boost10;
                }
                booster = false;
            }
            currentDistance = transform.position.z;

            // While not boosting, the PlayerControl boost state and both particle objects are
            // forced off on every frame.
            if (startboost == false)
            {
                script.boostbool = false;
                script.oneWheel = false;
                script.shiftParticle.SetActive(false);
                script.shiftParticle2.SetActive(false);
                // On reaching a checkpoint the next one is placed 150 units past the current z;
                // for example, reaching z 412 sets the next checkpoint to 562.
                if (currentDistance >= boostDistance && currentDistance <= boostDistance + 10)
                {
                    currentDistance = transform.position.z;
                    boostDistance = currentDistance + 150;
                    // Adds one step per checkpoint; boost10 has no branch, so a full meter stays
                    // full.
                    if (booststyle.normal.background == boostempty)
                    {
                        booststyle.normal.background = boost1;
                    }
                    else if (booststyle.normal.background == boost1)
                    {
                        booststyle.normal.background = boost2;
                    }
                    else if (booststyle.normal.background == boost2)
                    {
                        booststyle.normal.background = boost3;
                    }
                    else if (booststyle.normal.background == boost3)
                    {
                        booststyle.normal.background = boost4;
                    }
                    else if (booststyle.normal.background == boost4)
                    {
                        booststyle.normal.background = boost5;
                    }
                    else if (booststyle.normal.background == boost5)
                    {
                        booststyle.normal.background = boost6;
                    }
                    else if (booststyle.normal.background == boost6)
                    {
                        booststyle.normal.background = boost7;
                    }
                    else if (booststyle.normal.background == boost7)
                    {
                        booststyle.normal.background = boost8;
                    }
                    else if (booststyle.normal.background == boost8)
                    {
                        booststyle.normal.background = boost9;
                    }
                    else if (booststyle.normal.background == boost9)
                    {
                        booststyle.normal.background = boost10;
                    }

                }
            }


            if (startboost == true)
            {
                // Frame times accumulate until a full second has passed, then one step is spent
                // and the timer restarts at zero.
                timer += Time.deltaTime;
                if (timer >= 1.0f)
                {
                    timer = 0.0f;
                    // An empty meter keeps boosting off. Spending the last step (boost1) schedules
                    // empty 0.25 s later to end the boost. Every other level drops one texture and
                    // keeps boostbool true, so each step gives about one second of boost.
                    if (booststyle.normal.background == boostempty)
                    {
                        script.boostbool = false;
                        script.oneWheel = false;
                        script.shiftParticle.SetActive(false);
                        script.shiftParticle2.SetActive(false);
                    }
                    else if (booststyle.normal.background == boost1)
                    {
                        booststyle.normal.background = boostempty;
                        script.boostbool = true;
                        Invoke("empty", 0.25f);
                    }
                    else if (booststyle.normal.background == boost2)
                    {
                        booststyle.normal.background = boost1;
                        script.boostbool = true;
                    }
                    else if (booststyle.normal.background == boost3)
                    {
                        booststyle.normal.background = boost2;
                        script.boostbool = true;
                    }
                    else if (booststyle.normal.background == boost4)
                    {
                        booststyle.normal.background = boost3;
                        script.boostbool = true;
                    }
                    else if (booststyle.normal.background == boost5)
                    {
                        booststyle.normal.background = boost4;
                        script.boostbool = true;
                    }
                    else if (booststyle.normal.background == boost6)
                    {
                        booststyle.normal.background = boost5;
                        script.boostbool = true;
                    }
                    else if (booststyle.normal.background == boost7)
                    {
                        booststyle.normal.background = boost6;
                        script.boostbool = true;
                    }
                    else if (booststyle.normal.background == boost8)
                    {
                        booststyle.normal.background = boost7;
                        script.boostbool = true;
                    }
                    else if (booststyle.normal.background == boost9)
                    {
                        booststyle.normal.background = boost8;
                        script.boostbool = true;
                    }
                    else if (booststyle.normal.background == boost10)
                    {
                        booststyle.normal.background = boost9;
                        script.boostbool = true;
                    }
                }
            }
        }
    }



    /// <summary>
    /// Checks every touch on each physics step; each iteration overwrites startboost, so the last
    /// touch processed decides whether boosting goes on.
    /// </summary>
    void FixedUpdate()
    {
        if (Application.loadedLevelName.Equals("sceneNewEnv") && !transform.GetComponent<PlayerControl>().crash && PlayerControl.startGame && !PlayerControl.isdead && !transform.GetComponent<PlayerControl>().lapCompletebool)
        {
            for (var i = 0; i < Input.touchCount; ++i)
            {
                Touch touch = Input.GetTouch(i);
                if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                {

                    // Touch positions have their origin at bottom-left, so y is flipped to match
                    // the top-left GUI coordinates of boostRect.
                    Vector2 touchPos = new Vector2(touch.position.x, Screen.height - touch.position.y);
                    if (boostRect.Contains(touchPos))
                    {

                        // Compares texture names here, not object identity as in Update.
                        if (!booststyle.normal.background.name.Equals(boostempty.name))
                        {
                            // While the meter has charge, the hit area grows to 14% of the screen
                            // width and shifts slightly. An empty meter restores the normal rect
                            // and stops boosting.
                            boostRect = new Rect(Screen.width * 0.012f, Screen.height * 0.55f, Screen.width * 0.14f, Screen.width * 0.14f);
                            startboost = true;
                        }
                        else
                        {
                            script.boostbool = false;
                            script.oneWheel = false;
                            script.shiftParticle.SetActive(false);
                            script.shiftParticle2.SetActive(false);
                            boostRect = new Rect(Screen.width * 0.022f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);
                            startboost = false;
                        }
                    }
                    else
                    {
                        // A touch outside the button cancels boosting and moves the next fill
                        // checkpoint 150 units past the current z.
                        script.boostbool = false;
                        script.oneWheel = false;
                        script.shiftParticle.SetActive(false);
                        script.shiftParticle2.SetActive(false);
                        startboost = false;
                        currentDistance = transform.position.z;
                        boostDistance = currentDistance + 150;
                    }
                }
                else
                {
                    // An ended or cancelled touch does the same and also shrinks the button back
                    // to its normal rect.
                    script.boostbool = false;
                    script.oneWheel = false;
                    script.shiftParticle.SetActive(false);
                    script.shiftParticle2.SetActive(false);
                    startboost = false;
                    currentDistance = transform.position.z;
                    boostDistance = currentDistance + 150;
                    boostRect = new Rect(Screen.width * 0.022f, Screen.height * 0.56f, Screen.width * 0.12f, Screen.width * 0.12f);
                }

                if (boostRect.Contains(touch.position))
                {
                    if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                    {
                        currentDistance = transform.position.z;
                        boostDistance = currentDistance + 150;
                        script.boostbool = false;
                        script.oneWheel = false;
                        script.shiftParticle.SetActive(false);
                        script.shiftParticle2.SetActive(false);
                        startboost = false;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Called 0.25 s after the last step is spent. It switches the boost off and, like a release,
    /// sets the next fill checkpoint 150 units ahead.
    /// </summary>
    void empty()
    {
        if (Application.loadedLevelName.Equals("sceneNewEnv"))
        {
            script.boostbool = false;
            script.oneWheel = false;
            script.shiftParticle.SetActive(false);
            script.shiftParticle2.SetActive(false);
        }
        startboost = false;
        currentDistance = transform.position.z;
        boostDistance = currentDistance + 150;
    }
    /// <summary>
    /// The meter is drawn only while racing with styleGui.gameMode set to "Idle". The button's
    /// click result is not acted on, because pressing is read from touches in FixedUpdate.
    /// </summary>
    void OnGUI()
    {
        if (Application.loadedLevelName.Equals("sceneNewEnv"))
        {
            if (!transform.GetComponent<PlayerControl>().crash && PlayerControl.startGame && !PlayerControl.isdead && !transform.GetComponent<PlayerControl>().lapCompletebool && styleGui.gameMode == "Idle")
            {
                if (GUI.Button(boostRect, string.Empty, booststyle))
                {

                }

            }
        }
    }
}
