using UnityEngine;

/// <summary>
/// A wheel's skid marks, switched on when the race starts.
/// </summary>
public class WheelSkidmarks : MonoBehaviour {
}
