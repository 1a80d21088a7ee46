/*
 * Drives the menu scene. Start wires every listed button to OnBtnClick, starts looping and one-off
 * iTween moves, and applies the saved sound and music settings, which Update reapplies each frame
 * from PlayerPrefs. Clicks are routed by object name: panels open and build the level list or
 * redraw toggle icons, back hides all panels and replays the moves, and the toggles flip "snd",
 * "music" or "vib" between 0 and 1.
 */
using UnityEngine;

public class menu : MonoBehaviour 
{
	public GameObject startgame, moregames , help , exit , setting , startPnl , start2,  helpPnl , settingPnl , exitPnl , levelPnl;
	public GameObject settingback , settingmoregames , levelback , levelmoregame , helpback , helpmoregame ,yes , no ; 
	public GameObject mainmenu ;
	public GameObject levelObj , container;
	public GameObject soundBtn , musicBtn , vibrateBtn;
	public GameObject bgSnd;
	public GameObject mainscr;
	/// <summary>
	/// World positions of the moved buttons, captured on the first setItween call and restored on
	/// later calls.
	/// </summary>
	Vector3[] startPos;


	void Start () 
	{
		setItween();
		UIEventListener.Get(startgame).onClick += OnBtnClick;
		UIEventListener.Get(moregames).onClick += OnBtnClick;
		UIEventListener.Get(help).onClick += OnBtnClick;
		UIEventListener.Get(exit).onClick += OnBtnClick;
		UIEventListener.Get(setting).onClick += OnBtnClick;
		UIEventListener.Get(settingback).onClick += OnBtnClick;
		UIEventListener.Get(settingmoregames).onClick += OnBtnClick;
		UIEventListener.Get(levelback).onClick += OnBtnClick;
		UIEventListener.Get(levelmoregame).onClick += OnBtnClick;
		UIEventListener.Get(helpback).onClick += OnBtnClick;
		UIEventListener.Get(helpmoregame).onClick += OnBtnClick;
		UIEventListener.Get(yes).onClick += OnBtnClick;
		UIEventListener.Get(no).onClick += OnBtnClick;
		UIEventListener.Get(mainmenu).onClick += OnBtnClick;
		UIEventListener.Get(soundBtn).onClick += OnBtnClick;
		UIEventListener.Get(musicBtn).onClick += OnBtnClick;
		UIEventListener.Get(vibrateBtn).onClick += OnBtnClick;
		UIEventListener.Get(start2).onClick += OnBtnClick;

		// PlayerPrefs.GetInt returns 0 for a missing key, so on a first run the music is off and
		// the listener is muted until the settings are toggled.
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

	void setItween(){
		// The buttons' earlier tweens end and the buttons go back to where the scene put them, so
		// every call starts the same moves.
		GameObject[] moved = {startgame, moregames, help, exit, setting, levelback, levelmoregame, settingback, settingmoregames, helpback, helpmoregame};
		// StartPos is captured only once, in the order of this array, so entry i always restores
		// button i.
		if(startPos == null) startPos = System.Array.ConvertAll(moved, b => b.transform.position);
		for(int i=0;i<moved.Length;i++){
			iTween.Stop(moved[i]);
			moved[i].transform.position = startPos[i];
		}
		// These five go to world x = -0.3 over 4 s after a 1 s delay, then ping-pong between start
		// and target with no end.
		iTween.MoveTo(startgame, iTween.Hash("x",-.3 , "time",4 , "delay",1, "onupdate", "myUpdateFunction", "looptype",iTween.LoopType.pingPong));
		iTween.MoveTo(moregames, iTween.Hash("x",-.3,  "time",4 , "delay",1 , "onupdate", "myUpdateFunction", "looptype",iTween.LoopType.pingPong)); 
		iTween.MoveTo(help, iTween.Hash("x",-.3, "time",4 , "delay",1 , "onupdate", "myUpdateFunction", "looptype",iTween.LoopType.pingPong)); 
		iTween.MoveTo(exit, iTween.Hash("x",-.3, "time",4 , "delay",1 , "onupdate", "myUpdateFunction", "looptype",iTween.LoopType.pingPong)); 
		iTween.MoveTo(setting, iTween.Hash("x",-.3, "time",4 , "delay",1 , "onupdate", "myUpdateFunction", "looptype",iTween.LoopType.pingPong));
		// MoveBy is relative to the current position, so these button pairs move 2.6 units from
		// where the scene put them.
		iTween.MoveBy(levelback, iTween.Hash("x",-2.6, "time",2.8f )); 
		iTween.MoveBy(levelmoregame, iTween.Hash("x",2.6,  "time",2.8f)); 
		iTween.MoveBy(settingback, iTween.Hash("x",-2.6 , "time",2.9f)); 
		iTween.MoveBy(settingmoregames, iTween.Hash("x",2.6, "time",2.9f)); 
		iTween.MoveBy(helpback, iTween.Hash("x",-2.6, "time",2.2f)); 
		iTween.MoveBy(helpmoregame, iTween.Hash("x",2.6, "time",2.2f));		 

	}

	void loadlevel(){
		// Places nine copies of levelObj under container, 600 local units apart in x. For i = 2
		// the copy sits 1200 to the right of levelObj, is named "2" and reads "LEVEL 3".
		for(int i=0;i<9;i++){
			GameObject lvl = NGUITools.AddChild (container, levelObj);
			lvl.transform.localPosition = new Vector3 (levelObj.transform.localPosition.x+600*i , levelObj.transform.localPosition.y , levelObj.transform.localPosition.z);
			lvl.name = i.ToString();
			// GameObject.Find only returns active objects, so the copy is activated before its
			// lvltxt child is looked up by the path "name/lvltxt".
			lvl.SetActive(true);
			GameObject txt = GameObject.Find(lvl.name+"/lvltxt");
			txt.GetComponent<UILabel>().text = "LEVEL "+(i+1).ToString();
		}
	}

	/// <summary>
	/// Each toggle button has children "on" and "off". The one that matches the saved value keeps
	/// its UISprite enabled: 0 shows "off" and any other value shows "on".
	/// </summary>
	void loadsetting(){
		// These are looked up by path from the buttons' names, so the buttons have to be active
		// with unique names when this runs, or Find returns null.
		GameObject sndon = GameObject.Find (soundBtn.name + "/on");
		GameObject sndoff = GameObject.Find  (soundBtn.name + "/off");
		GameObject vibon = GameObject.Find (vibrateBtn.name + "/on");
		GameObject vibboff = GameObject.Find  (vibrateBtn.name + "/off");
		GameObject musicon = GameObject.Find (musicBtn.name + "/on");
		GameObject musicoff = GameObject.Find  (musicBtn.name + "/off");
		if (PlayerPrefs.GetInt ("snd") == 0) {
			sndon.GetComponent<UISprite>().enabled=false;
			sndoff.GetComponent<UISprite>().enabled=true;
		} else {
			sndon.GetComponent<UISprite>().enabled=true;
			sndoff.GetComponent<UISprite>().enabled=false;
		}
		if (PlayerPrefs.GetInt ("vib") == 0) {
			vibon.GetComponent<UISprite>().enabled=false;
			vibboff.GetComponent<UISprite>().enabled=true;
		} else {
			vibon.GetComponent<UISprite>().enabled=true;
			vibboff.GetComponent<UISprite>().enabled=false;
		}
		if (PlayerPrefs.GetInt ("music") == 0) {
			musicon.GetComponent<UISprite>().enabled=false;
			musicoff.GetComponent<UISprite>().enabled=true;
		} else {            
			musicon.GetComponent<UISprite>().enabled=true;
			musicoff.GetComponent<UISprite>().enabled=false;
		}
	}

	/// <summary>
	/// Polled every frame, so a toggle written in OnBtnClick takes effect on the next frame.
	/// </summary>
	void Update()
	{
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
	
	void OnBtnClick(GameObject obj)
	{
		// Routing is by object name, not by which field holds the button, so the names in the
		// scene have to match these strings.
		switch (obj.gameObject.name) {
		case "startgame":
		// Each startgame click runs loadlevel again, which adds nine more copies under container.
		startPnl.SetActive(true);
			levelPnl.SetActive(true);
			mainscr.SetActive(false);
			loadlevel();
			break;
		case "startgame2":
			Application.LoadLevel ("loadingPage");
			break;	
		case "moregames":
			Application.OpenURL ("market://search?q=pub:welvodor");
			break;
		case "help":
			helpPnl.SetActive(true);
			break;
		case "exit":
			exitPnl.SetActive(true);
			break;
		case "setting":
			settingPnl.SetActive(true);
			loadsetting();
			break;
	// Closes all four panels at once, whichever one the back button sat on, then restarts the
	// button moves from their saved positions.
	case "back":
		helpPnl.SetActive(false);
		levelPnl.SetActive(false);
		settingPnl.SetActive(false);
		exitPnl.SetActive(false);
		setItween();
			break;
		case "yes":
			Application.Quit();
			break;
		case "no":
		exitPnl.SetActive(false);
			break;
		case "mainmenu":
			Application.LoadLevel ("menu");
			break;
		case "soundBtn":
			// Flips between 0 and 1; any other stored value counts as on and becomes 0. Then
			// loadsetting redraws the icons.
			if(PlayerPrefs.GetInt("snd")==0){
				PlayerPrefs.SetInt ("snd", 1);
			}else{
				PlayerPrefs.SetInt ("snd", 0);
			}
			loadsetting();
			break;
		case "musicBtn":
			if(PlayerPrefs.GetInt("music")==0){
				PlayerPrefs.SetInt ("music", 1);
			}else{
				PlayerPrefs.SetInt ("music", 0);
			}
			loadsetting();
			break;
		case "vibrateBtn":
			if(PlayerPrefs.GetInt("vib")==0){
				PlayerPrefs.SetInt ("vib", 1);
			}else{
				PlayerPrefs.SetInt ("vib", 0);
			}
			loadsetting();
			break;
		}
	}
}
