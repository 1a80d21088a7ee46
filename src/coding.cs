using UnityEngine;

/// <summary>
/// The level being raced; a race started from the menus sets it to 1 and the next-level button
/// moves it on.
/// </summary>
public class coding : MonoBehaviour {
	public static int levelClicked = 1;
}
