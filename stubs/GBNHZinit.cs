// Stand-in for the ad SDK's start-up: there is no ad network, so each listener hears on the next frame
// that the ads did not load (false).
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GBNHZinit
{
    static readonly List<Action<bool>> listeners = new List<Action<bool>>();

    public static void AddOnLoadListener(Action<bool> listener)
    {
        listeners.Add(listener);
        UnityHost.NextFrame(() =>
        {
            if (listeners.Contains(listener)) listener(false);
        });
    }

    public static void RemoveOnLoadListener(Action<bool> listener)
    {
        listeners.Remove(listener);
    }
}
