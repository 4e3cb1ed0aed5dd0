using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The truck shop: i is the truck on show, truckShop holds each truck's price.
/// </summary>
public class truckShopManager : MonoBehaviour
{
    [System.Serializable]
    public class TruckShop
    {
        public int Price;
    }

    public int i;
    public Text Price;
    public Text btnBuyText;
    public TruckShop[] truckShop;
}
