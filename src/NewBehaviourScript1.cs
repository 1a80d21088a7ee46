/*
 * Runs one race scene. Start applies the saved control mode and sound setting, gives the two AI
 * boats random top speeds, routes every button to OnButtonClk and starts the timerCount chain,
 * which raises the static baseTime once per second. Each frame, Update turns the AI ranks in
 * PlayerPrefs into the player's rank and handles the coin, wrong-way and crash flags. Once
 * PatterCheck reports three checkpoints, it shows the finish panel. State is shared with other
 * scripts through static fields and PlayerPrefs keys, and Reset clears the per-race control keys
 * at start, at the finish and when leaving the scene.
 */
using UnityEngine;
using System.Collections;

public class NewBehaviourScript1 : MonoBehaviour {

    /// <summary>
    /// Within this class score is only read: timerCount copies it to the coin label, and the finish
    /// screen shows it divided by 10.
    /// </summary>
    public static int score = 0;
    public GameObject odometer;
    public GameObject odometer2;
    public GameObject stearing,brkleft, rightbrk;
    public GameObject car1, car2;
    public UILabel lapstxt;
    public GameObject car;
    public GameObject popup;
    public UILabel cointxt;
    public GameObject checkPoint;
    public UILabel timer;
    public GameObject PlayBtn;
    public GameObject pauseBtn;
    /// <summary>
    /// This is the race clock in seconds. timerCount adds 1 each second and each TimeGet pickup
    /// adds 25. The same value is compared for stars and for hscore at the finish.
    /// </summary>
    public static int baseTime = 0;
    public GameObject MoreGames;
    //Panel Game Objects
    public GameObject mainScreenPanel, GameOverPanel, finishPanel, crashPanel;
    private int X;
    public GameObject ReloadBtn;
    public GameObject MainMenuBtn;
    public GameObject moreGamesBtn2;
    private bool Crash = false;
    private bool TimeOver = false;

    //Background music
    public GameObject musicBg;

    public GameObject gameOver;

    public UILabel Coins;
    public UILabel BestTime;
    public UILabel Player1Time, Player2Time, Player1Coins, Player2Coins;
    private float startTime;
    private int h = 400;
 
    public GameObject soundoffBtn, soundonBtn;
    private int lelo;
    private int kjs;

    private int x1;
    public GameObject Restart;

