/*
 * Shows an exit confirmation popup and hides the button panel when Escape is pressed or the exit
 * button is clicked. In that popup, the no button restores the panel and the yes button quits the
 * application. The three buttons reach OnButtonClick through listeners registered in Start. Escape
 * is checked in Update on every platform and again in LateUpdate on Android, where it also catches
 * a held key.
 */
using UnityEngine;

public class exitApp : MonoBehaviour {
    public GameObject yesBtn;
    public GameObject noBtn;
    public GameObject exitPop;
    public GameObject exitBtn;
    public GameObject btnPnl;

    // Use this for initialization
    void Start () {
        UIEventListener.Get(exitBtn).onClick += OnButtonClick;
        UIEventListener.Get(noBtn).onClick += OnButtonClick;
        UIEventListener.Get(yesBtn).onClick += OnButtonClick;
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            btnPnl.SetActive(false);
            exitPop.SetActive(true);
        }
	}
    /// <summary>
    /// The action is chosen by GameObject name, so a button renamed in the scene no longer matches
    /// its case.
    /// </summary>
    void OnButtonClick(GameObject obj)
    {
        switch (obj.gameObject.name)
        {
            case "exitBtn":
                btnPnl.SetActive(false);
                exitPop.SetActive(true);
                break;
            case "noBtn":
                exitPop.SetActive(false);
                btnPnl.SetActive(true);
                break;
            case "yesBtn":
                Application.Quit();
                break;
        }
    }

    void LateUpdate()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Escape))
            {
                btnPnl.SetActive(false);
                exitPop.SetActive(true);
            }
        }
    }
}
