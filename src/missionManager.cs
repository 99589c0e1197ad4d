/*
 * Shows an achievements screen with two views of mission progress, both read from PlayerPrefs keys
 * "level1" to "level39", which hold the strings "true" or "false", three keys per level for
 * thirteen levels. Start launches getMissions only in the "achievements" scene. On first run that
 * coroutine seeds every key to "false"; after that it fills the current-level view with mission
 * texts, tick icons, a completion badge and the width of a clipped progress bar. OnGUI draws one
 * of two windows, chosen by the MissionsWindow and cMissionsWindow flags, and each window's tab
 * button swaps the flags and reruns getMissions or getCompletedMissions. The completed view lets
 * the player browse levels 1 up to the stored "completedMissions" count through cDisplayMission,
 * and all layout is sized from wr.
 */
using UnityEngine;
using System.Collections;

public class MissionManager : MonoBehaviour
{
	
	
	public GUIStyle missionTab;
	public GUIStyle cMissionTab;
	public GUIStyle missionButtons;
	public GUIStyle levelStyle;
	public GUIStyle completeStyle;
	public GUIStyle tickStyle;
	public GUIStyle trophy;
	public GUIStyle trophyText;
	public GUIStyle missionText1;
	public GUIStyle missionText2;
	public GUIStyle missionText3;
	public GUIStyle progressStyle;
	public GUIStyle cLevelNum;
	public GUIStyle cPercent;
	public GUIStyle cNextBtn;
	public GUIStyle cBackBtn;
	public GUIStyle backBtn;
	public GUIStyle cMissionSet2Style;
	
	/// <summary>
	/// levelNumbers and trophiesName are indexed by level 0 to 12, so each needs thirteen entries.
	/// completeStatus is indexed by a count of finished missions from 0 to 3, and tickIcons uses
	/// entry 0 for not done and entry 1 for done.
	/// </summary>
	public Texture2D[] levelNumbers;
	public Texture2D[] completeStatus;
	public Texture2D[] tickIcons;
	public Texture2D[] cTickIcon = new Texture2D[3];
	
	public Texture2D barEmpty;
	public Texture2D barFull;

	
	//Mission Sets
	
	public string[] trophiesName;
	
	/// <summary>
	/// Each set holds the three mission descriptions of one level: set N is shown for level index
	/// N-1 and pairs with keys level(3N-2) to level(3N), so set 5 goes with level13, level14 and
	/// level15.
	/// </summary>
	public string[] missionsSet1 = new string[3];
	public string[] missionsSet2 = new string[3];
	public string[] missionsSet3 = new string[3];
	public string[] missionsSet4 = new string[3];
	public string[] missionsSet5 = new string[3];
	public string[] missionsSet6 = new string[3];
	public string[] missionsSet7 = new string[3];
	public string[] missionsSet8 = new string[3];
	public string[] missionsSet9 = new string[3];
	public string[] missionsSet10 = new string[3];
	public string[] missionsSet11 = new string[3];
	public string[] missionsSet12 = new string[3];
	public string[] missionsSet13 = new string[3];
	
	/// <summary>
	/// The x term reduces to 10 in integer math; on a 1280x720 screen the window is 10,10,1260,600.
	/// </summary>
	Rect windowRect = new Rect(Screen.width/2-Screen.width/2+10, 10, Screen.width-20, Screen.height/1.2f);
	/// <summary>
	/// Copy of windowRect taken in Start; every Rect in both windows is a fraction of this copy, so
	/// later values returned by GUI.Window do not change the layout.
	/// </summary>
	Rect wr;
	/// <summary>
	/// Width in pixels of the filled part of the current-level bar; it shows 33 until getMissions
	/// sets it.
	/// </summary>
	float barDisplay = (33f); //current progress
	/// <summary>
	/// Filled width of the completed-view bar, set only in getCompletedMissions.
	/// </summary>
	float cProgressBar;	
	bool[] missionBool = new bool[40];
	bool MissionsWindow = true;
	bool cMissionsWindow = false;
	/// <summary>
	/// Indexes 1 to 39 match the key numbers; index 0 is never filled.
	/// </summary>
	string[] missions = new string[40];
	string currentTrophy;
	string cTrophyName;
	/// <summary>
	/// Assigned one of the inspector arrays itself rather than a copy, so it reads whatever that
	/// set holds.
	/// </summary>
	string[] cMissionSet = new string[3];
	string[] currentMissions = new string[3];
	string[] cMissionSet2 = new string[3];
	
