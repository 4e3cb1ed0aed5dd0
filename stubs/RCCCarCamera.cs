// Stand-in for the car-physics asset's chase camera: the car it follows and where it sits.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
    public Transform playerCar;
    public float height;
    public float heightOffset;
    public float distance;
}
