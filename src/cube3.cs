/*
 * Acts as a trigger gate on a race track that judges which way the player drives through it and
 * counts how often each car passes. Entering sets PatterCheck.pattern3 and bumps the rank counters
 * in checkingRank. Leaving runs checkit, which reads the three shared PatterCheck flags to decide
 * right or wrong way, toggles offColliderL1 and, at gate "33", may add a lap. checkit then leaves
 * the flags at pattern1 false, pattern2 true and pattern3 false for the next check.
 */
using UnityEngine;

public class cube3 : MonoBehaviour {
    public GameObject ptChk;
    public GameObject offColliderL1;
	public static float angle;
	public static bool nowreset;
	int rightWaySeen;
	int car1In, car2In, playerIn;
    public static int leader;
    public static bool wrongWay = false;

    // Use this for initialization
    void Start () {
        // Re-arms the one-time lap increment that checkit performs at gate "33"; any cube3 that
        // starts sets it back to 1.
        PlayerPrefs.SetInt("only", 1); 
		leader = 0;
		nowreset = false;
        // Levels fall into three groups by levelClicked; a value outside 1 to 9 leaves angle as it
        // was.
        if (coding.levelClicked == 1 || coding.levelClicked == 4 || coding.levelClicked == 7)
        {
            angle = -38.42786f;
        }
        if (coding.levelClicked == 2 || coding.levelClicked == 5 || coding.levelClicked == 8)
        {
            angle = -38.42786f;
        }
        if (coding.levelClicked == 3 || coding.levelClicked ==6 || coding.levelClicked == 9)
        {
            angle = 48.91732f;
        }

        wrongWay = false;
    }
    // Update is called once per frame
    void Update () {
		
	}
    void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
				PatterCheck.pattern3 = true;				
				// This is the y component of the local rotation quaternion, not an angle in
				// degrees.
				angle = transform.localRotation.y;
			// playerIn, car1In and car2In make each car count toward rank only once per pass; they
			// reset on exit.
			if(playerIn == 0){
				checkingRank.playercheck ++;
				playerIn = 1;
			}

            // leader stays at the first value set: 3 if the player reaches gate "31" first, 1 if an
            // AI car does.
            if(gameObject.name == "31")
            {
                if(leader==0)
                {
                    leader = 3;
                }
                
            }
            
		}


        if (other.gameObject.name == "car1")
        {
            if (gameObject.name == "31")
            {
                if (leader == 0)
                {
                    leader = 1;
                }
            }

            if (car1In == 0)
            {
                checkingRank.aichecP1++;
                car1In = 1;
            }
        }

        if (other.gameObject.name == "car2")
        {
            if (car2In == 0)
            {
                checkingRank.aichecP2++;
                car2In = 1;
            }

            if (gameObject.name == "31")
            {
                if (leader == 0)
                {
                    leader = 1;
                }
                
            }
            
        }
    }

	void OnTriggerExit(Collider other){

		if(other.gameObject.tag == "Player"){
			Debug.Log("patter 1 is " + PatterCheck.pattern1);
			Debug.Log("patter 2 is " + PatterCheck.pattern2);
			Debug.Log("patter 3 is " + PatterCheck.pattern3);
			checkit();
		ptChk.GetComponent<PatterCheck>().lastPoint.transform.position = gameObject.transform.position;
		playerIn = 0;
		}

        if (other.gameObject.name == "car1")
        {
            car1In = 0;
        }
        if (other.gameObject.name == "car2")
        {
            car2In = 0;
        }
    }

	void checkit(){
		// Right way needs pattern1 true and pattern2 false; wrong way needs pattern2 true and
		// pattern1 false. With both true, neither branch runs, but the flags are still reset
		// below.
		if(PatterCheck.pattern3){
		 if(!PatterCheck.pattern2){
				if(PatterCheck.pattern1){
				// rightWaySeen makes nowreset go true only on the first right-way pass.
				if(rightWaySeen == 0){
						nowreset = true;
					rightWaySeen = 1;
						}
						Debug.Log("right way");
						wrongWay = false;
					if(gameObject.name == "33"){
							// The PlayerPrefs key limits the lap increment to one until some Start
							// sets it to 1 again.
							if(PlayerPrefs.GetInt("only")==1){
	 							gamefinishScripts.lap++;
                    				offColliderL1.GetComponent<BoxCollider>().enabled = true;
								Debug.Log("Laps Value"+ gamefinishScripts.lap);
							PlayerPrefs.SetInt("only",0); 
							}
					}
					else
					{
                    offColliderL1.GetComponent<BoxCollider>().enabled = true;
					}
				}
			}
			else 
				if(PatterCheck.pattern2 && !PatterCheck.pattern1){
                
				if(gameObject.name == "31")
				{
                offColliderL1.GetComponent<BoxCollider>().enabled = true;
				}
				else {
                offColliderL1.GetComponent<BoxCollider>().enabled = false;
					}
				Debug.Log("Wrong way");
					wrongWay = true;
			}
			// Leaving pattern2 set means a later checkit with pattern1 still false takes the
			// wrong-way branch unless pattern2 is cleared first.
			PatterCheck.pattern1 = false;
			PatterCheck.pattern2 = true;
			PatterCheck.pattern3 = false;
		}
	}

}
