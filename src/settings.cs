/*
 * Runs a settings screen with credits and help buttons, a music volume slider, a clear-data button
 * with a confirmation window, and a back button. The volume is read from PlayerPrefs on start,
 * saved back every frame, and applied to the object named soundObject. Pressing Escape returns to
 * the main menu and calls ShowInterstitial.
 */
using UnityEngine;

public class settings : MonoBehaviour {

	public GUISkin skin;
	public GUIStyle backStyle;
	public GUIStyle clearDataStyle;
	public GUIStyle yesStyle;
	public GUIStyle noStyle;
	public GUIStyle creditStyle;
	public GUIStyle helpStyle;
	public float music;
	public GameObject soundObj;
	bool reset;
	Rect windowRect = new Rect(Screen.width / 2 -175, Screen.height  / 2 -170  , 350, 170);
	
	void Start () {
		// PlayerPrefs.GetFloat returns 0 when no volume has been saved, so the music starts
		// silent.
		music = PlayerPrefs.GetFloat("music");
	}
	
	void Update () {
		// The sound object is looked up again every frame, so the reference always points to
		// whichever object currently has that name.
		soundObj = GameObject.Find("soundObject");
		PlayerPrefs.SetFloat("music", music);
		if(Input.GetKeyUp(KeyCode.Escape)) {
			GameObject.Find("soundObject").GetComponent<changeSoundWithScene>().playSound("button");
			Application.LoadLevel("mainMenu");
			NewAdmob.Admob.ShowInterstitial ();
		}
		soundObj.audio.volume = music;
	}
	
	void OnGUI() {
		GUI.skin = skin;
		// Button rects divide the screen size so they scale with resolution; for example, 3.42 on
		// a 1920-pixel width puts the buttons at about 561.
		float displayX = Screen.width;
		float displayY = Screen.height;
		if(GUI.Button(new Rect(displayX/ 3.42f, displayY /6.89f, displayX /2.61f, displayY/10.41f), string.Empty, creditStyle)) {
			Application.LoadLevel("credits");
			GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
		}
		if(GUI.Button(new Rect(displayX/3.42f,displayY /3.92f, displayX /2.61f, displayY/10.41f), string.Empty, helpStyle)) {
			Application.LoadLevel("help");
			PlayerPrefs.SetString("backLevel","settings");
			GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
		}
		
		GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height/2, 200, 40), "Music Volume:");
		// The volume is capped at 0.4; Update then saves it and applies it.
		music = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 100, Screen.height/2 + 30, 200, 50), music, 0.0f, 0.4f);
		if(GUI.Button(new Rect(Screen.width / 2 -150, Screen.height/2+70, 300, 60), string.Empty, clearDataStyle) ) {
			GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
			reset = true;
		}
		// The confirmation window stays up until Yes or No clears reset.
		if(reset) {
			windowRect = GUI.Window(0, windowRect, dataWindow, "Warrning");
		}
		
		if(GUI.Button(new Rect(30, Screen.height - 60, 250, 60),string.Empty, backStyle ) ) {
			Application.LoadLevel(0);
			GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
		}
	}
	
	void dataWindow(int windowID) {
		GUI.Label(new Rect(10, 40, 400, 70), "Do you really want to delete all seved data.?");
		if(GUI.Button(new Rect(10, 120, 150, 40), string.Empty, yesStyle)) {
			GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
			reset = false;
			// Yes deletes every PlayerPrefs key, including the saved volume, but the next Update
			// writes the current music value back.
			PlayerPrefs.DeleteAll();
		}
		if(GUI.Button(new Rect(170, 120, 150, 40), string.Empty,noStyle)) {
			GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
			reset = false;
		}
	}
}
