using UnityEngine;

/// <summary>
/// Counts the checkpoints passed in checkpointsPassed and enables the next checkpoint as that count
/// advances.
/// </summary>
public class PatterCheck : MonoBehaviour
{

    public static bool pattern1 = false;
    public static bool pattern2 = true;
    public static bool pattern3 = false;

    public GameObject lastPoint;
	public GameObject checkPoint1,checkPoint2,checkPoint3;

    public static int checkpointsPassed;
    // Use this for initialization
    void Start ()
    {
        // checkpointsPassed is static, so it has to be cleared here or a previous race's progress
        // would carry over into the next scene.
        checkpointsPassed = 0;
        pattern1 = false;
        pattern2 = true;
        pattern3 = false;
        
    }

    void Awake()
    {
        pattern1 = false;
        pattern2 = true;
        pattern3 = false;
    }
	
	void LateUpdate ()
    {
        // Checkpoints are only ever switched on here, never off again.
        if (checkpointsPassed == 1)
        {
            checkPoint2.SetActive(true);
        }
        else if (checkpointsPassed == 2)
        {
            checkPoint3.SetActive(true);
        }
    }
}
