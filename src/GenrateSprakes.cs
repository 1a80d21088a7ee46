/*
 * Spawns the sparks prefab at the first contact point when a Player-tagged object hits this
 * collider, then destroys that copy after one second.
 */
using UnityEngine;
using System.Collections;

public class GenrateSprakes : MonoBehaviour {
	public GameObject sparks;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Player")
		{
			ContactPoint contact = collision.contacts[0];
			Vector3 pos = contact.point;
			GameObject temp = Instantiate(sparks, pos, Quaternion.identity) as GameObject;
            // The string form of StartCoroutine passes temp as the only argument, so each
            // collision gets its own one-second timer for its own copy.
            StartCoroutine("off", temp);

        }
		
	}
    IEnumerator off(GameObject temp)
    {
        yield return new WaitForSeconds(1);
        Destroy(temp);
        StopCoroutine("timerCount");
    }

}
