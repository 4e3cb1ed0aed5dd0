using UnityEngine;

/// <summary>
/// The id of the city whose trigger this is; a mission is delivered where it equals finishCity.
/// </summary>
public class CityInfo : MonoBehaviour
{
    public int cityId;
}
