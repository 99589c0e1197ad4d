/*
 * Tracks 39 missions grouped into 13 stages of three. Each mission is stored in PlayerPrefs as the
 * text true or false under keys level1 to level39, and the stage index 0 to 12 is stored under
 * currentLevel. On a save without mission keys, setName writes them all as false, reruns itself
 * and starts getMissions, which loads the stage's three flags into Missions. Each frame LateUpdate
 * tests the stored stage's conditions against PlayerPrefs and values read through gameManager and
 * missile_fire, and calls unlock for a met mission whose key is still false. unlock saves the
 * mission, shows its text through notification and OnGUI and reloads the flags, and LateUpdate
 * advances the stage once all three of its conditions have been seen.
 */
using UnityEngine;
using System.Collections;

public class missions : MonoBehaviour
{
    //Missions
    public int currentLevel;
    /// <summary>
    /// Completion flags of the current stage's three missions, in stage order, as last loaded by
    /// getMissions; LateUpdate decides everything from PlayerPrefs and never reads this array.
    /// </summary>
    public bool[] Missions = new bool[3];
    /// <summary>
    /// Mission texts indexed by mission number 1 to 39, the same number used in the level keys and
    /// passed to unlock; index 0 is never filled.
    /// </summary>
    public string[] mNames = new string[40];
    public string llll;
    /// <summary>
    /// Style for the notification box drawn in OnGUI.
    /// </summary>
    public GUIStyle notyStyle;
    /// <summary>
    /// Written by notification and read by OnGUI; while true, the box for notiNum is drawn.
    /// </summary>
    public bool showNoti;
    /// <summary>
    /// Mission number of the notice on screen; notification also compares against it to tell
    /// whether a pending hide still belongs to the notice shown.
    /// </summary>
    public int notiNum;
    /// <summary>
    /// Per-stage flags, used only as 0 or 1, each set when one of the stage's three conditions is
    /// seen true. They are not saved and are cleared together when the stage advances, so after
    /// this component restarts all three conditions must be seen again before the stage can move
    /// on, even for missions already stored as true.
    /// </summary>
    float com1, com2, com3;
    //Missions
    void Start()
    {
        // Clears the counters that stage 8 and stages 10 and 11 read, so those counts start over
        // each time this component starts.
        PlayerPrefs.SetInt("destroySingleRace", 0);
        PlayerPrefs.SetInt("destroyAmb", 0);
        StartCoroutine("setName");
    }
    IEnumerator setName()
    {
        // Starts at 1 so mission k's text lands in mNames[k]; each no++ moves to the next mission,
        // and the last entry is number 39.
        int no = 1;

        mNames[no] = "Earn 30 Coins";

        no++;
        mNames[no] = "Reach To Lap 2";

        no++;
        mNames[no] = "1500 Score in single race";

        no++;
        mNames[no] = "Unlock F1 Car";

        no++;
        mNames[no] = "Get 2 Missiles in single race";

        no++;
        mNames[no] = "Get 500 Coins (total)";

        no++;
        mNames[no] = "Destroy 10 Vehicles";

        no++;
        mNames[no] = "Reach to Lap 3";

        no++;
        mNames[no] = "4000 Score in single race";

        no++;
        mNames[no] = "Get 50 Coins in single race";

        no++;
        mNames[no] = "Get 3 Missiles in single race";

        no++;
        mNames[no] = "Unlock Car No 9";

        no++;
        mNames[no] = "Reach to lap 5 kid Mode";

        no++;
        mNames[no] = "Run From Police 3 times";

        no++;
        mNames[no] = "Destroy 5 vehicles using missile";

        no++;
        mNames[no] = "Fire 10 Missiles in single race";

        no++;
        mNames[no] = "Get 2000 Coins (total)";

        no++;
        mNames[no] = "5000 Score in single race";

        no++;
        mNames[no] = "Unlock vehicle No 8";

        no++;
        mNames[no] = "Reach To Lap in normal mode";

        no++;
        mNames[no] = "Run From Police 10 times)";

        no++;
        mNames[no] = "Get 80 Coins in single race";

        no++;
        mNames[no] = "Play Game 5 Times";

        no++;
        mNames[no] = "Fire 15 Missiles in single race";

        no++;
        mNames[no] = "Destroy 20 Vehicles in single race";

        no++;
        mNames[no] = "Get 30 Coins in Lap 1";

        no++;
        mNames[no] = "Complete Lap 2 without Missiles";

        no++;
        mNames[no] = "Run From Police 15 Times";

        no++;
        mNames[no] = "Get 3500 Coins Total";

        no++;
        mNames[no] = "7500 Score in single race";

        no++;
        mNames[no] = "Destroy 10 Ambulance";

        no++;
        mNames[no] = "Reach to Lap 5 normal Mode";

        no++;
        mNames[no] = "Play Game For 7 Times";

        no++;
        mNames[no] = "Unlock The Tank";

        no++;
        mNames[no] = "Destroy 3 Fire Brigade Truck";

        no++;
        mNames[no] = "Rach to Lap 10 kid mode";

        no++;
        mNames[no] = "Get 6 Missiles in single race";

        no++;
        mNames[no] = "10,000 Score in single race";

        no++;
        mNames[no] = "Unlock All Vehicles";

        // level39 is the last key the else branch writes, so its presence is taken to mean that
        // all 39 mission keys exist.
        if (PlayerPrefs.HasKey("level39"))
        {
            print("level keys available");
            if (PlayerPrefs.HasKey("currentLevel"))
            {
                StartCoroutine("getMissions");
            }
            else
            {
                // A fresh save starts at stage 0, which getMissions maps to missions 1 to 3.
                PlayerPrefs.SetInt("currentLevel", 0);
                StartCoroutine("getMissions");
            }
        }
        else
        {
            // Writes level1 to level39 as false, one call per mission. A whole float such as 2
            // prints as 2, so these keys match the ones built from ints elsewhere.
            float i = 1;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");
            i++;
            PlayerPrefs.SetString("level" + i.ToString(), "false");

            i = 1;
            print("level key created");
            // After a 3 second pause setName runs again, rewrites the same names, finds level39
            // and takes the first branch. Until then currentLevel is unset on a fresh save, so
            // LateUpdate checks nothing.
            yield return new WaitForSeconds(3f);
            StartCoroutine("setName");
        }
    }
    IEnumerator getMissions()
    {
        // The load runs a second after the coroutine starts, so Missions and the currentLevel
        // field trail the stored stage by at least that long.
        yield return new WaitForSeconds(1f);
        // Stage s reads keys level(3s+1) to level(3s+3) and sets the field to s+1. For example,
        // stage 4 reads level13, level14 and level15 and sets currentLevel to 5. bool.Parse
        // accepts the true and false text this class writes and throws on anything else. A stored
        // stage outside 0 to 12 matches no case and leaves both fields as they were.
        switch (PlayerPrefs.GetInt("currentLevel"))
        {
            case 0:
                Missions[0] = bool.Parse(PlayerPrefs.GetString("level1"));
                Missions[1] = bool.Parse(PlayerPrefs.GetString("level2"));
                Missions[2] = bool.Parse(PlayerPrefs.GetString("level3"));
                currentLevel = 1;
                break;

            case 1:
                Missions[0] = bool.Parse(PlayerPrefs.GetString("level4"));
                Missions[1] = bool.Parse(PlayerPrefs.GetString("level5"));
                Missions[2] = bool.Parse(PlayerPrefs.GetString("level6"));
                currentLevel = 2;
                break;

            case 2:
                Missions[0] = bool.Parse(PlayerPrefs.GetString("level7"));
                Missions[1] = bool.Parse(PlayerPrefs.GetString("level8"));
                Missions[2] = bool.Parse(PlayerPrefs.GetString("level9"));
                currentLevel = 3;
                break;

            case 3:
                Missions[0] = bool.Parse(PlayerPrefs.GetString("level10"));
                Missions[1] = bool.Parse(PlayerPrefs.GetString("level11"));
                Missions[2] = bool.Parse(PlayerPrefs.GetString("level12"));
                currentLevel = 4;
                break;

            case 4:
                Missions[0] = bool.Parse(PlayerPrefs.GetString("level13"));
                Missions[1] = bool.Parse(PlayerPrefs.GetString("level14"));
                Missions[2] = bool.Parse(PlayerPrefs.GetString("level15"));
                currentLevel = 5;
                break;

            case 5:
                Missions[0] = bool.Parse(PlayerPrefs.GetString("level16"));
                Missions[1] = bool.Parse(PlayerPrefs.GetString("level17"));
                Missions[2] = bool.Parse(PlayerPrefs.GetString("level18"));
                currentLevel = 6;
                break;

            case 6:
                Missions[0] = bool.Parse(PlayerPrefs.GetString("level19"));
                Missions[1] = bool.Parse(PlayerPrefs.GetString("level20"));
                Missions[2] = bool.Parse(PlayerPrefs.GetString("level21"));
                currentLevel = 7;
                break;

            case 7:
                Missions[0] = bool.Parse(PlayerPrefs.GetString("level22"));
                Missions[1] = bool.Parse(PlayerPrefs.GetString("level23"));
                Missions[2] = bool.Parse(PlayerPrefs.GetString("level24"));
                currentLevel = 8;
                break;

            case 8:
                Missions[0] = bool.Parse(PlayerPrefs.GetString("level25"));
                Missions[1] = bool.Parse(PlayerPrefs.GetString("level26"));
                Missions[2] = bool.Parse(PlayerPrefs.GetString("level27"));
                currentLevel = 9;
                break;

            case 9:
                Missions[0] = bool.Parse(PlayerPrefs.GetString("level28"));
                Missions[1] = bool.Parse(PlayerPrefs.GetString("level29"));
                Missions[2] = bool.Parse(PlayerPrefs.GetString("level30"));
                currentLevel = 10;
                break;

            case 10:
                Missions[0] = bool.Parse(PlayerPrefs.GetString("level31"));
                Missions[1] = bool.Parse(PlayerPrefs.GetString("level32"));
                Missions[2] = bool.Parse(PlayerPrefs.GetString("level33"));
                currentLevel = 11;
                break;

            case 11:
                Missions[0] = bool.Parse(PlayerPrefs.GetString("level34"));
                Missions[1] = bool.Parse(PlayerPrefs.GetString("level35"));
                Missions[2] = bool.Parse(PlayerPrefs.GetString("level36"));
                currentLevel = 12;
                break;

            case 12:
                Missions[0] = bool.Parse(PlayerPrefs.GetString("level37"));
                Missions[1] = bool.Parse(PlayerPrefs.GetString("level38"));
                Missions[2] = bool.Parse(PlayerPrefs.GetString("level39"));
                currentLevel = 13;
                break;
        }
    }

