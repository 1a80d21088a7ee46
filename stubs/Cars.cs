// Stand-ins for the two car packages (vehicle physics, not rebuilt): the members the game's
// scripts call. The real player controller drives the car from the "up" and "set" prefs.
using UnityEngine;

public class CarControllerV2 : MonoBehaviour
{
	public static bool andHandBrake;
}

public class SmartAICar2_3 : MonoBehaviour
{
	public float maxSpeed;
}