    private int finishShown = 0;
    private AdmobVNTIS banner;
    private AdmobVNTIS_Interstitial interstitial;
    public GameObject pos1, pos2, pos3;
    // Use this for initialization
    void Start ()
    {
        Reset();
        // With gameMode 0, the steering control and the right-side brake are shown. Any other
        // value hides both and shows the left-side brake.
        if(PlayerPrefs.GetInt("gameMode") == 0)
        {
            stearing.SetActive(true);
            rightbrk.SetActive(true);
            brkleft.SetActive(false);
        }
        else
        {
            stearing.SetActive(false);
            rightbrk.SetActive(false);
            brkleft.SetActive(true);
        }
        
        // Clearing AddCoin before the first Update keeps a flag left over from an earlier scene
        // from adding a coin.
        PlayerPrefs.SetInt("AddCoin", 0);

        // Random.Range with int arguments excludes the upper bound. car1 gets a cap of 80 to 119
        // and car2 gets 50 to 79, so car1's cap is always the higher one.
        car1.GetComponent<SmartAICar2_3>().maxSpeed = Random.Range(80, 120);
        car2.GetComponent<SmartAICar2_3>().maxSpeed = Random.Range(50, 80);
        // The next-level and reload buttons set "reload" and keep the level; any other start is
        // level 1.
        if (PlayerPrefs.GetInt("reload") == 0)
            coding.levelClicked = 1;
        PlayerPrefs.SetInt("reload", 0);
        lapstxt.text = "0/3";     
        
        PlayerPrefs.SetFloat("distance", 8.47f);
        PlayerPrefs.SetFloat("height", 3.91f);
        cointxt.text = "0";
        PlayerPrefs.SetInt("score", 0);        
        finishShown = 0;

        // With snd 0, all audio is muted through AudioListener.volume and the SoundOff button is
        // shown, and clicking that button turns sound back on. Any other value plays sound and
        // shows SoundOn.
        if (PlayerPrefs.GetInt("snd") == 0)
        {
            AudioListener.volume = 0;
            soundonBtn.SetActive(false);
            soundoffBtn.SetActive(true);
        }
        else
        {
            AudioListener.volume = 1;
            soundonBtn.SetActive(true);
            soundoffBtn.SetActive(false);
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            // The banner is looked up only on Android, so banner stays unassigned on other
            // platforms.
            banner = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
            banner.showBanner();           
        }

        // This is set after Reset, which wrote comp 0, so comp is 2 for the rest of this race.
        PlayerPrefs.SetInt("comp",2);        

        // Every button shares one handler, and OnButtonClk tells them apart by GameObject name, so
        // scene object names must match its case labels.
        UIEventListener.Get(pauseBtn).onClick += OnButtonClk;
        UIEventListener.Get(PlayBtn).onClick += OnButtonClk;
        UIEventListener.Get(MoreGames).onClick += OnButtonClk;
        UIEventListener.Get(ReloadBtn).onClick += OnButtonClk;
        UIEventListener.Get(MainMenuBtn).onClick += OnButtonClk;
        UIEventListener.Get(moreGamesBtn2).onClick += OnButtonClk;
        UIEventListener.Get(soundoffBtn).onClick += OnButtonClk;
        UIEventListener.Get(soundonBtn).onClick += OnButtonClk;
        UIEventListener.Get(Restart).onClick += OnButtonClk;
        // startTime takes the clock value from the moment the race starts and is not updated
        // afterwards.
        startTime = baseTime;
        // timerCount is started by name and relaunches itself each second, so the chain runs until
        // StopAllCoroutines at the finish.
        StartCoroutine("timerCount");        
    }
    /// <summary>
    /// Puts the car back at the spawn point of the most recently passed checkpoint, using a fixed
    /// heading for each point; checkpointsPassed values above 2 leave the car where it is.
    /// </summary>
    void resetPlayer()
    {
        if(PatterCheck.checkpointsPassed == 0)
        {
            car.transform.localPosition = pos1.transform.localPosition;
            car.transform.localRotation = Quaternion.Euler(0f, -43.7536f, 0f);
        }
       else if (PatterCheck.checkpointsPassed == 1)
        {
            car.transform.localPosition = pos2.transform.localPosition;
            car.transform.localRotation = Quaternion.Euler(0f, 80.88193f, 0f);
        }
       else if (PatterCheck.checkpointsPassed == 2)
        {
            car.transform.localPosition = pos3.transform.localPosition;
            car.transform.localRotation = Quaternion.Euler(0f, -137.828f, 0f);
        }
    }

     /// <summary>
     /// The clicked object's name picks the action, and a name with no matching case does nothing.
     /// </summary>
     void OnButtonClk(GameObject obj)
    {
        Debug.Log(" "+obj.gameObject.name);
        switch (obj.gameObject.name)
        {
            case "reset":
                resetPlayer();
                break;
            case "PauseBtn":    
                
                // Pausing mutes only when sound is enabled, and resuming restores volume under the
                // same test, so a player who muted the game stays muted.
                if(PlayerPrefs.GetInt("snd")==1)
                AudioListener.volume = 0;
                PlayBtn.SetActive(true);
                pauseBtn.SetActive(false);
                // With timeScale 0, the scaled WaitForSeconds in timerCount never ends, so the
                // race clock stops while the game is paused.
                Time.timeScale = 0;
                Debug.Log("enter the switch pause");
                break;
            case "PlayBtn":
                    if (PlayerPrefs.GetInt("snd") == 1)
                    AudioListener.volume = 1;
                PlayBtn.SetActive(false);
                pauseBtn.SetActive(true);
                Time.timeScale = 1;                
                Debug.Log("enter the switch play"); 
                break;
            case "mainmenuBtn":
                Reset();
                // timeScale carries across scene loads, so it is restored to 1 before loading;
                // otherwise the next scene would start frozen.
                Time.timeScale = 1;
                Application.LoadLevel("menu");
                
                break;
            // SoundOff is the button shown while the game is muted. Clicking it turns sound on and
            // stores snd 1 for the next scene's Start.
            case "SoundOff":
                soundoffBtn.SetActive(false);
                soundonBtn.SetActive(true);
                AudioListener.volume = 1;
                PlayerPrefs.SetInt("snd",1);            
                break;
            case "SoundOn":
                AudioListener.volume = 0;
                soundoffBtn.SetActive(true);
                soundonBtn.SetActive(false);
                PlayerPrefs.SetInt("snd", 0);    
                break;
            case "nextBtn":
                Reset();
                PlayerPrefs.SetInt("only", 1);
                PlayerPrefs.SetInt("reload", 1);

                Time.timeScale = 1;
                // The level counter is static, and the "reload" key above keeps Start from setting
                // it back to 1.
                coding.levelClicked++;
                Debug.Log("level clicked :" + coding.levelClicked);
                Application.LoadLevel("loadingPage");
                break;
            // This follows the same steps as nextBtn but leaves levelClicked unchanged, so the
            // next scene keeps the current level.
            case "reloadBtn":
                Debug.Log("reload");
                Reset();
                PlayerPrefs.SetInt("only", 1);
                PlayerPrefs.SetInt("reload", 1);
                Time.timeScale = 1;
                Application.LoadLevel("loadingPage");
                break;
            case "MoreGBtn":
                Application.OpenURL("market://search?q=pub:welvodor");
                break;
        }
    }

