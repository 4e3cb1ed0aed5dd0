// Stand-in for the car-physics asset's car controller: the settings the game writes, and the speed the
// physics would report (the host sets it).
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public Texture2D steeringWheelTexture;
    public bool useAccelerometerForSteer;
    public bool steeringWheelControl;
    public bool useDifferential;
    public float engineTorque;
    public float maxspeed;
    public float speed;
}
