// Stand-in for the analytics SDK: an event is logged.
using UnityEngine;

public class LANRIDORFlurry
{
    public static LANRIDORFlurry Instance { get; } = new LANRIDORFlurry();

    public void pSetEventStr(string eventName)
    {
        Debug.Log("event: " + eventName);
    }
}
