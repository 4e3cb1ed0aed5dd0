// Stand-in for the ad SDK's placements: there is no ad network here, so a shown placement is logged.
using UnityEngine;

public class GBNHZshow
{
    public static GBNHZshow Instance { get; } = new GBNHZshow();

    public void Show(string placement)
    {
        Debug.Log("ad: " + placement);
    }
}
