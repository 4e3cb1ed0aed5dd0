/*
 * Holds a single public integer, Bonuzzz, and has no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class tgTG : MonoBehaviour
{
    public int Bonuzzz;
}
