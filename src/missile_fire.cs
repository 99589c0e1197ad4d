/*
 * Fires missiles from the spawnPos object and tracks the missile supply across PlayerPrefs and
 * static counters, opening a shop window when the supply runs out. The saved "missile" count drops
 * with each shot. totalMissile holds the count loaded at start or after a pickup or purchase, and
 * shooted counts the shots fired since then. gotMissile is the pickup entry point. The shop window
 * freezes time and either sells 10 missiles for 100 coins or sends the player to car selection.
 */
using System;
using UnityEngine;
public class missile_fire : MonoBehaviour
{
    public GameObject bullet;

    public GameObject b;

    public Transform smoke;

    public float speed;

    public bool fire;

    private Transform spawn;

    public int destroyTime;

    public float timeToFire;

    public Joystick shootPad;

    public int totalMissile;

    /// <summary>
    /// Pickups made this race, reset in Start.
    /// </summary>
    public static int gottedMissiles;

    public static int shooted;

    /// <summary>
    /// Also read by gameManager, so that Escape does not pause while the shop is open.
    /// </summary>
    public static bool showWin;

    public GUIStyle closeStyle;

    public GUIStyle buyStyle;

    public GUIStyle winStyle;

    private Rect windowRect = new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400f, 200f);

    public string hd;

    public bool isEarning;

    public Texture server;

    private void Start()
    {
        // Missiles available this race start from the saved count, and the fired-missile mission
        // counter is reset for each race.
        totalMissile = PlayerPrefs.GetInt("missile");
        PlayerPrefs.SetInt("missileFire", 0);
        missile_fire.shooted = 0;
        missile_fire.gottedMissiles = 0;
    }

    /// <summary>
    /// For example, start with 10 and fire 3, giving shooted 3 and a saved count of 7; a pickup
    /// saves 8, sets totalMissile to 8 and shooted to 0, so 8 more can be fired.
    /// </summary>
    public void gotMissile()
    {
        missile_fire.gottedMissiles++;
        PlayerPrefs.SetInt("missile", PlayerPrefs.GetInt("missile") + 1);
        totalMissile = PlayerPrefs.GetInt("missile");
        missile_fire.shooted = 0;
        base.audio.Play();
    }

    private void Update()
    {
        if (spawn == null)
        {
            spawn = GameObject.Find("spawnPos").transform;
        }
        if (fire && totalMissile > missile_fire.shooted)
        {
            // A 0.1 s cooldown whose time builds up only while fire is held.
            if (timeToFire > 0.1f)
            {
                missile_fire.shooted++;
                b = (UnityEngine.Object.Instantiate(bullet, spawn.position, Quaternion.identity) as GameObject);
                if (!base.audio.isPlaying)
                {
                    base.audio.Play();
                }
                // Shots count toward the missileFire total only when the current level is 5.
                if (PlayerPrefs.GetInt("currentLevel") == 5)
                {
                    PlayerPrefs.SetInt("missileFire", PlayerPrefs.GetInt("missileFire") + 1);
                }
                b.rigidbody.AddForce(Vector3.forward * speed);
                timeToFire = 0f;
                // Each shot lowers the saved count while totalMissile stays the same; shooted is
                // what limits firing.
                PlayerPrefs.SetInt("missile", PlayerPrefs.GetInt("missile") - 1);
                UnityEngine.Object.Destroy(b, destroyTime);
            }
            else
            {
                timeToFire += 1f * Time.deltaTime;
            }
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            if (shootPad.IsFingerDown())
            {
                // Pressing with no missiles left opens the shop instead of firing.
                if (missile_fire.shooted >= totalMissile)
                {
                    missile_fire.showWin = true;
                }
                else
                {
                    fire = true;
                }
            }
            if (!shootPad.IsFingerDown())
            {
                fire = false;
            }
        }
        else
        {
            // The keyboard checks only the key press, so the shop opens once per press of M.
            if (Input.GetKeyDown(KeyCode.M))
            {
                if (missile_fire.shooted >= totalMissile)
                {
                    missile_fire.showWin = true;
                }
                else
                {
                    fire = true;
                }
            }
            if (Input.GetKeyUp(KeyCode.M))
            {
                fire = false;
            }
        }
        if (isEarning)
        {
            // Clears the flag once the clock enters the last 2 s of a 15 s cycle; at Time.time
            // 28.5 the remainder is 13.5.
            if (Time.time % 15f >= 13f)
            {
                isEarning = false;
            }
        }
    }

    private void OnGUI()
    {
        if (isEarning)
        {
            GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), server);
        }
        if (missile_fire.showWin)
        {
            // Time stays frozen as long as the window is open, because this runs on every OnGUI
            // call.
            Time.timeScale = 0f;
            // More than 99 coins means at least 100, the price shown in the window.
            if (gameManager.coins > 99)
            {
                hd = "Buy 10 Missiles For 100 Coins";
            }
            else
            {
                hd = "Get Free Coins To Buy Missiles";
            }
            windowRect = GUI.Window(0, windowRect, dataWindow, hd, winStyle);
        }
    }

    private void dataWindow(int windowID)
    {
        // Buy covers the left half of the 400-wide window and close the right half, both 60 high
        // and starting 90 above the bottom.
        if (GUI.Button(new Rect(windowRect.width / 2f - 200f, windowRect.height - 90f, 200f, 60f), string.Empty, buyStyle))
        {
            // Race coins are saved first, so the check counts pickups made this race.
            PlayerPrefs.SetInt("coins", gameManager.coins);
            int savedCoins = PlayerPrefs.GetInt("coins");
            if (savedCoins >= 100)
            {
                PlayerPrefs.SetInt("coins", savedCoins - 100);
                // The count is set to 10, not added to the missiles still saved.
                PlayerPrefs.SetInt("missile", 10);
                totalMissile = PlayerPrefs.GetInt("missile");
                missile_fire.shooted = 0;
                gameManager.coins = PlayerPrefs.GetInt("coins");
                missile_fire.showWin = false;
                Time.timeScale = 1f;
            }
            else
            {
                missile_fire.showWin = false;
                Time.timeScale = 1f;
                // Without enough coins, the buy button closes the window and loads car selection.
                Application.LoadLevel("playerSelect");
            }
        }
        if (GUI.Button(new Rect(windowRect.width / 2f, windowRect.height - 90f, 200f, 60f), string.Empty, closeStyle))
        {
            missile_fire.showWin = false;
            Time.timeScale = 1f;
        }
    }
}