    /// <summary>
    /// Rebuilds the pipe-separated starData string. The slot for the current level is replaced with
    /// a star count based on the race times, and every other slot is copied back as it was saved.
    /// </summary>
    private void postStarData()
    {

        string starData = string.Empty;
        // Without saved data, the array stays as nine nulls, which add nothing when concatenated.
        // The first save is then eight separators with only this level's slot filled. When data
        // was saved, its own slot count is used instead.
        string[] splitArry = new string[9];
        starData = PlayerPrefs.GetString("starData");
        if (starData != string.Empty)
        {
            splitArry = starData.Split("|"[0]);
            Debug.Log(splitArry.Length);
        }

        
        int roundingTime = Mathf.RoundToInt(startTime);
            
        string stars = string.Empty;
        // Random.Range(1, 3) on ints yields 1 or 2. That value stays in starData when none of the
        // time tests below match.
        stars = string.Empty + Random.Range(1, 3);
        // Each level from 1 to 9 gets its own lNstar key, holding a separate random 1 or 2. A
        // levelClicked outside that range writes no key.
        if(coding.levelClicked == 1)
        {
            PlayerPrefs.SetInt("l1star", Random.Range(1,3));
        }
        if (coding.levelClicked == 2)
        {
            PlayerPrefs.SetInt("l2star", Random.Range(1, 3));
        }
        if (coding.levelClicked == 3)
        {
            PlayerPrefs.SetInt("l3star", Random.Range(1, 3));
        }
        if (coding.levelClicked == 4)
        {
            PlayerPrefs.SetInt("l4star", Random.Range(1, 3));
        }
        if (coding.levelClicked == 5)
        {
            PlayerPrefs.SetInt("l5star", Random.Range(1, 3));
        }
        if (coding.levelClicked == 6)
        {
            PlayerPrefs.SetInt("l6star", Random.Range(1, 3));
        }
        if (coding.levelClicked == 7)
        {
            PlayerPrefs.SetInt("l7star", Random.Range(1, 3));
        }
        if (coding.levelClicked == 8)
        {
            PlayerPrefs.SetInt("l8star", Random.Range(1, 3));
        }
        if (coding.levelClicked == 9)
        {
            PlayerPrefs.SetInt("l9star", Random.Range(1, 3));
        }
        // Example with roundingTime 20: a baseTime of 15 gives 1 star; 30 gives 2, since 40 >= 30;
        // 50 or 60 gives 3, since 60 >= baseTime and 40 < baseTime. A baseTime above 60 matches no
        // test.
        if (roundingTime >= baseTime)
        {
            stars = "1";
        }
        else if (roundingTime * 2 >= baseTime && roundingTime < baseTime)
        {
            stars = "2";
        }
        else if (roundingTime * 3 >= baseTime && roundingTime * 2 < baseTime)
        {
            stars = "3";
        }
        string result = string.Empty;

        // Slot levelClicked - 1 is replaced, so level 1 writes index 0. A level past the last slot
        // changes no slot, but the string is still rewritten.
        for (int i = 0; i < splitArry.Length; i++)
        {
            if (i == coding.levelClicked - 1)
            {
                result += stars;
            
            }
            else
            {
                result += splitArry[i];
            }
            if (i < splitArry.Length - 1)
            {
                result += "|";
            }
        }
        Debug.Log("result" + result);
        PlayerPrefs.SetString("starData", result);
    }

