/*
 * Shows the results screen after a race. Start reads the race results left in PlayerPrefs, adds
 * the experience earned from the score to the saved level progress, and writes the new level and
 * xp back. Update counts the shown score up from zero. OnGUI draws level, xp, score, coins and
 * time as boxes sized by fractions of the screen, and the public MainMenu and Player methods load
 * other scenes. A rate popup window with two buttons, and a scene router keyed on comeFrom, are
 * also defined here.
 */
using UnityEngine;
public class endGame : MonoBehaviour
{
    public GUISkin skin;

    public GUIStyle detailsStyle;

    public GUIStyle plStyle;

    public GUIStyle leaderStyle;

    public GUIStyle coinsScore;

    public GUIStyle xpStyle;

    public GUIStyle levelStyle;

    public Texture rateBtn;

    public Texture menuBtn;

    public Texture selectCar;

    public Texture loading;

    public Texture rateUs;

    private bool loadingB;

    private bool showPop;

    private string comeFrom;

    private string playerName;

    private float xp;

    private float gotXP;

    private int level;

    private int scoreForLevel;

    private int score;

    private int coins;

    private int highScore;

    private int bonus;

    private int timerM;

    private int timerS;

    private int score2;

    private int coins2;

    private int highScore2;

    private int bonus2;

    /// <summary>
    /// Sized from the screen when the component is created, as a centered 300 by 300 window; at
    /// 1280 by 720 it starts at (490, 210).
    /// </summary>
    private Rect windowRect = new Rect(Screen.width / 2 - 150, Screen.height / 2 - 150, 300f, 300f);

    /// <summary>
    /// Extra score needed for each level beyond level 1; see the level formula in Start.
    /// </summary>
    private int scoreStep = 2000;

    public endGame()
    {
    }

    private void Start()
    {
        // Shows an ad interstitial each time this results screen starts.
        NewAdmob.Admob.ShowInterstitial();
        playerName = PlayerPrefs.GetString("PlayerName");
        bonus = PlayerPrefs.GetInt("bonus");
        // The bonus is folded into the score, so both the count-up and the experience use score
        // plus bonus.
        score = PlayerPrefs.GetInt("score") + bonus;
        coins = PlayerPrefs.GetInt("coins");
        highScore = PlayerPrefs.GetInt("highScore");
        timerM = PlayerPrefs.GetInt("timerM");
        timerS = PlayerPrefs.GetInt("timerS");
        // Makes sure the popup flag exists, starting it at "false"; an existing value is kept.
        if (!PlayerPrefs.HasKey("dontShow"))
        {
            PlayerPrefs.SetString("dontShow", "false");
        }
        level = PlayerPrefs.GetInt("level");
        // A missing level key reads as 0, so the first result starts at level 1; the second read
        // below picks up that write.
        if (level == 0)
        {
            PlayerPrefs.SetInt("level", 1);
        }
        level = PlayerPrefs.GetInt("level");
        // A stored 100 is the full bar of the last level-up: the new level counts from 0.
        xp = PlayerPrefs.GetFloat("xp") % 100f;
        if (level == 1)
        {
            scoreForLevel = 4000;
            // This is integer arithmetic: experience is the score as a whole percent of
            // scoreForLevel, so a score of 2000 at level 1 gives 2000 * 100 / 4000 = 50.
            gotXP = score * 100 / scoreForLevel;
            // Reaching 100 raises the level by one and stores a full bar; experience above 100 is
            // not carried over, because Start turns a stored 100 into 0 next time.
            if (gotXP + xp >= 100f)
            {
                PlayerPrefs.SetInt("level", level + 1);
                PlayerPrefs.SetFloat("xp", 100f);
            }
            else
            {
                PlayerPrefs.SetFloat("xp", gotXP + xp);
            }
        }
        else
        {
            // From level 2 on, the target grows by scoreStep per level: level 3 needs 3 * 2000 +
            // 2000 = 8000, so a score of 6000 adds 75.
            scoreForLevel = level * scoreStep + 2000;
            gotXP = score * 100 / scoreForLevel;
            if (gotXP + xp >= 100f)
            {
                PlayerPrefs.SetInt("level", level + 1);
                PlayerPrefs.SetFloat("xp", 100f);
            }
            else
            {
                PlayerPrefs.SetFloat("xp", gotXP + xp);
            }
        }
        // Read again so the drawn xp is the saved value, which is 100 after a level-up; level
        // still holds the value read before the increment.
        xp = PlayerPrefs.GetFloat("xp");
    }

