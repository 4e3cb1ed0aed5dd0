/*
 * Has no members of its own; TruckManager keeps one as mySpawnPoint.
 */
using UnityEngine;

public class Res_Car : MonoBehaviour
{
}
