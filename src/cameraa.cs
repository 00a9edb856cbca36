/*
 * Moves its object forward along its own local z axis at one unit per second, independent of frame
 * rate.
 */
using UnityEngine;

public class cameraa : MonoBehaviour
{
    public Transform child;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.forward * 1.0f * Time.deltaTime);
    }
}
