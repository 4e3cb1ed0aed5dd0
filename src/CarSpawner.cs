using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// Keeps maxCountBot traffic cars alive, made from carPrefab at this spawner's place. Whoever removes
/// a car lowers currentCountBot, and the next Update replaces it.
/// </summary>
public class CarSpawner : MonoBehaviour
{
    public GameObject carPrefab;
    public int maxCountBot;
    public int currentCountBot;

    void Update()
    {
        while (currentCountBot < maxCountBot)
        {
            GameObject car = Instantiate(carPrefab);
            car.transform.position = transform.position;
            car.GetComponent<Car>().spawner = this;
            currentCountBot++;
        }
    }
}
