/*
 * Escape shows the exit popup, whose buttons quit the app, hide the popup or load the "menu"
 * scene; each click is routed by the clicked object's name.
 */
using UnityEngine;

public class ExitApp : MonoBehaviour {

	public GameObject yesBtn , noBtn , exitPop , exitMainMenuBtn;

	void Start () {
		
		
		UIEventListener.Get(yesBtn).onClick += OnButtonClick;
		UIEventListener.Get(noBtn).onClick += OnButtonClick;
		UIEventListener.Get(exitMainMenuBtn).onClick += OnButtonClick;
	}
	
	
	void OnButtonClick(GameObject obj)
	{
		switch (obj.gameObject.name) {
			
		case "yesBtn":
			Application.Quit ();
			break;
			
		case "noBtn":
			exitPop.SetActive(false);
			break;
		case "exitMainMenuBtn":
		
			// Time.timeScale is global and survives a scene load, so it goes back to 1 before the
			// menu opens.
			Time.timeScale = 1;
			Application.LoadLevel ("menu");
			break;		
		}
	}

		void LateUpdate () 
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			exitPop.SetActive (true);
		}

	}
}
