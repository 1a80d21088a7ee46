using UnityEngine;

public class splash : MonoBehaviour 
{
	public string SceneName;
	public int splashTime = 1;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Time.time counts from app launch, not scene load, so splashTime is seconds since launch.
		if(Time.time > splashTime)
		{
			Application.LoadLevel(SceneName);
		}
	}
}