	Texture2D tickIcon1;
	Texture2D tickIcon2;
	Texture2D tickIcon3;
	Texture2D completeTX;
	Texture2D currentLevelTX;
		
	int currentLevel;
	int completeInt;
	int completedMissions;
	/// <summary>
	/// 0 means no level is chosen in the completed view, and 1 to 13 select missionsSet1 to
	/// missionsSet13.
	/// </summary>
	int cDisplayMission = 0;
		
	// Use this for initialization
	void Start ()
	{
		// Taken once here, so a change in screen size after Start does not resize the layout.
		wr = windowRect;
		
		string currentLevelName = Application.loadedLevelName;
		
		// In any other scene no data is loaded, but OnGUI still draws the window with its
		// defaults.
		if (currentLevelName == "achievements") {
			StartCoroutine ("getMissions");
		}
	
	}
	
	
	IEnumerator getMissions()
	{
		// Reading starts one second after the coroutine is launched, and again after every
		// restart.
		yield return new WaitForSeconds (1f);
		string levelKey = "level";
					
		// level39 is the last key the seeding branch writes, so its presence is taken to mean that
		// all 39 keys exist.
		if (PlayerPrefs.HasKey ("level39")) {
								
			// Each pass loads one more key, but the rest of the body repeats on every pass with
			// the same currentLevel, so the shown state comes from the final pass, when i is 39
			// and all keys are loaded.
			for (int i=1; i<=39; i++) {
				missions [i] = PlayerPrefs.GetString (levelKey + i.ToString ());
				// bool.Parse throws a FormatException on any string other than true or false,
				// which ends the coroutine at that point.
				missionBool [i] = bool.Parse (PlayerPrefs.GetString (levelKey + i.ToString ()));
				currentLevel = PlayerPrefs.GetInt ("currentLevel");
				currentLevelTX = levelNumbers [currentLevel];
				levelStyle.normal.background = currentLevelTX;
												
				// Level n takes missions 3n+1 to 3n+3; for example, level 4 reads missions 13, 14
				// and 15 with missionsSet5. A level outside 0 to 12 matches no case and leaves the
				// previous set in place.
				switch (currentLevel) {
				case 0:
													
					cMissionSet = missionsSet1;
					currentMissions [0] = missions [1];
					currentMissions [1] = missions [2];
					currentMissions [2] = missions [3];
					break;
				case 1:
					cMissionSet = missionsSet2;
					currentMissions [0] = missions [4];
					currentMissions [1] = missions [5];
					currentMissions [2] = missions [6];
					
					break;
				case 2:
					
					cMissionSet = missionsSet3;
					currentMissions [0] = missions [7];
					currentMissions [1] = missions [8];
					currentMissions [2] = missions [9];
					break;
				case 3:
					
					cMissionSet = missionsSet4;
					currentMissions [0] = missions [10];
					currentMissions [1] = missions [11];
					currentMissions [2] = missions [12];
					break;
				case 4:
					cMissionSet = missionsSet5;
					currentMissions [0] = missions [13];
					currentMissions [1] = missions [14];
					currentMissions [2] = missions [15];
					break;
				case 5:
					cMissionSet = missionsSet6;
					currentMissions [0] = missions [16];
					currentMissions [1] = missions [17];
					currentMissions [2] = missions [18];
					break;
				case 6:
					cMissionSet = missionsSet7;
					currentMissions [0] = missions [19];
					currentMissions [1] = missions [20];
					currentMissions [2] = missions [21];
					break;
				case 7:
					cMissionSet = missionsSet8;
					currentMissions [0] = missions [22];
					currentMissions [1] = missions [23];
					currentMissions [2] = missions [24];
					break;
				case 8:
					cMissionSet = missionsSet9;
					currentMissions [0] = missions [25];
					currentMissions [1] = missions [26];
					currentMissions [2] = missions [27];
					break;
				case 9:
					cMissionSet = missionsSet10;
					currentMissions [0] = missions [28];
					currentMissions [1] = missions [29];
					currentMissions [2] = missions [30];
					break;
				case 10:
					cMissionSet = missionsSet11;
					currentMissions [0] = missions [31];
					currentMissions [1] = missions [32];
					currentMissions [2] = missions [33];
					break;
				case 11:
					cMissionSet = missionsSet12;
					currentMissions [0] = missions [34];
					currentMissions [1] = missions [35];
					currentMissions [2] = missions [36];
					break;
				case 12:
					cMissionSet = missionsSet13;
					currentMissions [0] = missions [37];
					currentMissions [1] = missions [38];
					currentMissions [2] = missions [39];
					break;
				}
				// fpb equals the full width of the bar drawn in currentWindow, wr.width/3; with
				// wr.width 1260 that is 420, so each finished mission adds 140.
				float fpb = (wr.width / 3f); //fullprogressbar
				
				
				
				// The three switches run in order, and each "true" counts in done and widens
				// barDisplay by a third. If only mission 3 is done the bar is one third full.
				int done = 0;
				// A string that is neither "true" nor "false" matches no case and keeps the
				// previous tick and text colour.
				switch (currentMissions[0]) {
					
				// A "false" mission leaves done and barDisplay alone; if no mission reads "true",
				// barDisplay keeps its earlier value unless the completeStatus check below zeroes
				// it.
				case "false":
					missionText1.normal.textColor = Color.gray;
					tickIcon1 = tickIcons[0];
					
					break;
					
				case "true":
					missionText1.normal.textColor = Color.black;
					tickIcon1 = tickIcons[1];
					barDisplay = ((fpb/3)*++done); //current progress
					break;	
					
					
				}
					
				switch (currentMissions[1]) {
					
				case "false":
					missionText2.normal.textColor = Color.gray;
					tickIcon2 = tickIcons[0];
					
					break;
					
				case "true":
					missionText2.normal.textColor = Color.black;
					tickIcon2 = tickIcons[1];
					barDisplay = ((fpb/3)*++done); //current progress	
					break;	
					
					
				}
					
				switch (currentMissions[2]) {
					
				case "false":
					missionText3.normal.textColor = Color.gray;
					tickIcon3 = tickIcons[0];
					break;
					
				case "true":
					missionText3.normal.textColor = Color.black;
					tickIcon3 = tickIcons[1];
					barDisplay = ((fpb/3)*++done); //current progress						
					break;	
					
					
				}
					
				currentTrophy = trophiesName [currentLevel];
				
				completeInt = PlayerPrefs.GetInt ("completeStatus");
				// done ranges from 0 to 3 here, so completeStatus needs four textures.
				completeStyle.normal.background = completeStatus [done];
									
				// Runs after the three switches, so with "completeStatus" at 0 the bar is drawn
				// empty even though the ticks and the badge still reflect the keys.
				if (completeInt == 0) {
					barDisplay = (0);				
				}

								
			}
		
		}else{
			// A float 1 prints as "1", so the keys written are "level1" through "level39", one per
			// call, 39 in all.
			float keyNum = 1;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			keyNum++;
			PlayerPrefs.SetString (levelKey+keyNum.ToString(), "false");
			
			keyNum = 1;
			
			// Starts a fresh profile at level 0 with no completed missions.
			PlayerPrefs.SetInt("currentLevel",0);
			PlayerPrefs.SetInt ("completeStatus", 0);
			PlayerPrefs.SetInt("completedMissions",0);
			
			
			// The restarted coroutine waits another second, finds level39 and takes the reading
			// branch.
			StartCoroutine("getMissions");
				
		}		
	}
	
