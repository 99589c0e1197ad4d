/*
 * Runs the race HUD and pause menu, and keeps the race state in static fields shared with other
 * scripts: score, coins, timer, lap, pause, go and the selected car. Start resets those statics,
 * restores the audio setting and activates the car named in PlayerPrefs with its own top speed.
 * Update handles the Escape pause toggle, spawns police once when Player.callPolice is set,
 * advances the timer and derives the score from the car's Z distance. OnGUI draws the HUD and,
 * while paused, the resume, restart and main menu buttons.
 */
using UnityEngine;
public class gameManager : MonoBehaviour
{
    public GUISkin skin;

    public GUISkin skin2;

    public GUIStyle resumeStyle;

    public GUIStyle restartStyle;

    public GUIStyle mainMenuStyle;

    public GameObject[] shields;

    public GameObject[] rockets;

    public GameObject car1;

    public GameObject car2;

    public GameObject car3;

    public GameObject car4;

    public GameObject car5;

    public GameObject car6;

    public GameObject car7;

    public GameObject car8;

    public GameObject car9;

    public GameObject heart;

    public GameObject policePrefab;

    public Transform policePosition;

    public Texture pauseTx;

    public Texture kidTex;

    public Texture muteTexture;

    public Texture unmuteTexture;

    public Texture counterTex;

    /// <summary>
    /// Statics outlive scene loads, which is why Start resets them for each race.
    /// </summary>
    public static int lapNum = 1;

    public static float time1 = 1f;

    public Joystick accelPad;

    public Joystick brakePad;

    public static bool pause;

    public static bool shield;

    public static bool go;

    public static int score;

    public static int coins;

    public static int timerM;

    public static int timerS;

    /// <summary>
    /// Top speed of the selected car, set in Start.
    /// </summary>
    public static float maxVelocity;

    /// <summary>
    /// Name of the selected car; Update looks the car object up by this name every frame.
    /// </summary>
    public static string carStatus;

    private GameObject shieldObj;

    private GameObject missionObj;

    private GameObject CarObject;

    private GameObject issionObj;

    private bool isPolice;

    private bool isMute;

    private Texture volTexture;

    private float shieldTime;

    private float timer1;

    private int timer;

    private int shieldNum;

    private int rocketNum;

    /// <summary>
    /// Saved best score, read once in Start; it is not updated during the race.
    /// </summary>
    private int highScore;

    private int currentLevel;

