/*
 * While this object touches a collider tagged "bound", a coroutine that restarts itself counts one
 * per second and logs that the car is stuck at 5. Leaving the collider stops the count.
 */
using UnityEngine;
using System.Collections;

public class Auto_reset : MonoBehaviour 
{
	private int basetime;

	// Use this for initialization
	void Start ()
	{
		basetime = 0;

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnCollisionEnter(Collision collision)
	{

		if(collision.gameObject.tag == "bound")
		{
			Debug.Log("enter Collision");
			StartCoroutine ("timerCount");
		}

	}

	void OnCollisionExit(Collision collision)
	{
		
		if(collision.gameObject.tag == "bound")
		{
			 StopCoroutine("timerCount");
		}
		
	}

	IEnumerator timerCount()
	{
		basetime++;
		
		yield return new  WaitForSeconds(1.0f);

		// Starting from 0, the fifth run reaches 5 after about five seconds of contact. Exit does
		// not clear basetime, so separate contacts add up until 5 resets it.
		if(basetime >= 5)
		{
			Debug.Log("Car Is stuck");
			basetime = 0;
			StopCoroutine("timerCount");
		}
		else
		{
			StartCoroutine ("timerCount");
		}
	}
}