	//cMission = completed mission
	
	IEnumerator getCompletedMissions (int wait)
	{
		
		// Read before the wait, so the value is the one stored when the coroutine started.
		completedMissions = PlayerPrefs.GetInt ("completedMissions");
		// The wait comes from the caller: 1 when the view is opened from the tab, 0 from the
		// browse buttons.
		yield return new WaitForSeconds (wait);
		// These defaults apply first, so cDisplayMission 0 or any value without a case shows the
		// empty badge and three unticked icons.
		cPercent.normal.background = completeStatus [0];
		// Set to the full bar width, wr.width/3, whatever the count of finished missions.
		cProgressBar = (wr.width / 3f); 
		cTickIcon[0] = tickIcons[0];
		cTickIcon[1] = tickIcons[0];
		cTickIcon[2] = tickIcons[0];
		
		int cpb = 0;
		
		// Case k shows level k: levelNumbers and trophiesName at k-1, missionsSetk, and keys
		// level(3k-2) to level(3k), so case 4 reads level10, level11 and level12.
		switch (cDisplayMission) {
			
		case 1: 
			cLevelNum.normal.background = levelNumbers [0];
			cTrophyName = trophiesName [0];
			cMissionSet2 = missionsSet1;
			cpb = 0;
			
			// The comparison is exact, so only the lowercase string "true" ticks a mission.
			if(PlayerPrefs.GetString("level1") == "true") { 
				cTickIcon[0] = tickIcons[1]; 
				cpb++; 
			}
			if(PlayerPrefs.GetString("level2") == "true") { 
				cTickIcon[1] = tickIcons[1]; 
				cpb++; 
			}				
			if(PlayerPrefs.GetString("level3") == "true"){  
				cTickIcon[2] = tickIcons[1]; 
				cpb++; 
			}
			
			// cpb counts the ticked missions from 0 to 3 and picks the matching badge.
			cPercent.normal.background = completeStatus[cpb];	
			
			break;
		case 2:

			cLevelNum.normal.background = levelNumbers [1];				
			cTrophyName = trophiesName [1];	
			cMissionSet2 = missionsSet2;
			cpb = 0;
				
			
			if(PlayerPrefs.GetString("level4") == "true") { 
				cTickIcon[0] = tickIcons[1]; 
				cpb++; 
			}
			if(PlayerPrefs.GetString("level5") == "true") { 
				cTickIcon[1] = tickIcons[1]; 
				cpb++; 
			}				
			if(PlayerPrefs.GetString("level6") == "true"){  
				cTickIcon[2] = tickIcons[1]; 
				cpb++; 
			}
			
			cPercent.normal.background = completeStatus[cpb];	
			
			break;
		case 3: 

			cLevelNum.normal.background = levelNumbers [2]; 
			cTrophyName = trophiesName [2];	
			cMissionSet2 = missionsSet3;
			cpb = 0;
			  
			
			if(PlayerPrefs.GetString("level7") == "true") { 
				cTickIcon[0] = tickIcons[1]; 
				cpb++; 
			}
			if(PlayerPrefs.GetString("level8") == "true") { 
				cTickIcon[1] = tickIcons[1]; 
				cpb++; 
			}				
			if(PlayerPrefs.GetString("level9") == "true"){  
				cTickIcon[2] = tickIcons[1]; 
				cpb++; 
			}
			
			cPercent.normal.background = completeStatus[cpb];	
			break;
		case 4: 

			cLevelNum.normal.background = levelNumbers [3];
			cTrophyName = trophiesName [3];	
			cMissionSet2 = missionsSet4;
			cpb = 0;
				
			
			if(PlayerPrefs.GetString("level10") == "true") { 
				cTickIcon[0] = tickIcons[1]; 
				cpb++; 
			}
			if(PlayerPrefs.GetString("level11") == "true") { 
				cTickIcon[1] = tickIcons[1]; 
				cpb++; 
			}				
			if(PlayerPrefs.GetString("level12") == "true"){  
				cTickIcon[2] = tickIcons[1]; 
				cpb++; 
			}
			
			cPercent.normal.background = completeStatus[cpb];
			break;
		case 5: 
			

			cLevelNum.normal.background = levelNumbers [3];
			cLevelNum.normal.background = levelNumbers [4];
			cTrophyName = trophiesName [4];
			cMissionSet2 = missionsSet5;
			cpb = 0;
			
			
			if(PlayerPrefs.GetString("level13") == "true") { 
				cTickIcon[0] = tickIcons[1]; 
				cpb++; 
			}
			if(PlayerPrefs.GetString("level14") == "true") { 
				cTickIcon[1] = tickIcons[1]; 
				cpb++; 
			}				
			if(PlayerPrefs.GetString("level15") == "true"){  
				cTickIcon[2] = tickIcons[1]; 
				cpb++; 
			}
			
			cPercent.normal.background = completeStatus[cpb];
			break;
		case 6:

			cLevelNum.normal.background = levelNumbers [4];
			cLevelNum.normal.background = levelNumbers [5];
			cTrophyName = trophiesName [5];		
			cMissionSet2 = missionsSet6;
			cpb = 0;
			
			
			if(PlayerPrefs.GetString("level16") == "true") { 
				cTickIcon[0] = tickIcons[1]; 
				cpb++; 
			}
			if(PlayerPrefs.GetString("level17") == "true") { 
				cTickIcon[1] = tickIcons[1]; 
				cpb++; 
			}				
			if(PlayerPrefs.GetString("level18") == "true"){  
				cTickIcon[2] = tickIcons[1]; 
				cpb++; 
			}
			
			cPercent.normal.background = completeStatus[cpb];
			break;
		case 7:

			cLevelNum.normal.background = levelNumbers [5];
			cLevelNum.normal.background = levelNumbers [6];
			cTrophyName = trophiesName [6];
			cMissionSet2 = missionsSet7;
			cpb = 0;
			
			
			if(PlayerPrefs.GetString("level19") == "true") { 
				cTickIcon[0] = tickIcons[1]; 
				cpb++; 
			}
			if(PlayerPrefs.GetString("level20") == "true") { 
				cTickIcon[1] = tickIcons[1]; 
				cpb++; 
			}				
			if(PlayerPrefs.GetString("level21") == "true"){  
				cTickIcon[2] = tickIcons[1]; 
				cpb++; 
			}
			
			cPercent.normal.background = completeStatus[cpb];
			break;
		case 8:

			cLevelNum.normal.background = levelNumbers [6];
			cLevelNum.normal.background = levelNumbers [7];
			cTrophyName = trophiesName [7];
			cMissionSet2 = missionsSet8;
			cpb = 0;
			
			
			if(PlayerPrefs.GetString("level22") == "true") { 
				cTickIcon[0] = tickIcons[1]; 
				cpb++; 
			}
			if(PlayerPrefs.GetString("level23") == "true") { 
				cTickIcon[1] = tickIcons[1]; 
				cpb++; 
			}				
			if(PlayerPrefs.GetString("level24") == "true"){  
				cTickIcon[2] = tickIcons[1]; 
				cpb++; 
			}
			
			cPercent.normal.background = completeStatus[cpb];
			break;
		case 9:

			cLevelNum.normal.background = levelNumbers [7];
			cLevelNum.normal.background = levelNumbers [8];
			cTrophyName = trophiesName [8];	
			cMissionSet2 = missionsSet9;
			cpb = 0;
			
			
			if(PlayerPrefs.GetString("level25") == "true") { 
				cTickIcon[0] = tickIcons[1]; 
				cpb++; 
			}
			if(PlayerPrefs.GetString("level26") == "true") { 
				cTickIcon[1] = tickIcons[1]; 
				cpb++; 
			}				
			if(PlayerPrefs.GetString("level27") == "true"){  
				cTickIcon[2] = tickIcons[1]; 
				cpb++; 
			}
			
			cPercent.normal.background = completeStatus[cpb];
			break;
		case 10:
			
			cLevelNum.normal.background = levelNumbers [8];
			cLevelNum.normal.background = levelNumbers [9];
			cTrophyName = trophiesName [9];
			cMissionSet2 = missionsSet10;
			cpb = 0;
			
			
			if(PlayerPrefs.GetString("level28") == "true") { 
				cTickIcon[0] = tickIcons[1]; 
				cpb++; 
			}
			if(PlayerPrefs.GetString("level29") == "true") { 
				cTickIcon[1] = tickIcons[1]; 
				cpb++; 
			}				
			if(PlayerPrefs.GetString("level30") == "true"){  
				cTickIcon[2] = tickIcons[1]; 
				cpb++; 
			}
			
			cPercent.normal.background = completeStatus[cpb];	
			break;
		case 11: 

			cLevelNum.normal.background = levelNumbers [9];
			cLevelNum.normal.background = levelNumbers [10];
			cTrophyName = trophiesName [10];
			cMissionSet2 = missionsSet11;
			cpb = 0;
			
			
			if(PlayerPrefs.GetString("level31") == "true") { 
				cTickIcon[0] = tickIcons[1]; 
				cpb++; 
			}
			if(PlayerPrefs.GetString("level32") == "true") { 
				cTickIcon[1] = tickIcons[1]; 
				cpb++; 
			}				
			if(PlayerPrefs.GetString("level33") == "true"){  
				cTickIcon[2] = tickIcons[1]; 
				cpb++; 
			}
			
			cPercent.normal.background = completeStatus[cpb];	
			break;
		case 12:

			cLevelNum.normal.background = levelNumbers [10];
			cLevelNum.normal.background = levelNumbers [11];
			cTrophyName = trophiesName [11];	
			cMissionSet2 = missionsSet12;
			cpb = 0;
			
			
			if(PlayerPrefs.GetString("level34") == "true") { 
				cTickIcon[0] = tickIcons[1]; 
				cpb++; 
			}
			if(PlayerPrefs.GetString("level35") == "true") { 
				cTickIcon[1] = tickIcons[1]; 
				cpb++; 
			}				
			if(PlayerPrefs.GetString("level36") == "true"){  
				cTickIcon[2] = tickIcons[1]; 
				cpb++; 
			}
			
			cPercent.normal.background = completeStatus[cpb];	
			break;
		case 13: 

			cLevelNum.normal.background = levelNumbers [11];
			cLevelNum.normal.background = levelNumbers [12];
			cTrophyName = trophiesName [12];
			cMissionSet2 = missionsSet13;
			cpb = 0;
			
			
			if(PlayerPrefs.GetString("level37") == "true") { 
				cTickIcon[0] = tickIcons[1]; 
				cpb++; 
			}
			if(PlayerPrefs.GetString("level38") == "true") { 
				cTickIcon[1] = tickIcons[1]; 
				cpb++; 
			}				
			if(PlayerPrefs.GetString("level39") == "true"){  
				cTickIcon[2] = tickIcons[1]; 
				cpb++; 
			}
			
			cPercent.normal.background = completeStatus[cpb];	
			break;
		}
	}
			
	
	