    private void Start()
    {
        // Only a stored 1 leaves audio running; any other value, including a missing key, pauses
        // all audio.
        if (PlayerPrefs.GetInt("audioLis") == 1)
        {
            AudioListener.pause = false;
        }
        else
        {
            AudioListener.pause = true;
        }
        gameManager.timerM = 0;
        gameManager.timerS = 0;
        gameManager.score = 0;
        // Coins start from the saved total so pickups add to it; the pause menu buttons and the
        // missile shop write it back to PlayerPrefs.
        gameManager.coins = PlayerPrefs.GetInt("coins");
        highScore = PlayerPrefs.GetInt("highScore");
        // Unfreezes time, which the pause menu and the missile window set to 0.
        Time.timeScale = 1f;
        gameManager.pause = false;
        // -1 is SleepTimeout.NeverSleep, which keeps the screen on during the race.
        Screen.sleepTimeout = -1;
        shieldObj = GameObject.Find("shield");
        gameManager.lapNum = 1;
        gameManager.carStatus = PlayerPrefs.GetString("playerSelect");
        // Each branch activates the chosen car, turns off that car's shield and rocket objects,
        // stores their index and sets its top speed; PlayerCar3, for example, uses index 2 and a
        // speed of 60. A name that matches no branch activates no car, and maxVelocity keeps its
        // earlier value.
        if (gameManager.carStatus == "PlayerCar1")
        {
            this.car1.SetActiveRecursively(true);
            this.shields[0].SetActiveRecursively(false);
            this.rockets[0].SetActiveRecursively(false);
            shieldNum = 0;
            rocketNum = 0;
            gameManager.maxVelocity = 40f;
        }
        else if (gameManager.carStatus == "PlayerCar2")
        {
            this.car2.SetActiveRecursively(true);
            this.shields[1].SetActiveRecursively(false);
            this.rockets[1].SetActiveRecursively(false);
            shieldNum = 1;
            rocketNum = 1;
            gameManager.maxVelocity = 45f;
        }
        else if (gameManager.carStatus == "PlayerCar3")
        {
            this.car3.SetActiveRecursively(true);
            this.shields[2].SetActiveRecursively(false);
            this.rockets[2].SetActiveRecursively(false);
            shieldNum = 2;
            rocketNum = 2;
            gameManager.maxVelocity = 60f;
        }
        else if (gameManager.carStatus == "PlayerCar4")
        {
            // PlayerCar4 has no rocket line, so rocketNum keeps its default of 0.
            this.car4.SetActiveRecursively(true);
            this.shields[3].SetActiveRecursively(false);
            shieldNum = 3;
            gameManager.maxVelocity = 40f;
        }
        else if (gameManager.carStatus == "PlayerCar5")
        {
            this.car5.SetActiveRecursively(true);
            this.shields[4].SetActiveRecursively(false);
            this.rockets[4].SetActiveRecursively(false);
            shieldNum = 4;
            rocketNum = 4;
            gameManager.maxVelocity = 50f;
        }
        else if (gameManager.carStatus == "PlayerCar6")
        {
            this.car6.SetActiveRecursively(true);
            this.shields[5].SetActiveRecursively(false);
            this.rockets[5].SetActiveRecursively(false);
            shieldNum = 5;
            rocketNum = 5;
            gameManager.maxVelocity = 40f;
        }
        else if (gameManager.carStatus == "PlayerCar7")
        {
            this.car7.SetActiveRecursively(true);
            this.shields[6].SetActiveRecursively(false);
            this.rockets[6].SetActiveRecursively(false);
            shieldNum = 6;
            rocketNum = 6;
            gameManager.maxVelocity = 45f;
        }
        else if (gameManager.carStatus == "PlayerCar8")
        {
            this.car8.SetActiveRecursively(true);
            this.shields[7].SetActiveRecursively(false);
            this.rockets[7].SetActiveRecursively(false);
            shieldNum = 7;
            rocketNum = 7;
            gameManager.maxVelocity = 50f;
        }
        else if (gameManager.carStatus == "PlayerCar9")
        {
            this.car9.SetActiveRecursively(true);
            this.shields[8].SetActiveRecursively(false);
            this.rockets[8].SetActiveRecursively(false);
            shieldNum = 8;
            rocketNum = 8;
            gameManager.maxVelocity = 40f;
        }
        currentLevel = PlayerPrefs.GetInt("currentLevel");
        missionObj = GameObject.Find("missions");
        // go starts the race timer in Update.
        gameManager.go = true;
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Pauses only when not already paused and the missile window is closed; every other
            // Escape runs the resume branch and sets timeScale to 1.
            if (!gameManager.pause && !missile_fire.showWin)
            {
                Time.timeScale = 0f;
                gameManager.pause = true;
            }
            else
            {
                gameManager.pause = false;
                Time.timeScale = 1f;
            }
        }
        // One police car a race, behind the start line; each call counts for the police missions.
        if (Player.callPolice && !isPolice)
        {
            UnityEngine.Object.Instantiate(policePrefab, policePosition.position, Quaternion.identity);
            isPolice = true;
            PlayerPrefs.SetInt("callPilice", PlayerPrefs.GetInt("callPilice") + 1);
        }
        if (gameManager.go)
        {
            timer1 += Time.deltaTime;
            // Seconds are the whole seconds of the float timer, so the minute turns at 60 s.
            gameManager.timerS = (int)timer1;
            if (gameManager.timerS > 59)
            {
                gameManager.timerM++;
                gameManager.timerS = 0;
                timer1 = 0f;
            }
        }
        // The score is the car's forward distance, rounded, so z 1234.6 gives 1235; while z is not
        // positive the score keeps its last value.
        float carZ = GameObject.Find(gameManager.carStatus).transform.position.z;
        if (carZ > 0f)
        {
            gameManager.score = Mathf.RoundToInt(carZ);
        }
        // highScore keeps the value from Start, so once it is reached the saved best is rewritten
        // every frame with the current score.
        if (highScore <= gameManager.score)
        {
            PlayerPrefs.SetInt("highScore", gameManager.score);
        }
    }

    private void OnGUI()
    {
        GUI.skin = skin;
        GUI.Box(new Rect(Screen.width - 150, 95f, 140f, 30f), string.Empty + gameManager.timerM + " : " + gameManager.timerS);
        GUI.Box(new Rect(Screen.width - 150, 130f, 140f, 30f), "Lap: " + gameManager.lapNum);
        // Coins show in modes 0 and 2 and the kid badge in mode 1, in the same left column as the
        // score.
        if (carCollision.mode == 0 || carCollision.mode == 2)
        {
            GUI.Box(new Rect(10f, 165f, 140f, 50f), "  " + gameManager.coins);
            GUI.Box(new Rect(10f, 165f, 140f, 50f), counterTex);
        }
        GUI.Box(new Rect(10f, 95f, 140f, 30f), string.Empty + gameManager.score);
        if (carCollision.mode == 1)
        {
            GUI.DrawTexture(new Rect(10f, 130f, 100f, 50f), kidTex);
        }
        if (gameManager.pause)
        {
            // The buttons have empty labels; their styles supply the look.
            if (GUI.Button(new Rect(Screen.width / 2 - 100, 145f, 200f, 60f), string.Empty, resumeStyle))
            {
                GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
                gameManager.pause = false;
                Time.timeScale = 1f;
            }
            if (GUI.Button(new Rect(Screen.width / 2 - 100, 210f, 200f, 60f), string.Empty, restartStyle))
            {
                GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
                // The reload leaves timeScale at 0 here, and Start in the reloaded scene sets it
                // back to 1; coins are saved in the same click so the restart keeps them.
                Application.LoadLevel(Application.loadedLevel);
                PlayerPrefs.SetInt("coins", gameManager.coins);
            }
            if (GUI.Button(new Rect(Screen.width / 2 - 100, 275f, 200f, 60f), string.Empty, mainMenuStyle))
            {
                GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
                Application.LoadLevel("mainMenu");
                // Time is unfrozen before leaving, and the race coins are saved.
                Time.timeScale = 1f;
                PlayerPrefs.SetInt("coins", gameManager.coins);
            }
        }
    }
}
