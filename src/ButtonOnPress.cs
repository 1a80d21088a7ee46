/*
 * Each on-screen button with this script reports press and release through OnPress, and its own
 * object name decides what it writes: "up" for acci and brk, "set" for left and right, and the
 * static CarControllerV2.andHandBrake flag.
 */
using UnityEngine;

public class ButtonOnPress : MonoBehaviour 
{

	public GameObject[] lightArr;
	int i, count=0;

	// Use this for initialization
	void Start () {
		i = 0;
		UnityEngine.PlayerPrefs.SetFloat("up",0);
		

	}

	void OnPress(bool isPressed)
	{
		// Cases match this object's name, so a renamed button sends nothing. Pressing brk writes
		// up = -1 and andHandBrake false. Any release writes 0 and sets andHandBrake true, while
		// pressing left or right leaves andHandBrake unchanged.
		switch(gameObject.name)
		{
		case "acci":
			if(isPressed)
			{
				UnityEngine.PlayerPrefs.SetFloat("up",1);
				CarControllerV2.andHandBrake = false;
			}else
			{
				CarControllerV2.andHandBrake = true;
				UnityEngine.PlayerPrefs.SetFloat("up",0);
				
			}	 
			break;
		case "brk":
			if(isPressed)
			{
				CarControllerV2.andHandBrake = false;
				UnityEngine.PlayerPrefs.SetFloat("up",-1);
			}else
			{
				CarControllerV2.andHandBrake = true;
				UnityEngine.PlayerPrefs.SetFloat("up",0);	
			}	 
			break;	
		case "left":
			if(isPressed)
			{
				UnityEngine.PlayerPrefs.SetFloat("set",-1);
			}else
			{
				CarControllerV2.andHandBrake = true;
				UnityEngine.PlayerPrefs.SetFloat("set",0);
			}
			
			break;	
		case "right":
			if(isPressed)
			{
				UnityEngine.PlayerPrefs.SetFloat("set",1);
			}else
			{
				CarControllerV2.andHandBrake = true;
				UnityEngine.PlayerPrefs.SetFloat("set",0);
			}
			break;
		}

	}

}
