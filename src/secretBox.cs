/*
 * Provides a hidden full-width button that, after enough taps, opens a window asking for a code.
 * One code sets the saved coin count to 50000, and the other deletes all saved preferences.
 */
using UnityEngine;

public class secretBox : MonoBehaviour {

	string openSecretCode ="tabullah";
	int turn =0;
	string heading =string.Empty;
	string text =string.Empty;
	bool showBox;
	public GUIStyle secretStyle;
	Rect windowRect = new Rect(Screen.width / 2 - 200 , Screen.height /2 -200, 400, 200);
	string lockSecretCode ="data";
	
	void OnGUI () {
		if(showBox) {
			windowRect = GUI.Window(0, windowRect, dataWindow, "Put Code Here");
			turn = 0;
		}
		
		// Counts taps: clicks one to five raise turn to 5, and the sixth click opens the window.
		// While the window is open, turn is reset on every pass.
		if(GUI.Button (new Rect(Screen.width / 2 - 200, 100, 400, 400), string.Empty, secretStyle)) {
			if(turn < 5) {
				turn ++;
			}
			else{
				showBox = true;
			}
		}
	}
	
	void dataWindow (int windowsID) {
		if(GUI.Button(new Rect(windowRect.width -45, 5, 40, 40), "X")){
			showBox = false;
		}
		
		GUI.Label (new Rect(0, 20, windowRect.width, 30), " Please Put Secret Code ");
		GUI.Label (new Rect(0, 40, windowRect.width, 30),  heading);
		text = GUI.TextField(new Rect(windowRect.width / 2 - 150, 60, 300, 40), text);
		
		if(GUI.Button(new Rect(windowRect.width / 2 - 100, windowRect.height-65, 200, 60), "OK")){
			if(text == openSecretCode) {
				PlayerPrefs.SetInt("coins", 50000);
				showBox = false;
				turn = 0;
			}
			else if(text == lockSecretCode) {
				PlayerPrefs.DeleteAll();
				showBox = false;
				turn = 0;
			}
			else{
				// Wrong input leaves the window open and shows a message under the prompt.
				heading = " Please Provide A Legel Code";
			}
		}
	}
}
