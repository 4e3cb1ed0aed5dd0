using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    /// <summary>
    /// A traffic car, and the spawner that keeps it.
    /// </summary>
    public class Car : MonoBehaviour
    {
        public CarSpawner spawner;
    }
}
