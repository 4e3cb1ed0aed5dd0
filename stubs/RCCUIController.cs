// Stand-in for the car-physics asset's pedal button: how far it is pressed (0 to 1).
using UnityEngine;

public class RCCUIController : MonoBehaviour
{
    public float input;
}
