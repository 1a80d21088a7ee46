/*
 * Drives a second menu screen. Three buttons slide in with iTween, and the saved "music" and "snd"
 * values switch the background AudioSource and the listener volume at start and every frame.
 * Clicks are routed by object name: startgame and option open panels, wheel and Acci store a
 * "gameMode" of 0 or 1 before loading "loadingPage", back puts the buttons at fixed positions and
 * slides them in again, and the three toggles flip their key and redraw the on/off icons.
 */
using UnityEngine;

public class menupage : MonoBehaviour 
{
	public GameObject startgameBtn , optionBtn , moregameBtn , backBtnOp , backBtnchoose , moregameselectionPnl , startgamesclectionPnl , modeWheelBtn , modeAcciBtn , choosePnl , moreGames , moreGames2;
	public GameObject bgSnd , soundBtn , musicBtn , vibBtn , selectionPnl , pausePnl;
	/// <summary>
	/// Kept within 0 to 3 by preBtn and nextBtn, and starts at 0.
	/// </summary>
	int colCount;

	void Start () 
	{
		itweens();

		if(PlayerPrefs.GetInt("music") == 0)
		{
			bgSnd.GetComponent<AudioSource>().enabled = false;
		}
		else
		{
			bgSnd.GetComponent<AudioSource>().enabled = true;	
		}
		
		if(PlayerPrefs.GetInt("snd") == 0)
		{ 
			AudioListener.volume = 0;
		}
		else
		{
			AudioListener.volume = 1;	
		}
	
		UIEventListener.Get(startgameBtn).onClick += onBtnClick;
		UIEventListener.Get(optionBtn).onClick += onBtnClick;
		UIEventListener.Get(moregameBtn).onClick += onBtnClick;
		UIEventListener.Get(backBtnOp).onClick += onBtnClick;
		UIEventListener.Get(backBtnchoose).onClick += onBtnClick;
		UIEventListener.Get(modeWheelBtn).onClick += onBtnClick;
		UIEventListener.Get(modeAcciBtn).onClick += onBtnClick;
		UIEventListener.Get(moreGames).onClick += onBtnClick;
		UIEventListener.Get(moreGames2).onClick += onBtnClick;
		UIEventListener.Get(soundBtn).onClick += onBtnClick;
		UIEventListener.Get(musicBtn).onClick += onBtnClick;
		UIEventListener.Get(vibBtn).onClick += onBtnClick;
	}

	void itweens()
	{
		// With "speed" instead of "time", the duration depends on distance: the buttons travel at
		// 5, 5 and 4 units per second to world x = -1.3, slowing near the end with easeOutQuad.
		iTween.MoveTo(startgameBtn , iTween.Hash ( "x",-1.3 , "easeType", "easeOutQuad", "speed", 5));  
		iTween.MoveTo(optionBtn , iTween.Hash ( "x",-1.3 , "easeType", "easeOutQuad", "speed", 5));
		iTween.MoveTo(moregameBtn , iTween.Hash ( "x",-1.3 , "easeType", "easeOutQuad", "speed", 4));

	}

	void resets()
	{
		// MoveTo targets an absolute x, so the buttons are first put back off to the sides.
		// Without this, a second itweens call would find them already at the target with no
		// distance to travel.
		startgameBtn.transform.localPosition = new Vector3(1214.4f , -47.94f , 0.0f);
		optionBtn.transform.localPosition = new Vector3(1225.3f , -516.2f , 0.0f);
		moregameBtn.transform.localPosition = new Vector3(-1800.0f , -287.5f , 0.0f);
	}

	void Update()
	{
		// Set every frame so the screen does not sleep while this menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		if(PlayerPrefs.GetInt("music") == 0)
		{
			bgSnd.GetComponent<AudioSource>().enabled = false;
		}
		else
		{
			bgSnd.GetComponent<AudioSource>().enabled = true;
			
		}
		
		if(PlayerPrefs.GetInt("snd") == 0)
		{ 
			AudioListener.volume = 0;
		}
		else
		{
			AudioListener.volume = 1;	
		}

	}