    private void Update()
    {
        // Escape leaves the results for scene index 0.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.LoadLevel(0);
        }
        // Each frame adds 1% of the target, so a count-up takes about 100 frames; the drawn score
        // steps at least 1, so a target under 100 counts up too.
        if (score2 < score)
        {
            score2 += Mathf.Max(score / 100 * 1, 1);
        }
        else
        {
            score2 = score;
        }
        if (coins2 < coins)
        {
            coins2 += coins / 100 * 1;
        }
        else
        {
            coins2 = coins;
        }
        if (highScore2 < highScore)
        {
            highScore2 += highScore / 100 * 1;
        }
        else
        {
            highScore2 = highScore;
        }
        if (bonus2 < bonus)
        {
            bonus2 += 5;
        }
        else
        {
            bonus2 = bonus;
        }
    }

    public void MainMenu()
    {
        Application.LoadLevel("mainMenu");
        loadingB = true;
    }

    public void Player()
    {
        Application.LoadLevel("playerSelect");
        loadingB = true;
    }

    private void OnGUI()
    {
        float displayX = Screen.width;
        float displayY = Screen.height;
        GUI.skin = skin;
        GUI.skin.box.alignment = TextAnchor.MiddleCenter;
        // Each rect is a fraction of the screen; on 1280 by 720 the level box sits at x 1280 /
        // 6.85 ≈ 187 and y 720 / 2.05 ≈ 351, about 901 by 60.
        GUI.Box(new Rect(displayX / 6.85f, displayY / 2.05f, displayX / 1.42f, displayY / 12f), "Level: " + level, plStyle);
        GUI.Box(new Rect(displayX / 6.85f, displayY / 1.74f, displayX / 1.42f, displayY / 12f), "XP: " + xp.ToString() + "%", xpStyle);
        GUI.Box(new Rect(displayX / 8f, displayY / 6.82f, displayX / 3f, displayY / 12f), "Score: ");
        // The score shows the counting value from Update, not the final one.
        GUI.Box(new Rect(displayX / 1.8f, displayY / 6.82f, displayX / 3f, displayY / 12f), string.Empty + score2, detailsStyle);
        GUI.Box(new Rect(displayX / 8f, displayY / 4.2f, displayX / 3f, displayY / 12f), "Coins: ");
        // Coins are read straight from PlayerPrefs every frame, so they show the saved total
        // without a count-up.
        GUI.Box(new Rect(displayX / 1.8f, displayY / 4.2f, displayX / 3f, displayY / 12f), string.Empty + PlayerPrefs.GetInt("coins"), detailsStyle);
        GUI.Box(new Rect(displayX / 8f, displayY / 3.02f, displayX / 3f, displayY / 12f), "Time: ");
        // Minutes and seconds are not padded, so 3 minutes 5 seconds shows as "3 : 5".
        GUI.Box(new Rect(displayX / 1.8f, displayY / 3.02f, displayX / 3f, displayY / 12f), timerM + " : " + timerS, detailsStyle);
    }

    /// <summary>
    /// Only switches the popup on; the second window button switches it off.
    /// </summary>
    private void showPopF()
    {
        if (!showPop)
        {
            showPop = true;
        }
    }

    /// <summary>
    /// Body of the rate popup. The texture fills the window, and both buttons are unlabeled areas
    /// two thirds of its width, centered. With the 300 by 300 rect each button is 200 wide at x 50,
    /// one at y ≈ 162 and one at y ≈ 222.
    /// </summary>
    private void dataWindow(int windowID)
    {
        GUI.DrawTexture(new Rect(0f, 0f, windowRect.width, windowRect.height), rateUs);
        if (GUI.Button(new Rect(windowRect.width / 2f - windowRect.width / 1.5f / 2f, windowRect.height / 1.85f, windowRect.width / 1.5f, windowRect.height / 5.5f), string.Empty))
        {
            // Stores that the popup should not show again, then routes on.
            PlayerPrefs.SetString("dontShow", "true");
            nextFun();
            GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
        }
        if (GUI.Button(new Rect(windowRect.width / 2f - windowRect.width / 1.5f / 2f, windowRect.height / 1.35f, windowRect.width / 1.5f, windowRect.height / 5.5f), string.Empty))
        {
            showPop = false;
            nextFun();
            GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>().playSound("button");
        }
    }

    /// <summary>
    /// Routes on comeFrom; a value that matches no case loads nothing but still sets loadingB.
    /// </summary>
    private void nextFun()
    {
        loadingB = true;
        switch (comeFrom)
        {
            case "playerSelect":
                Application.LoadLevel("playerSelect");
                break;
            case "menu":
                Application.LoadLevel(0);
                break;
            case "raceAgain":
                {
                    // mode picks the race scene: 0 loads motoRacing, 1 loads motoRacingKid, and
                    // any other value loads policeMode.
                    int mode = PlayerPrefs.GetInt("mode");
                    if (mode == 0)
                    {
                        Application.LoadLevel("motoRacing");
                    }
                    else if (mode == 1)
                    {
                        Application.LoadLevel("motoRacingKid");
                    }
                    else
                    {
                        Application.LoadLevel("policeMode");
                    }
                    break;
                }
        }
    }
}
