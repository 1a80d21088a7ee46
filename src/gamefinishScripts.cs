/*
 * Counts the player's laps at the finish line. Each player entry raises
 * PatterCheck.checkpointsPassed and the static lap, and for laps one to three it shows "n/3" and
 * advances the lap odometer. On the third lap it also hides othercam and sets comp. The gate then
 * deactivates itself, so it cannot count again until it is reactivated.
 */
using UnityEngine;
using System.Collections;

public class gamefinishScripts : MonoBehaviour {
	public GameObject othercam;

	public GameObject odolaps;

	int h;
	public static int lap;
    public static bool comp = false;
    public UILabel lapstxt;
    public GameObject coin1,coin2;
    // Use this for initialization
    void Start () {
		h = 0;
        comp = false;
        lap = 0;
	}

	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other){
       
   if(other.gameObject.tag == "Player"){
         PatterCheck.checkpointsPassed ++;
     Debug.Log("value is " + PatterCheck.checkpointsPassed);
            if (h == 0)
            {
                h = 1;
            }
            else
            {

            }
            // Past 3, no branch below matches, so only the deactivation happens.
            lap++;
            Debug.Log("laps is " + lap);
		
        if(lap==1)
			{
		     lapstxt.text="1/3";   
					odolaps.GetComponent<OdometerExample>().IncrementOnceLaps();
		}
			if(lap==2)
			{
			     lapstxt.text="2/3";   
					odolaps.GetComponent<OdometerExample>().IncrementOnceLaps();
			}
		if(lap==3)
			{
        lapstxt.text="3/3";   
					odolaps.GetComponent<OdometerExample>().IncrementOnceLaps();

     		othercam.SetActive(false);
            comp = true;
			}
            gameObject.SetActive(false);
        }
}
  
IEnumerator timerCount(){
		gameObject.SetActive(false);
		yield return new WaitForSeconds(10);
		gameObject.SetActive(true);
	}
}
