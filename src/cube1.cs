using UnityEngine;

/// <summary>
/// First gate of the three-gate order check: the player crossing it sets PatterCheck.pattern1.
/// </summary>
public class cube1 : MonoBehaviour {

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			PatterCheck.pattern1 = true;
		}
	}
}
