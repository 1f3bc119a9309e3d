/*
 * Lists the drone models that a mission or free flight can use.
 */
using UnityEngine;

public enum DroneType
{
    Predator,
    GlobalHawk,
    Reaper,
    X47,
    AGM158
}
