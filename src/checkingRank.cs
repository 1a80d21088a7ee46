using UnityEngine;

/// <summary>
/// Writes the player and AI ranks to PlayerPrefs from cube3.leader every frame.
/// </summary>
public class checkingRank : MonoBehaviour
{
	public UILabel car1label,car2label,playerlabel;

    /// <summary>
    /// Statics shared with other scripts; Start sets them all back to 0 each time the scene loads.
    /// </summary>
    public static int aichecP1=0,aichecP2,aichecL1,aichecL2,playercheck;
    public TextMesh playertxt,car1text,car2text;

	// Use this for initialization
	void Start ()
	{
        aichecP1 = 0;
        aichecP2 = 0;
        aichecL1 = 0;
        aichecL2 = 0;
		playercheck = 0;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
       // Only leader values 3 and 1 change the ranks; any other value leaves the last stored ranks
       // as they are.
       if(cube3.leader ==3)
        {
            PlayerPrefs.SetInt("car1pos",2);
            PlayerPrefs.SetInt("car2pos",3);
            PlayerPrefs.SetInt("playerpos",1);
            Debug.Log("Player pos 1");
        }

        else if(cube3.leader==1)
        {
            PlayerPrefs.SetInt("car1pos", 1);
            PlayerPrefs.SetInt("car2pos", 2);
            PlayerPrefs.SetInt("playerpos",3);
            Debug.Log("Player pos 3");
        }
    }
}