    /// <summary>
    /// The stage blocks are separate ifs that each reread currentLevel, so when one stage advances,
    /// the next stage's block runs in the same frame. Each condition sets its com flag even if its
    /// mission is already saved, but calls unlock only while the key still reads false, so each
    /// mission is unlocked and announced once.
    /// </summary>
    void LateUpdate()
    {
        // Nothing is checked until setName has stored currentLevel.
        if (PlayerPrefs.HasKey("currentLevel"))
        {
            //_____________________________________________________ 1 level:
            if (PlayerPrefs.GetInt("currentLevel") == 0)
            {
                // Compares the stored coins value, while some later checks use gameManager.coins
                // instead. Like most checks here, it also requires the stored mode not to be 1.
                if (PlayerPrefs.GetInt("coins") >= 30 && PlayerPrefs.GetInt("mode") != 1)
                {
                    com1 = 1;
                    if (PlayerPrefs.GetString("level1") == "false")
                    {
                        unlock(1, 0);
                    }
                }
                // An equality test, so this holds only while lapNum is exactly 2.
                if (gameManager.lapNum == 2&& PlayerPrefs.GetInt("mode") != 1)
                {
                    com2 = 1;
                    if (PlayerPrefs.GetString("level2") == "false")
                    {
                        unlock(2, 1);
                    }
                }
                // The third condition also contains the advance test, so a stage moves on only in
                // a frame where its third condition holds and com1 and com2 were set in that frame
                // or an earlier one.
                if (gameManager.score >= 1500&& PlayerPrefs.GetInt("mode") != 1)
                {
                    com3 = 1;
                    if (PlayerPrefs.GetString("level3") == "false")
                    {
                        unlock(3, 2);
                    }
                    if (com1 == 1 && com2 == 1 && com3 == 1)
                    {
                        // Worked case: coins reached 30 earlier and lap 2 was seen. When score
                        // reaches 1500, mission 3 unlocks, the stored stage becomes 1, and the
                        // stage 1 block below runs in this same frame.
                        PlayerPrefs.SetInt("currentLevel",1);
                        com1 = 0;
                        com2 = 0;
                        com3 = 0;
                    }
                }
            }
            //_____________________________________________________ 2 level:
            if (PlayerPrefs.GetInt("currentLevel") == 1)
            {
                // Met when the stored car2 value is 0; PlayerPrefs.GetInt also returns 0 for a key
                // that does not exist.
                if (PlayerPrefs.GetInt("car2") == 0)
                {
                    com1 = 1;
                    if (PlayerPrefs.GetString("level4") == "false")
                    {
                        unlock(4, 0);
                    }
                }
                // This test and the coins test below carry no mode condition, unlike most others.
                if (missile_fire.gottedMissiles >= 2)
                {
                    com2 = 1;
                    if (PlayerPrefs.GetString("level5") == "false")
                    {
                        unlock(5, 1);
                    }
                }
                if (PlayerPrefs.GetInt("coins") >= 500)
                {
                    com3 = 1;
                    if (PlayerPrefs.GetString("level6") == "false")
                    {
                        unlock(6, 2);
                    }
                    if (com1 == 1 && com2 == 1 && com3 == 1)
                    {
                        PlayerPrefs.SetInt("currentLevel",2);
                        com1 = 0;
                        com2 = 0;
                        com3 = 0;
                    }
                }
            }
            //_____________________________________________________ 3 level:
            if (PlayerPrefs.GetInt("currentLevel") == 2)
            {
                // Reads the stored 6thAch counter, with no mode condition.
                if (PlayerPrefs.GetInt("6thAch") >= 10)
                {
                    com1 = 1;
                    if (PlayerPrefs.GetString("level7") == "false")
                    {
                        unlock(7, 0);
                    }
                }
                if (gameManager.lapNum == 3&& PlayerPrefs.GetInt("mode") != 1)
                {
                    com2 = 1;
                    if (PlayerPrefs.GetString("level8") == "false")
                    {
                        unlock(8, 1);
                    }
                }
                // Score test with no mode condition, unlike the 1500 and 5000 score tests.
                if (gameManager.score >= 4000)
                {
                    com3 = 1;
                    if (PlayerPrefs.GetString("level9") == "false")
                    {
                        unlock(9, 2);
                    }
                    if (com1 == 1 && com2 == 1 && com3 == 1)
                    {
                        PlayerPrefs.SetInt("currentLevel",3);
                        com1 = 0;
                        com2 = 0;
                        com3 = 0;
                    }
                }
            }
            //_____________________________________________________ 4 level:
            if (PlayerPrefs.GetInt("currentLevel") == 3)
            {
                // Uses gameManager.coins, not the stored coins value.
                if (gameManager.coins >= 50&& PlayerPrefs.GetInt("mode") != 1)
                {
                    com1 = 1;
                    if (PlayerPrefs.GetString("level10") == "false")
                    {
                        unlock(10, 0);
                    }
                }
                if (missile_fire.gottedMissiles >= 3&& PlayerPrefs.GetInt("mode") != 1)
                {
                    com2 = 1;
                    if (PlayerPrefs.GetString("level11") == "false")
                    {
                        unlock(11, 1);
                    }
                }
                // car9 at 0 counts as met; as the third test it also carries the advance check.
                if (PlayerPrefs.GetInt("car9") == 0)
                {
                    com3 = 1;
                    if (PlayerPrefs.GetString("level12") == "false")
                    {
                        unlock(12, 2);
                    }
                    if (com1 == 1 && com2 == 1 && com3 == 1)
                    {
                        PlayerPrefs.SetInt("currentLevel",4);
                        com1 = 0;
                        com2 = 0;
                        com3 = 0;
                    }
                }
            }
            //_____________________________________________________ 5 level:
            if (PlayerPrefs.GetInt("currentLevel") == 4)
            {
                // This stage mixes mode rules: the first test needs mode exactly 1, the second
                // mode exactly 2 and the third any mode except 1, so its com flags have to be set
                // in frames with different stored modes.
                if (gameManager.lapNum >= 5&& PlayerPrefs.GetInt("mode") == 1)
                {
                    com1 = 1;
                    if (PlayerPrefs.GetString("level13") == "false")
                    {
                        unlock(13, 0);
                    }
                }
                if (PlayerPrefs.GetInt("callPilice") >= 3&& PlayerPrefs.GetInt("mode") == 2)
                {
                    com2 = 1;
                    if (PlayerPrefs.GetString("level14") == "false")
                    {
                        unlock(14, 1);
                    }
                }
                if (PlayerPrefs.GetInt("destroyWithMissile") >= 5&& PlayerPrefs.GetInt("mode") != 1)
                {
                    com3 = 1;
                    if (PlayerPrefs.GetString("level15") == "false")
                    {
                        unlock(15, 2);
                    }
                    if (com1 == 1 && com2 == 1 && com3 == 1)
                    {
                        PlayerPrefs.SetInt("currentLevel",5);
                        com1 = 0;
                        com2 = 0;
                        com3 = 0;
                    }
                }
            }
            //_____________________________________________________ 6 level:
            if (PlayerPrefs.GetInt("currentLevel") == 5)
            {
                // Reads the stored missileFire counter.
                if (PlayerPrefs.GetInt("missileFire") >= 10&& PlayerPrefs.GetInt("mode") != 1)
                {
                    com1 = 1;
                    if (PlayerPrefs.GetString("level16") == "false")
                    {
                        unlock(16, 0);
                    }
                }
                // Stored coins value with no mode condition.
                if (PlayerPrefs.GetInt("coins") >= 2000)
                {
                    com2 = 1;
                    if (PlayerPrefs.GetString("level17") == "false")
                    {
                        unlock(17, 1);
                    }
                }
                if (gameManager.score >= 5000&& PlayerPrefs.GetInt("mode") != 1)
                {
                    com3 = 1;
                    if (PlayerPrefs.GetString("level18") == "false")
                    {
                        unlock(18, 2);
                    }
                    if (com1 == 1 && com2 == 1 && com3 == 1)
                    {
                        PlayerPrefs.SetInt("currentLevel",6);
                        com1 = 0;
                        com2 = 0;
                        com3 = 0;
                    }
                }
            }
            //_____________________________________________________ 7 level:
            if (PlayerPrefs.GetInt("currentLevel") == 6)
            {
                if (PlayerPrefs.GetInt("car8") == 0)
                {
                    com1 = 1;
                    if (PlayerPrefs.GetString("level19") == "false")
                    {
                        unlock(19, 0);
                    }
                }
                // Again an exact lap match, here lap 4.
                if (gameManager.lapNum == 4&& PlayerPrefs.GetInt("mode") != 1)
                {
                    com2 = 1;
                    if (PlayerPrefs.GetString("level20") == "false")
                    {
                        unlock(20, 1);
                    }
                }
                // Reads the same callPilice counter as stage 4, now needing 10 or more and any
                // mode except 1.
                if (PlayerPrefs.GetInt("callPilice") >= 10&& PlayerPrefs.GetInt("mode") != 1)
                {
                    com3 = 1;
                    if (PlayerPrefs.GetString("level21") == "false")
                    {
                        unlock(21, 2);
                    }
                    if (com1 == 1 && com2 == 1 && com3 == 1)
                    {
                        PlayerPrefs.SetInt("currentLevel",7);
                        com1 = 0;
                        com2 = 0;
                        com3 = 0;
                    }
                }
            }
            //_____________________________________________________ 8 level:
            if (PlayerPrefs.GetInt("currentLevel") == 7)
            {
                if (gameManager.coins >= 80 && PlayerPrefs.GetInt("mode") != 1)
                {
                    com1 = 1;
                    if (PlayerPrefs.GetString("level22") == "false")
                    {
                        unlock(22, 0);
                    }
                }
                // Compares gameManager.timerM against 5.
                if (gameManager.timerM >= 5&& PlayerPrefs.GetInt("mode") != 1)
                {
                    com2 = 1;
                    if (PlayerPrefs.GetString("level23") == "false")
                    {
                        unlock(23, 1);
                    }
                }
                // Uses missile_fire.shooted, while stages 1, 3 and 12 use
                // missile_fire.gottedMissiles.
                if (missile_fire.shooted >= 15&& PlayerPrefs.GetInt("mode") != 1)
                {
                    com3 = 1;
                    if (PlayerPrefs.GetString("level24") == "false")
                    {
                        unlock(24, 2);
                    }
                    if (com1 == 1 && com2 == 1 && com3 == 1)
                    {
                        PlayerPrefs.SetInt("currentLevel",8);
                        com1 = 0;
                        com2 = 0;
                        com3 = 0;
                    }
                }
            }
            //_____________________________________________________ 9 level:
            if (PlayerPrefs.GetInt("currentLevel") == 8)
            {
                // Reads the destroySingleRace counter that Start resets to 0.
                if (PlayerPrefs.GetInt("destroySingleRace") >= 20 && PlayerPrefs.GetInt("mode") != 1)
                {
                    com1 = 1;
                    if (PlayerPrefs.GetString("level25") == "false")
                    {
                        unlock(25, 0);
                    }
                }
                // Needs both at once: gameManager.coins at 30 or more while lapNum is exactly 1.
                if (gameManager.coins >= 30&&gameManager.lapNum==1 && PlayerPrefs.GetInt("mode") != 1)
                {
                    com2 = 1;
                    if (PlayerPrefs.GetString("level26") == "false")
                    {
                        unlock(26, 1);
                    }
                }
                // Holds from lap 3 onward only while missile_fire.shooted is still 0; a single
                // shot makes it false.
                if (gameManager.lapNum >= 3 && missile_fire.shooted == 0 && PlayerPrefs.GetInt("mode") != 1)
                {
                    com3 = 1;
                    if (PlayerPrefs.GetString("level27") == "false")
                    {
                        unlock(27, 2);
                    }
                    if (com1 == 1 && com2 == 1 && com3 == 1)
                    {
                        PlayerPrefs.SetInt("currentLevel",9);
                        com1 = 0;
                        com2 = 0;
                        com3 = 0;
                    }
                }
            }
            //_____________________________________________________ 10 level:
            if (PlayerPrefs.GetInt("currentLevel") == 9)
            {
                if (PlayerPrefs.GetInt("callPilice") >= 15 && PlayerPrefs.GetInt("mode") != 1)
                {
                    com1 = 1;
                    if (PlayerPrefs.GetString("level28") == "false")
                    {
                        unlock(28, 0);
                    }
                }
                if (PlayerPrefs.GetInt("coins") >= 3500 && PlayerPrefs.GetInt("mode") != 1)
                {
                    com2 = 1;
                    if (PlayerPrefs.GetString("level29") == "false")
                    {
                        unlock(29, 1);
                    }
                }
                if (gameManager.score >= 7500 && PlayerPrefs.GetInt("mode") != 1)
                {
                    com3 = 1;
                    if (PlayerPrefs.GetString("level30") == "false")
                    {
                        unlock(30, 2);
                    }
                    if (com1 == 1 && com2 == 1 && com3 == 1)
                    {
                        PlayerPrefs.SetInt("currentLevel",10);
                        com1 = 0;
                        com2 = 0;
                        com3 = 0;
                    }
                }
            }
            //_____________________________________________________ 11 level:
            if (PlayerPrefs.GetInt("currentLevel") == 10)
            {
                // The destroyAmb counter, reset in Start, must reach 10.
                if (PlayerPrefs.GetInt("destroyAmb") >= 10 && PlayerPrefs.GetInt("mode") != 1)
                {
                    com1 = 1;
                    if (PlayerPrefs.GetString("level31") == "false")
                    {
                        unlock(31, 0);
                    }
                }
                if (gameManager.lapNum >= 5 && PlayerPrefs.GetInt("mode") != 1)
                {
                    com2 = 1;
                    if (PlayerPrefs.GetString("level32") == "false")
                    {
                        unlock(32, 1);
                    }
                }
                // Needs gameManager.timerM at 7 or more.
                if (gameManager.timerM >= 7 && PlayerPrefs.GetInt("mode") != 1)
                {
                    com3 = 1;
                    if (PlayerPrefs.GetString("level33") == "false")
                    {
                        unlock(33, 2);
                    }
                    if (com1 == 1 && com2 == 1 && com3 == 1)
                    {
                        PlayerPrefs.SetInt("currentLevel",11);
                        com1 = 0;
                        com2 = 0;
                        com3 = 0;
                    }
                }
            }
            //_____________________________________________________ 12 level:
            if (PlayerPrefs.GetInt("currentLevel") == 11)
            {
                // Met when car4 reads 0.
                if (PlayerPrefs.GetInt("car4") == 0)
                {
                    com1 = 1;
                    if (PlayerPrefs.GetString("level34") == "false")
                    {
                        unlock(34, 0);
                    }
                }
                // Same destroyAmb counter as the stage before, now at 3 or more, so a count that
                // met the earlier 10 within the same run also meets this.
                if (PlayerPrefs.GetInt("destroyAmb") >= 3 && PlayerPrefs.GetInt("mode") != 1)
                {
                    com2 = 1;
                    if (PlayerPrefs.GetString("level35") == "false")
                    {
                        unlock(35, 1);
                    }
                }
                // Needs mode exactly 1 and lapNum exactly 10.
                if (PlayerPrefs.GetInt("mode") == 1 && gameManager.lapNum == 10)
                {
                    com3 = 1;
                    if (PlayerPrefs.GetString("level36") == "false")
                    {
                        unlock(36, 2);
                    }
                    if (com1 == 1 && com2 == 1 && com3 == 1)
                    {
                        PlayerPrefs.SetInt("currentLevel",12);
                        com1 = 0;
                        com2 = 0;
                        com3 = 0;
                    }
                }
            }
            //_____________________________________________________ last level:
            if (PlayerPrefs.GetInt("currentLevel") == 12)
            {
                // The last stage folds the false-key guard into each condition and keeps no com
                // flags, so it has no advance step and the stored stage stays at 12.
                if (missile_fire.gottedMissiles >= 6 && PlayerPrefs.GetInt("mode") != 1 && PlayerPrefs.GetString("level37") == "false")
                {
                    unlock(37, 0);
                }
                if (gameManager.score >= 10000 && PlayerPrefs.GetInt("mode") != 1 && PlayerPrefs.GetString("level38") == "false")
                {
                    unlock(38, 1);
                }
                // Needs car2, car3, car4, car5, car6, car8 and car9 all to read 0.
                if (PlayerPrefs.GetInt("car2") == 0 && PlayerPrefs.GetInt("car3") == 0 && PlayerPrefs.GetInt("car4") == 0 && PlayerPrefs.GetInt("car5") == 0 && PlayerPrefs.GetInt("car6") == 0 && PlayerPrefs.GetInt("car8") == 0 && PlayerPrefs.GetInt("car9") == 0 && PlayerPrefs.GetString("level39") == "false")
                {
                    unlock(39, 2);
                }
            }
        }
    }
    /// <summary>
    /// Coroutine that sets or clears the notice after time seconds. unlock calls it with 0 and true
    /// to show a mission at once, and OnGUI calls it with 5 and false to hide it.
    /// </summary>
    IEnumerator notification(float time, bool show, int missionNum)
    {
        yield return new WaitForSeconds(time);
        // A hide started for an earlier notice leaves a newer one shown.
        if (!show && missionNum != notiNum)
        {
            yield break;
        }
        // Showing sets notiNum first, so OnGUI draws the new mission's text and later hides queued
        // for older notices are ignored.
        notiNum = missionNum;
        showNoti = show;
        if (show)
        {
            // The sound plays only when a notice is shown, through the AudioSource on this
            // GameObject.
            audio.Play();
        }
    }

