/*
 * Activates camera2 and deactivates the main camera while a Player-tagged collider is inside this
 * trigger, and swaps them back on exit. OnTriggerStay repeats the swap on every physics step the
 * player stays inside.
 */
using UnityEngine;

public class SwitchCamera : MonoBehaviour
{
    public GameObject cameramain,camera2;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
            Debug.Log("Switch The Camera");
			camera2.SetActive (true);
			cameramain.SetActive(false);	
		} 
	}
	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag =="Player")
		{
			camera2.SetActive (true);
			cameramain.SetActive(false);	
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			camera2.SetActive (false);
			cameramain.SetActive(true);	
		} 
	}

}
