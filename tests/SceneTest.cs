using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with no saves and the example's scenes; the engine stand-in is shared static state.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Scenes.Register();
    }

    protected static GControler Game
    {
        get { return GControler.Instance; }
    }

    protected static TruckManager Truck
    {
        get { return Game.truckChanger[Game.idTruck].GetComponent<TruckManager>(); }
    }

    protected static void Wait(float seconds)
    {
        for (int i = (int)System.Math.Round(seconds * 10); i > 0; i--) UnityHost.Frame(0.1f);
    }

    /// <summary>
    /// Loads the game scene, runs its first frame and closes the shop, as a player starting to drive.
    /// </summary>
    protected static void Drive()
    {
        SceneManager.LoadScene(1);
        Wait(0.1f);
        Game.PauseUnpause(1);
    }

    protected static GameObject Named(string name)
    {
        return Program.Named(name);
    }

    protected static void Enter(string trigger)
    {
        Truck.gameObject.SendMessage("OnTriggerEnter", Named(trigger).GetComponent<Collider>());
    }

    protected static void Exit(string trigger)
    {
        Truck.gameObject.SendMessage("OnTriggerExit", Named(trigger).GetComponent<Collider>());
    }

    protected static void GiveMission(int slot, int city)
    {
        Truck.finishCity = city;
        Truck.truckContainer.misId = slot;
        Truck.missionGiver(slot, city);
    }
}
