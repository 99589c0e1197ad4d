/*
 * Sets up the main menu. On first run it writes default save values, and it starts or shows ads.
 * Its public methods serve the menu buttons for scene changes, the store page, quitting and the
 * audio toggle.
 */
using UnityEngine;

public class mainMenu : MonoBehaviour
{
    private changeSoundWithScene audioPlayer;

    private void Start()
    {
        audioPlayer = GameObject.Find("audioPlayer").GetComponent<changeSoundWithScene>();
        Screen.sleepTimeout = -1;
        // The "score" key marks an existing save, so defaults are written only once and never
        // overwrite progress.
        if (!PlayerPrefs.HasKey("score"))
        {
            PlayerPrefs.SetInt("score", 0);
            PlayerPrefs.SetInt("coins", 0);
            PlayerPrefs.SetInt("mode", 0);
            PlayerPrefs.SetInt("highScore", 0);
            PlayerPrefs.SetInt("bonus", 0);
            PlayerPrefs.SetInt("timerM", 0);
            PlayerPrefs.SetInt("timerS", 0);
            PlayerPrefs.SetInt("car1", 0);
            PlayerPrefs.SetInt("car2", 1);
            PlayerPrefs.SetInt("car3", 1);
            PlayerPrefs.SetInt("car4", 1);
            PlayerPrefs.SetInt("car5", 0);
            PlayerPrefs.SetInt("car6", 1);
            PlayerPrefs.SetInt("audioLis", 1);
            PlayerPrefs.SetInt("missile", 10);
            PlayerPrefs.SetInt("iconAds", 0);
            PlayerPrefs.SetFloat("music", 0.9f);
            PlayerPrefs.SetString("playerSelect", "PlayerCar1");
            PlayerPrefs.SetString("PlayerName", "Enter Name");
        }
        // Within the first 10 s of the app run the ad units are started; a later return to the
        // menu shows an interstitial instead.
        if (Time.realtimeSinceStartup < 10f)
        {
            NewAdmob.Admob.InterstitialStart("YOUR_INTERSTITIAL_AD_UNIT_ID");
            NewAdmob.Admob.BannerStart("YOUR_BANNER_AD_UNIT_ID");
        }
        else
        {
            NewAdmob.Admob.ShowInterstitial();
        }
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            NewAdmob.Admob.ShowInterstitial();
            audioPlayer.playSound("button");
        }
    }

    public void PlayerSelect()
    {
        Application.LoadLevel("playerSelect");
    }

    public void RateUs()
    {
        // Opens the game's page through the Android market scheme.
        Application.OpenURL("market://details?id=com.traffic.carracer");
    }

    public void Achievements()
    {
        Application.LoadLevel("achievements");
        NewAdmob.Admob.ShowInterstitial();
    }

    public void Exit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Music pauses all audio and stores 0, while Mute resumes it and stores 1; gameManager.Start
    /// applies the stored value in races.
    /// </summary>
    public void Music()
    {
        AudioListener.pause = true;
        PlayerPrefs.SetInt("audioLis", 0);
    }

    public void Mute()
    {
        AudioListener.pause = false;
        PlayerPrefs.SetInt("audioLis", 1);
    }
}
