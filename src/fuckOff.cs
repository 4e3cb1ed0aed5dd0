using UnityEngine;

/// <summary>
/// A level bar: shows the first lvlSusla of its bar objects.
/// </summary>
public class fuckOff : MonoBehaviour
{
    public int lvlSusla;
    public GameObject[] bars;

    void Update()
    {
        for (int i = 0; i < bars.Length && i < lvlSusla; i++)
        {
            bars[i].SetActive(true);
        }
    }

    public void Clear()
    {
        foreach (GameObject bar in bars)
        {
            bar.SetActive(false);
        }
    }
}
