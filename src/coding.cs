using UnityEngine;

/// <summary>
/// The level being raced; the race sets it at its start and the next-level button moves it on.
/// </summary>
public class coding : MonoBehaviour {
	public static int levelClicked = 1;
}
