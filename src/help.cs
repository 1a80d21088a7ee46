using UnityEngine;

public class help : MonoBehaviour {
	public GameObject a;
	// Use this for initialization
	void Start () {
		// Starts an endless ping-pong rotation of a about z, two seconds each way.
		iTween.RotateBy(a, iTween.Hash("z",0.01,"time",2,"easeType", "easeInOutQuad", "loopType", iTween.LoopType.pingPong, "delay", .1));
		
	}

}
