using UnityEngine;
using System.Collections;

public class CoinGet : MonoBehaviour 
{
	public GameObject effect;
	GameObject temp;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Adds 10 to score and flags AddCoin. The coin hides at once so the effect can play, then both
	/// are destroyed after 1 s; a hidden coin is already taken.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player" && gameObject.renderer.enabled)
		{
			NewBehaviourScript1.score+= 10;
			UnityEngine.PlayerPrefs.SetInt("AddCoin", 1);
			gameObject.renderer.enabled = false;
			temp = Instantiate(effect,transform.position,Quaternion.identity) as GameObject;
			StartCoroutine ("off");

		}
	}	


	IEnumerator off() 
	{
		Debug.Log("enter in collision");
		yield return new WaitForSeconds(1.0f);
		Destroy(temp);
		Destroy(gameObject);
		StopCoroutine("timerCount");
	}

}
