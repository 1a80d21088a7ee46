/*
 * Shows a splash screen that stores first-run defaults in Start and then loads SceneName once the
 * game clock passes SplashTime seconds.
 */
using UnityEngine;

public class TimedScript : MonoBehaviour
{
    public string SceneName;
	public int SplashTime = 5;

	// Use this for initialization
    void Start()
    {
        // GetInt returns 0 for a missing key, so level 0 means nothing has been saved yet and the
        // defaults are written.
        if(PlayerPrefs.GetInt("level") == 0)
        {
            PlayerPrefs.SetInt("level",1);
            PlayerPrefs.SetInt("snd",1);
            PlayerPrefs.SetInt("music", 1);
            PlayerPrefs.SetInt("vib", 1);
            PlayerPrefs.SetInt("gameMode", 1);
        }
	}
	
	// Update is called once per frame
    void Update()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
		if (Time.time > SplashTime)
		{
			Application.LoadLevel(SceneName);
		}
	}
}
