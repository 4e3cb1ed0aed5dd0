using UnityEngine;

/// <summary>
/// Marks a trailer's cargo. TruckManager keeps the one of the mission given.
/// </summary>
public class CargoManager : MonoBehaviour
{
}