	void OnGUI ()
	{
		

		
		// Drawn outside both windows, so it is available in either view.
		if (GUI.Button (new Rect (10, Screen.height - 85, 200, 80), string.Empty, backBtn)) {
			Application.LoadLevel ("mainMenu");
			// Unity does not load the scene immediately, so this sound call still runs; it needs
			// an object named "audioPlayer" that has a changeSoundWithScene component.
			GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
		}
		
		// Both windows use ID 0 and share windowRect; the tab buttons always set the two flags to
		// opposite values, so only one window is drawn per frame.
		if(MissionsWindow){
			windowRect = GUI.Window(0, windowRect, currentWindow, string.Empty,missionTab);
		}
		
		if(cMissionsWindow){
			windowRect = GUI.Window(0, windowRect, completedWindow, string.Empty,cMissionTab);
		}
	
		
	}
	
	/// <summary>
	/// Draws the current-level view from the fields that getMissions fills; its tab button switches
	/// to the completed view.
	/// </summary>
	void currentWindow(int windowID){
		
		if (GUI.Button (new Rect (8, 4, (wr.width / 2.2f), (wr.height / 6.5f)), string.Empty, missionButtons)) {
			cMissionsWindow = true;
			MissionsWindow = false;
			
			
			// Counts every level up to and including the current one; with currentLevel 2 it
			// stores 3, so levels 1 to 3 can be browsed.
			PlayerPrefs.SetInt("completedMissions", (PlayerPrefs.GetInt("currentLevel") + 1));
			
			// Selects level 1 on the first opening; later openings keep the level last browsed.
			if(PlayerPrefs.GetInt("completedMissions") > 0 && cDisplayMission == 0) { 
				cDisplayMission = 1; 
			}
					
			// The string overload passes 1 as the wait, so the completed view shows its defaults
			// for a second before the keys are read.
			StartCoroutine("getCompletedMissions", 1);

			
		}
				
		// Positions are fractions of wr; with wr.width 1260 and height 600 the level box sits at
		// 180,130 and is 420 by 40.
		GUI.Box (new Rect ((wr.width / 7), (wr.height / 4.6f), (wr.width / 3), (wr.height / 15)), string.Empty, levelStyle);
		GUI.Box (new Rect ((wr.width / 7), (wr.height / 3.4f), (wr.width / 3.5f), (wr.height / 20)), string.Empty, completeStyle);		
		GUI.Box (new Rect ((wr.width - (wr.width/2.5f)), (wr.height / 5), (wr.width / 5), (wr.height / 6)), string.Empty, trophy);
		GUI.Box (new Rect ((wr.width - (wr.width/2)), (wr.height / 4.3f), (wr.width / 2.5f), (wr.height / 6)), currentTrophy, trophyText);		
		
		
		//Progress bar
		GUI.BeginGroup (new Rect ((wr.width / 7), (wr.height / 2.8f), (wr.width / 3), (wr.height / 18)));
				
		GUI.Box (new Rect (0, 0, (wr.width / 3), (wr.height / 18)), barEmpty, progressStyle);  //empty bar
		
		
		// The inner group is barDisplay wide and clips the full-width barFull texture, so only
		// that much of it shows over the empty bar.
		GUI.BeginGroup (new Rect (0, 0, barDisplay, (wr.height / 18)));			//full bar
				
		GUI.Box (new Rect (0, 0, (wr.width / 3), (wr.height / 18)), barFull, progressStyle);
		
		GUI.EndGroup ();
		
		GUI.EndGroup ();
		
		// All three rows are sized by tickIcons[0], and tickIcons[1] is drawn in the same boxes.
		GUI.Box (new Rect ((wr.width / 8), (wr.height / 2.2f), tickIcons [0].width, tickIcons [0].height), tickIcon1, tickStyle);
		GUI.Box (new Rect ((wr.width / 8), (wr.height / 1.8f), tickIcons [0].width, tickIcons [0].height), tickIcon2, tickStyle);
		GUI.Box (new Rect ((wr.width / 8), (wr.height / 1.52f), tickIcons [0].width, tickIcons [0].height), tickIcon3, tickStyle);
		
		// Text colours come from missionText1 to missionText3, which getMissions turns black for
		// done and gray for not done.
		GUI.Box (new Rect ((wr.width / 4), (wr.height / 2.2f), (wr.width / 1.5f), tickIcons [0].height), cMissionSet [0], missionText1);
		GUI.Box (new Rect ((wr.width / 4), (wr.height / 1.8f), (wr.width / 1.5f), tickIcons [0].height), cMissionSet [1], missionText2);
		GUI.Box (new Rect ((wr.width / 4), (wr.height / 1.52f), (wr.width / 1.5f), tickIcons [0].height), cMissionSet [2], missionText3);
		
	}
	
	
	/// <summary>
	/// Draws the completed-level view that getCompletedMissions fills, with a tab back to the
	/// current view and next and back buttons.
	/// </summary>
	void completedWindow(int windowID){
				
		// Placed against the right edge, 8 pixels in, mirroring the tab in currentWindow.
		if (GUI.Button (new Rect ((wr.width - (wr.width / 2.2f)) - 8, 4, wr.width / 2.2f, wr.height / 6.5f), string.Empty, missionButtons)) {
			cMissionsWindow = false;
			MissionsWindow = true;
			// Rereads the current level, which again waits one second before the view updates.
			StartCoroutine("getMissions");
					
			
		}
		
		GUI.Box (new Rect ((wr.width / 7), (wr.height / 4.6f), (wr.width / 3), (wr.height / 15)), string.Empty, cLevelNum);
		GUI.Box (new Rect ((wr.width / 7), (wr.height / 3.4f), (wr.width / 3.5f), (wr.height / 20)), string.Empty, cPercent);		
		GUI.Box (new Rect ((wr.width - (wr.width/2.5f)), (wr.height / 5), (wr.width / 5), (wr.height / 6)), string.Empty, trophy);
		GUI.Box (new Rect ((wr.width - (wr.width/2)), (wr.height / 4.3f), (wr.width / 2.5f), (wr.height / 6)), cTrophyName, trophyText);		
				
		//Progress bar
		GUI.BeginGroup (new Rect ((wr.width / 7), (wr.height / 2.8f), (wr.width / 3), (wr.height / 18)));
				
		GUI.Box (new Rect (0, 0, (wr.width / 3), (wr.height / 18)), barEmpty, progressStyle);  //empty bar
		
		
		// cProgressBar is always the full bar width, so this bar is drawn filled.
		GUI.BeginGroup (new Rect (0, 0, cProgressBar, (wr.height / 18)));			//full bar
				
		GUI.Box (new Rect (0, 0, (wr.width / 3), (wr.height / 18)), barFull, progressStyle);
		
		GUI.EndGroup ();
		
		GUI.EndGroup ();
		
		GUI.Box (new Rect ((wr.width / 8), (wr.height / 2.2f), tickIcons [0].width, tickIcons [0].height), cTickIcon [0], tickStyle);
		GUI.Box (new Rect ((wr.width / 8), (wr.height / 1.8f), tickIcons [0].width, tickIcons [0].height), cTickIcon [1], tickStyle);
		GUI.Box (new Rect ((wr.width / 8), (wr.height / 1.52f), tickIcons [0].width, tickIcons [0].height), cTickIcon [2], tickStyle);
		
		// One style serves all three rows, so done and not done missions differ here only by their
		// tick icons.
		GUI.Box (new Rect ((wr.width / 4), (wr.height / 2.2f), (wr.width / 1.5f), tickIcons [0].height), cMissionSet2 [0], cMissionSet2Style);
		GUI.Box (new Rect ((wr.width / 4), (wr.height / 1.8f), (wr.width / 1.5f), tickIcons [0].height), cMissionSet2 [1], cMissionSet2Style);
		GUI.Box (new Rect ((wr.width / 4), (wr.height / 1.52f), (wr.width / 1.5f), tickIcons [0].height), cMissionSet2 [2], cMissionSet2Style);
		
		//browsing buttons
		
			if (GUI.Button (new Rect (wr.width / 2 + 2, wr.height - ((wr.height / 11)), wr.width / 2.2f, (wr.height / 10)), string.Empty, cNextBtn)) {
				
				// Moves forward until the stored count is reached; with a count of 3 and level 3
				// shown, a press only reloads level 3.
				int completed = PlayerPrefs.GetInt ("completedMissions");
				if (completed > 0 && cDisplayMission < completed) {
					cDisplayMission++;
					StartCoroutine("getCompletedMissions", 0);
				} else {
						// A count of 0 returns to the default view with no level selected.
						if (completed == 0){ 
							cDisplayMission = 0;
						}
						StartCoroutine("getCompletedMissions", 0);
				}
			}		
		
			// Moves backward with no wrap-around at either end.
			if (GUI.Button (new Rect (wr.width / 2 -wr.width/2.2f, wr.height - ((wr.height / 11)), wr.width / 2.2f, (wr.height / 10)), string.Empty, cBackBtn)) {
				
				int completed = PlayerPrefs.GetInt ("completedMissions");
				if(completed > 0){
					// At level 1 the press does nothing and the view is not reloaded.
					if (cDisplayMission > 1) {
						cDisplayMission--;
						StartCoroutine("getCompletedMissions", 0);				} 
				}else {
						// Reached only when the stored count is 0 or less; it clears the selection
						// and shows the defaults.
						cDisplayMission = 0;
						StartCoroutine("getCompletedMissions", 0);
						}
				}
			
	
	}
	

}
