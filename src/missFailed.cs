using UnityEngine;

/// <summary>
/// Raised when a mission fails.
/// </summary>
public class missFailed : MonoBehaviour
{
    public bool failed;
}