	// Update is called once per frame
	void Update ()
    {
       
        // Only while playercheck equals 225, the player's rank is set each frame to whichever of 1
        // to 3 the AI boats don't hold. If car2's rank is unset or clashes with car1's, it is
        // moved to the free slot. Example: car1pos 1 and car2pos 0 give playerpos 2 and car2pos 3.
        // When car1pos is not 1, 2 or 3, nothing changes.
        if(checkingRank.playercheck == 225)
        {
            if(PlayerPrefs.GetInt("car1pos")==1)
            {
                if(PlayerPrefs.GetInt("car2pos")==2)
                {
                    PlayerPrefs.SetInt("playerpos",3);
                    PlayerPrefs.SetInt("car2pos",2);
                    PlayerPrefs.SetInt("car1pos",1);
                    Debug.Log("1");
                }
                else
                {
                    PlayerPrefs.SetInt("playerpos",2);
                    PlayerPrefs.SetInt("car2pos",3);
                    PlayerPrefs.SetInt("car1pos",1);
                    Debug.Log("2");
                }
            }
            else if(PlayerPrefs.GetInt("car1pos") == 2)
            {
                if(PlayerPrefs.GetInt("car2pos")==1)
                {
                    PlayerPrefs.SetInt("playerpos", 3);
                    PlayerPrefs.SetInt("car1pos", 2);
                    PlayerPrefs.SetInt("car2pos", 1);
                    Debug.Log("3");
                }
                else
                {
                    PlayerPrefs.SetInt("playerpos", 1);
                    PlayerPrefs.SetInt("car1pos", 2);
                    PlayerPrefs.SetInt("car2pos", 3);
                    Debug.Log("4");
                }
            }
            else if(PlayerPrefs.GetInt("car1pos")==3)
            {
                if(PlayerPrefs.GetInt("car2pos")==1)
                {
                    PlayerPrefs.SetInt("playerpos", 2);
                    PlayerPrefs.SetInt("car2pos", 1);
                    PlayerPrefs.SetInt("car1pos", 3);
                    Debug.Log("5");
                }
                else
                {
                    PlayerPrefs.SetInt("playerpos", 1);
                    PlayerPrefs.SetInt("car2pos", 2);
                    PlayerPrefs.SetInt("car1pos", 3);
                    Debug.Log("6");
                }
            }
        }

        // AddCoin works as a one-shot flag. Each time Update finds it at 1, the odometer adds one
        // coin and the key is cleared, so at most one coin is added per frame.
        if(PlayerPrefs.GetInt("AddCoin")==1)
        {
            odometer.GetComponent<OdometerExample>().IncrementOnceCoin();
            PlayerPrefs.SetInt("AddCoin", 0);
        }

        // The popup follows cube3.wrongWay every frame, so it hides as soon as that flag clears.
        if (cube3.wrongWay)
        {
            popup.SetActive(true);
         }
        else
        {
            popup.SetActive(false);
        }

        // Once three checkpoints are passed the race is finished; finishShown keeps this block to a
        // single run per race.
        if (PatterCheck.checkpointsPassed >= 3 && finishShown == 0)
        {
            odometer2.SetActive(false);
           
            // Integer division drops the remainder: a score of 125 shows as 12.
            Coins.text = string.Empty + (score/10);
            BestTime.text = "Your Time is " + baseTime.ToString();
            BestTime.text = "Player Rank " + PlayerPrefs.GetInt("playerpos");
            Player1Time.text = "AI PowerBoat_1 Rank " + PlayerPrefs.GetInt("car1pos");
            if (PlayerPrefs.GetInt("playerpos") == 3)
            {
                Player2Time.text = "AI PowerBoat_2 Rank " + PlayerPrefs.GetInt("car2pos");
            }
            else
            {
                Player2Time.text = "PowerBoat1  Rank " + PlayerPrefs.GetInt("car2pos");
            }
            // This also ends the timerCount chain, so baseTime stops gaining a second at a time
            // before the star and hscore checks read it.
            StopAllCoroutines();
                           
            // hscore only changes when the new time is larger. The first finish seeds both hscore
            // and hscore2; a later one stores a time above hscore2.
            if (PlayerPrefs.GetFloat("hscore") < baseTime)
            {
                if(PlayerPrefs.GetInt("FirstTime")==0)
                {
                    PlayerPrefs.SetFloat("hscore2", baseTime);
                    PlayerPrefs.SetFloat("hscore", baseTime);
                    PlayerPrefs.SetInt("FirstTime", 1);
                    
                }
                else if(PlayerPrefs.GetFloat("hscore2")<baseTime)
                {                    
                    PlayerPrefs.SetFloat("hscore", baseTime);
                }
            }
            
            finishShown = 1;
            // Unlocks the next level by storing the current level plus one, unless a later one is
            // already unlocked.
            PlayerPrefs.SetInt("level", Mathf.Max(PlayerPrefs.GetInt("level"), coding.levelClicked + 1));
            postStarData();
            Debug.Log("Code worked ");            
            if (coding.levelClicked == 9)
            {
                mainScreenPanel.SetActive(false);                
                GameOverPanel.SetActive(true);
                finishPanel.SetActive(true);                
                ReloadBtn.SetActive(true);
            }
            else
            {
                mainScreenPanel.SetActive(false);               
                GameOverPanel.SetActive(true);
                finishPanel.SetActive(true);                
                ReloadBtn.SetActive(true);
            }                     
           
            // timeScale 0 freezes the scene behind the finish panel. It stays frozen until a play,
            // next, reload or main-menu button sets it back to 1.
            Reset();
            gamefinishScripts.comp = false;
            PlayerPrefs.SetInt("doits", 0);           
            Time.timeScale = 0;
        }

        // The crash flag is consumed on sight: it is reset to 0 in the same frame it is found at
        // 1.
        if (PlayerPrefs.GetInt("crash") == 1)
        {
            
            Debug.Log("in code");
            PlayerPrefs.SetInt("crash", 0);
            
        }
    }