    void OnGUI()
    {
        if (showNoti)
        {
            // OnGUI can run several times per frame, so every call while shown starts another hide
            // coroutine for this notice. The first one to finish hides it about 5 s after it appeared.
            StartCoroutine(notification(5, false, notiNum));
            // The box is Screen.width / 1.2 wide and Screen.height / 6 high, the latter by integer
            // division. It is centred horizontally and 10 pixels above the bottom; on 1920 by 1080
            // it is 1600 by 180 at x 160, y 890.
            float wid = Screen.width / 1.2f;
            float h = Screen.height / 6;
            GUI.Box(new Rect(Screen.width / 2 - wid / 2, Screen.height - h - 10, wid, h), "\n" + mNames[notiNum], notyStyle);
        }
    }

    /// <summary>
    /// Writing true first makes the false guards in LateUpdate skip this mission from the next
    /// check onward, so the notice is triggered only once.
    /// </summary>
    void unlock(int missionNum, int setNum)
    {
        PlayerPrefs.SetString("level" + missionNum.ToString(), "true");
        StartCoroutine(notification(0, true, missionNum));
        // Reloads Missions a second later from whatever stage is stored then. For example,
        // unlock(3, 2) followed in the same frame by the advance to stage 1 leads getMissions to
        // read level4 to level6 and set currentLevel to 2.
        StartCoroutine("getMissions");
    }
}
