/*
 * Loads "gameScene" in the background while a one-second timer steps a label and texture from 10%
 * to 90%. On the tenth tick the timer stops and the scene is allowed to activate. On Android an ad
 * object found by name is also shown, and a later coroutine sets the display to 100%.
 */
using UnityEngine;
using System.Collections;

public class loadingScript : MonoBehaviour {


	public UITexture per;
	public UILabel perLabel;
	/// <summary>
	/// Needs at least 10 textures: the steps use indices 0 to 8 and ch uses index 9.
	/// </summary>
	public Texture2D[] perText;



	AdmobVNTIS_Interstitial AdmobVNTISInterstitialObject;

	AdmobVNTIS AdmobVNTISObject;

	AsyncOperation async;
	/// <summary>
	/// A step counter, not a fraction: each LoadingText call adds 1, and the branch for the current
	/// whole number picks the text.
	/// </summary>
	float count=0;

	void Start()
	{
		// The screen stays on during loading.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		count= 0;
		Debug.Log("The level text is ::: "+perLabel.text);
		async = Application.LoadLevelAsync ("gameScene");
		// Holding activation keeps the loaded scene from switching in until a later step sets this
		// back to true.
		async.allowSceneActivation = false;

		// The first call comes after 1 s and then one every second, so 90% shows at about 9 s and
		// the final branch runs at about 10 s.
		InvokeRepeating("LoadingText",1,1);
	}
	
	void LoadingText()
	{
		// Example: the fourth call sees count 3, shows "40%" with perText[3] and leaves count at
		// 4.
		if ( count >= 0f &&  count < 1f)
		{
			perLabel.text = "10%";
			per.mainTexture = perText[0];
			count = count + 1;
			Debug.Log("First >>>>>>>>"); 
		}
		else if ( count >= 1f &&  count < 2f)
		{
			
			perLabel.text = "20%";
			per.mainTexture = perText[1];
			count = count + 1;
			Debug.Log("Second >>>>>>>>"); 
		}
		else if ( count >= 2f &&  count < 3f)
		{
			perLabel.text = "30%";
			per.mainTexture = perText[2];
			count = count + 1;
			Debug.Log("Third >>>>>>>>"); 
		}
		else if ( count >= 3f &&  count < 4f)
		{
			perLabel.text = "40%";
			per.mainTexture = perText[3];
			count = count + 1;
			Debug.Log("Fourth >>>>>>>>"); 
		}
		else if ( count >= 4f &&  count < 5f)
		{
			perLabel.text = "50%";
			per.mainTexture = perText[4];
			count = count + 1;
			Debug.Log("Fifth >>>>>>>>");
		}
		else if ( count >= 5f &&  count < 6f)
		{
			perLabel.text = "60%";
			per.mainTexture = perText[5];
			count = count + 1;
			Debug.Log("Sixth >>>>>>>>");
		}
		else if ( count >= 6f &&  count < 7f)
		{
			perLabel.text = "70%";
			per.mainTexture = perText[6];
			count = count + 1;
			Debug.Log("Seventh >>>>>>>>");
		}
		else if ( count >= 7f &&  count < 8f)
		{
			perLabel.text = "80%";
			per.mainTexture = perText[7];
			count = count + 1;
			Debug.Log("Eighth >>>>>>>>");
		}
		else if ( count >= 8f &&  count < 9f)
		{
			perLabel.text = "90%";
			per.mainTexture = perText[8];
			count = count + 1;
			Debug.Log("Ninth >>>>>>>>");
		}
		else if ( count >= 9f &&  count < 10f)
		{
			StartCoroutine("timerCount2");

			// CancelInvoke with no arguments stops every Invoke on this behaviour, which ends the
			// timer. Count then moves to 10, which no branch matches.
			CancelInvoke();
			count = count + 1;

			async.allowSceneActivation = true;
			Debug.Log("Ninth >>>>>>>>");
		}
	}

	
	IEnumerator timerCount2() {
		
		if (Application.platform == RuntimePlatform.Android)
		{
			AdmobVNTISInterstitialObject = (AdmobVNTIS_Interstitial)GameObject.Find("AdmobVNTISInterstitialObject")?.GetComponent("AdmobVNTIS_Interstitial");
					
			if(AdmobVNTISInterstitialObject!=null)
			{
				AdmobVNTISInterstitialObject.showInterstitial();
				yield return new WaitForSeconds(0.1f);

				StartCoroutine("ch");
			}

			async.allowSceneActivation = true;
		}
		else
		{
			async.allowSceneActivation = true;
		}
		yield return new WaitForSeconds(0f);
	}

	
	
	IEnumerator ch() {
		yield return new WaitForSeconds(5);
		
		perLabel.text = "100%";
		
		per.mainTexture = perText[9];

		async.allowSceneActivation = true;
	}

}