    /// <summary>
    /// Each call updates the coin and timer labels and adds one to baseTime before waiting. Then it
    /// ticks the odometer and starts a fresh copy of itself. With baseTime at 0, the label shows 1
    /// at once and 2 one second later, so the display runs one ahead of elapsed time.
    /// </summary>
    IEnumerator timerCount()
    {
        cointxt.text = string.Empty + score.ToString();
        baseTime++;
        timer.text = string.Empty + baseTime.ToString();
        yield return new WaitForSeconds(1f);
        odometer.GetComponent<OdometerExample>().IncrementOnce();
        StartCoroutine("timerCount");
    }

    /// <summary>
    /// Forces a garbage collection and starts the asynchronous load. It then clears the per-race
    /// keys and restores normal time while loading runs, and yielding the operation resumes the
    /// coroutine once the load completes.
    /// </summary>
    IEnumerator loadScene(string loadscene)
    {
        System.GC.Collect();
       
        AsyncOperation async = Application.LoadLevelAsync(loadscene);
        Reset();
        Time.timeScale = 1;
        yield return async;
    }


    /// <summary>
    /// Because it is static, Reset needs no instance. It zeroes the control and state keys in
    /// PlayerPrefs plus the flags in cube3 and gamefinishScripts. It leaves baseTime, score and
    /// PatterCheck.checkpointsPassed unchanged.
    /// </summary>
    public static void Reset()
    {
        PlayerPrefs.SetInt("nowstop", 0);
        PlayerPrefs.SetInt("skid", 0);
        PlayerPrefs.SetFloat("speed", 0);
        PlayerPrefs.SetInt("speedPressed", 0);
        PlayerPrefs.SetFloat("back", 0);
        PlayerPrefs.SetInt("backPressed", 0);
        PlayerPrefs.SetFloat("up", 0);
        PlayerPrefs.SetInt("upPressed", 0);
        PlayerPrefs.SetFloat("down", 0);
        PlayerPrefs.SetInt("downPressed", 0);
        PlayerPrefs.SetInt("comp", 0);
        PlayerPrefs.SetInt("backss", 0);
        PlayerPrefs.SetInt("launch", 0);
        cube3.nowreset = false;
        gamefinishScripts.lap = 0;
        PlayerPrefs.SetInt("Player1Time", 0);
        PlayerPrefs.SetInt("Player2Time", 0);
        Debug.Log("Reset called");
    }
}