	void onBtnClick(GameObject obj)
	{
		switch (obj.gameObject.name) 
		{
		case "vibBtn":
			if(PlayerPrefs.GetInt("vib")==0){
				PlayerPrefs.SetInt ("vib", 1);
			}else{
				PlayerPrefs.SetInt ("vib", 0);
			}
			loadSettingPnl();
			break;
		case "startgame":
			choosePnl.SetActive(true);
			break;
		case "option":
			pausePnl.SetActive(true);
			loadSettingPnl();
			break;
		case "moregames":
			Application.OpenURL("market://search?q=pub:welvodor");
			break;
	// Clamps at the ends: from 0 a preBtn click leaves 0, and from 3 a nextBtn click leaves 3. The
	// empty branches do nothing.
	case "preBtn":
		if(colCount > 0)
			{
				colCount--;
			}
		else if(colCount==0)
		{
		}
		break;
		case "nextBtn":
		if(colCount < 3)
		{
			colCount++;
		}
		else if(colCount==3)
		{
		}
		break;
			
		case "wheel":	
			// The mode goes into PlayerPrefs, which outlast the scene change, before the loading
			// scene opens.
			UnityEngine.PlayerPrefs.SetInt("gameMode", 0);
		Application.LoadLevel("loadingPage");
		break;
	case "Acci":
		UnityEngine.PlayerPrefs.SetInt("gameMode", 1);
		Application.LoadLevel("loadingPage");
			break;
		case "backBtn":
			resets();
			choosePnl.SetActive(false);
			pausePnl.SetActive(false);
			itweens();
			break;
		case "soundBtn":
			if(PlayerPrefs.GetInt("snd")==0){
				PlayerPrefs.SetInt ("snd", 1);
			}else{
				PlayerPrefs.SetInt ("snd", 0);
			}
			loadSettingPnl();
			break;
		case "musicBtn":
			if(PlayerPrefs.GetInt("music")==0){
				PlayerPrefs.SetInt ("music", 1);
			}else{
				PlayerPrefs.SetInt ("music", 0);
			}
			loadSettingPnl();
			break;
	}
}

	/// <summary>
	/// Uses the same on/off scheme as the settings in menu, but the icons here are UITexture
	/// components, so the "on" and "off" children have to carry that component.
	/// </summary>
	void loadSettingPnl()
	{
		GameObject musicon = GameObject.Find(musicBtn.name + "/on");
		GameObject musicoff = GameObject.Find (musicBtn.name + "/off");
		GameObject sndon = GameObject.Find(soundBtn.name + "/on");
		GameObject sndoff = GameObject.Find (soundBtn.name + "/off");
		GameObject vibon = GameObject.Find(vibBtn.name + "/on");
		GameObject vibboff = GameObject.Find (vibBtn.name + "/off");
		if(PlayerPrefs.GetInt ("snd") == 0)
		{
			sndon.GetComponent<UITexture>().enabled=false;
			sndoff.GetComponent<UITexture>().enabled=true;
		}
		else
		{
			sndon.GetComponent<UITexture>().enabled=true;
			sndoff.GetComponent<UITexture>().enabled=false;
		}

		if(PlayerPrefs.GetInt ("music") == 0)
		{
			musicon.GetComponent<UITexture>().enabled=false;
			musicoff.GetComponent<UITexture>().enabled=true;
		}
		else
		{
			musicon.GetComponent<UITexture>().enabled=true;
			musicoff.GetComponent<UITexture>().enabled=false;
		}
		if (PlayerPrefs.GetInt ("vib") == 0) {
			vibon.GetComponent<UITexture>().enabled=false;
			vibboff.GetComponent<UITexture>().enabled=true;
		} else {
			vibon.GetComponent<UITexture>().enabled=true;
			vibboff.GetComponent<UITexture>().enabled=false;
		}
		
	}
}
