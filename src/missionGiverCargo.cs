using UnityEngine;

/// <summary>
/// A city's mission marker, hidden once a mission is delivered there.
/// </summary>
public class missionGiverCargo : MonoBehaviour
{
    public GameObject marker;

    public void Invis()
    {
        marker.SetActive(false);
    }
}
