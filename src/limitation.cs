using UnityEngine;

/// <summary>
/// A switch on the tall-guy rider that the run turns on and off.
/// </summary>
public class limitation : MonoBehaviour {
}
