/*
 * Places the camera 3 units above the target and backs it off along its own view direction,
 * pulling in when a raycast against lineOfSightMask hits something. Yaw is fixed mid-race; once
 * the lap is complete it is smoothed toward the target's local z rotation plus 90 or 270 degrees,
 * depending on reverse. The static follow, camOn and moveBackwords flags and
 * endlessmodeGraphics.isClear can suspend the follow.
 */
using UnityEngine;

public class camFollow : MonoBehaviour
{
    public static bool follow;
    public Transform target;
  
    public Transform player;
    public static bool reverse;
    private float yVelocity = 0.0F;

    public float smooth = 0.3f;
    public float distance = 5f;
    public float haight = 5f;
    public float Angle = 20f;

    private float backAngle;
    public LayerMask lineOfSightMask = 0;
    public static int Switch;
    public static bool afterboost;
    bool lapclear;
    // Use this for initialization
    void Start()
    {
        reverse = false;
        follow = true;
    }

    // Update is called once per frame

    void Update()
    {
        lapclear = player.GetComponent<endlessTallguyControl>().lapcompleted;
        if (follow)
        {
            if (!endlessmodeGraphics.isClear)
            {
                if (reverse)
                {
                    backAngle = 90;
                }
                else
                {
                    backAngle = 270;
                }
                // SmoothDampAngle keeps its state in yVelocity between frames, so that field must
                // persist; smooth is the approximate time in seconds needed to close the gap.
                float yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.localEulerAngles.z + backAngle, ref yVelocity, smooth);
                Vector3 position = target.position;
                
                position += Quaternion.Euler(0, 50, yAngle) * new Vector3(0, 0, 5f);

                
                if (!endlessTallguyControl.camOn && !endlessTallguyControl.moveBackwords)
                {
                    // Mid-race the rotation is fixed at a pitch of 28.955 and a yaw of 359.455, so
                    // only the position tracks the bike.
                    if (lapclear == true)
                    {
                        transform.eulerAngles = new Vector3(28.955f, yAngle, 0);
                    }
                    else
                    {
                        transform.eulerAngles = new Vector3(28.955f, 359.455f, 0);
                    }
                    // dir points from the target back toward the camera; with nothing in the way
                    // the camera sits distance units (5 by default) along it.
                    Vector3 dir = transform.rotation * -Vector3.forward;
                    float distance = AdjustLineOfSight(target.position + new Vector3(0, 3, 0), dir);
                    transform.position = target.position + new Vector3(0, 3, 0) + dir * distance;
                }
                else if (endlessTallguyControl.camOn)
                {
                    transform.eulerAngles = new Vector3(24.62296f, 355.7599f, 0);
                }
            }
        }
    }
    void FixedUpdate()
    {
    }
    void OnGUI()
    {

    }

    /// <summary>
    /// Returns the distance to the first hit within distance units, or the full distance when
    /// nothing blocks; the target parameter here hides the field of the same name.
    /// </summary>
    float AdjustLineOfSight(Vector3 target, Vector3 direction)
    {
        RaycastHit hit;
        if (Physics.Raycast(target, direction, out hit, distance, lineOfSightMask.value))
        {
            return hit.distance;
        }
        return distance;
    }

}
