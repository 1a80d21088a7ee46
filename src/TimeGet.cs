using UnityEngine;
using System.Collections;

/// <summary>
/// Time pickup: adds 25 seconds to the race clock on contact, hides itself, and destroys itself one
/// second later together with its effect.
/// </summary>
public class TimeGet : MonoBehaviour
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

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player" && gameObject.renderer.enabled)
		{
            Debug.Log("Collision Enter");
            NewBehaviourScript1.baseTime += 25;
            // Only the renderer is hidden, and a hidden pickup is already taken, so re-entering
            // within that second adds nothing.
            gameObject.renderer.enabled = false;
            temp =  Instantiate(effect, transform.position, Quaternion.identity) as GameObject;
			StartCoroutine ("off");		
		} 
	}
    IEnumerator off()
    {
        Debug.Log("enter in collision");
        yield return new WaitForSeconds(1);
        Destroy(temp);
        Destroy(gameObject);
        StopCoroutine("timerCount");
    }
}
