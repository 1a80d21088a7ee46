using UnityEngine;

/// <summary>
/// Rolling counter display of the race: each roll moves one count up by one, the clock's seconds,
/// the coins or the laps, and the label on the same object shows the counts.
/// </summary>
public class OdometerExample : MonoBehaviour {
	int seconds, coins, laps;

	public void IncrementOnce () {
		seconds++;
		Roll ();
	}

	public void IncrementOnceCoin () {
		coins++;
		Roll ();
	}

	public void IncrementOnceLaps () {
		laps++;
		Roll ();
	}

	void Roll () {
		GetComponent<UILabel>().text = seconds + " s " + coins + " coins " + laps + " laps";
	}
}
