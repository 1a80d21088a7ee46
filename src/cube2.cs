using UnityEngine;

/// <summary>
/// Second gate of the three-gate order check: the player crossing it clears PatterCheck.pattern2.
/// </summary>
public class cube2 : MonoBehaviour {

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			PatterCheck.pattern2 = false;
		}
	}
}
