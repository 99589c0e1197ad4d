/*
 * Each test starts a race scene through World.Race, which writes the given PlayerPrefs before
 * loading and runs one frame. It then drives input and frames through Engine and checks what the
 * HUD drew, PlayerPrefs, static fields and scene objects. Static state is shared between tests
 * (gameManager and Player statics, missile_fire.showWin, Spawned.All), and World.Load resets only
 * some of it, so tests must not run in parallel. World.Track must put Spawned on a prefab before
 * its clones are made, or they are not listed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The race: HUD, pause, driving, road, levels, spawners, police, weapons, missions and effects.</summary>
public class RaceTests
{
    /// <summary>
    /// Finds the named scene object and gives its T component to the selector, which picks out a
    /// prefab field such as a spawner's objects array or a weapon's bullet; the object must exist
    /// in the loaded scene.
    /// </summary>
    private static GameObject Prefab<T>(string objectName, System.Func<T, GameObject> prefab) where T : Component
    {
        return prefab(GameObject.Find(objectName).GetComponent<T>());
    }

    [Fact]
    public void RaceStartsTheChosenCarAndTheHudCountsTimeScoreAndCoins()
    {
        // Race puts "playerSelect" = "PlayerCar1" first, so this later "PlayerCar2" overwrites it;
        // coins start at 5 and the high score at 10, which the score soon beats.
        World.Race("motoRacing", "playerSelect", "PlayerCar2", "coins", 5, "highScore", 10);
        Assert.Null(GameObject.Find("PlayerCar1"));
        Assert.Equal(45f, gameManager.maxVelocity);
        // The same damage reset to "0" comes before every test that drives the car for many
        // frames.
        Engine.Set("PlayerCar2", "damage", "0");
        Engine.Hold(KeyCode.UpArrow);
        Engine.Frames(150);
        // 150 held frames show the clock at 0 minutes 3 seconds, and the coin count is drawn with
        // two leading spaces.
        Assert.True(World.Shows("0 : 3") && World.Shows("Lap: 1") && World.Shows("  5"));
        // The score is the car's z rounded to an int, so driving forward raises it and the high
        // score follows once it passes 10.
        Assert.Equal(Mathf.RoundToInt(World.Car().transform.position.z), gameManager.score);
        Assert.True(World.Shows("" + gameManager.score));
        Assert.Equal(gameManager.score, PlayerPrefs.GetInt("highScore"));
        // Whole seconds: the minute turns at 60 s, not at 59.5.
        FieldInfo timer1 = typeof(gameManager).GetField("timer1", BindingFlags.NonPublic | BindingFlags.Instance);
        gameManager manager = GameObject.Find("gameManager").GetComponent<gameManager>();
        // timer1 is private, so reflection sets it; at 59.5 plus one frame the clock still reads
        // 59 because seconds are truncated.
        timer1.SetValue(manager, 59.5f);
        Engine.Frames(1);
        Assert.True(World.Shows("0 : 59"));
        // 59.99 plus one frame passes 60, and the seconds print as "0" without zero padding.
        timer1.SetValue(manager, 59.99f);
        Engine.Frames(1);
        Assert.True(World.Shows("1 : 0"));
    }

    [Fact]
    public void HighScoreIsKeptUntilBeaten()
    {
        // The car is placed rather than driven: at z 50 the score of 50 stays below the saved 100,
        // and at z 150 it becomes the new high score.
        World.Race("motoRacing", "highScore", 100);
        World.Car().transform.position = new Vector3(0f, 0f, 50f);
        Engine.Frames(1);
        Assert.Equal(100, PlayerPrefs.GetInt("highScore"));
        World.Car().transform.position = new Vector3(0f, 0f, 150f);
        Engine.Frames(1);
        Assert.Equal(150, PlayerPrefs.GetInt("highScore"));
    }

    [Fact]
    public void KidModeShowsTheKidTextureInsteadOfCoinsAndDamage()
    {
        // Kid mode draws the "kid" texture where the coin count and damage box would be, even with
        // 5 coins saved.
        World.Race("motoRacingKid", "mode", 1, "coins", 5);
        Engine.Frames(1);
        Assert.NotNull(World.Drawn("DrawTexture", "kid"));
        Assert.False(World.Shows("  5"));
        Assert.Null(World.Drawn("Box", "damageEmpty"));
    }

    [Fact]
    public void EscapePausesAndThePauseMenuResumesRestartsOrLeaves()
    {
        World.Race("motoRacing");
        Engine.Key(KeyCode.Escape);
        // Two frames pass after Escape before the pause flag and the zero time scale are checked.
        Engine.Frames(2);
        Assert.True(gameManager.pause);
        Assert.Equal(0f, Time.timeScale);
        World.Click("Button", "resumeStyle");
        Assert.False(gameManager.pause);
        Assert.Equal(1f, Time.timeScale);
        Engine.Key(KeyCode.Escape);
        Engine.Frames(2);
        // Coins and score are changed directly to show that restart saves the current coins and
        // that the score starts again from 0.
        gameManager.coins = 9;
        gameManager.score = 77;
        World.Click("Button", "restartStyle");
        // Two loads of motoRacing are expected: the one from World.Race and the restart.
        Assert.Equal(2, Engine.Log.Count(line => line == "loaded scene motoRacing"));
        Assert.Equal(9, PlayerPrefs.GetInt("coins"));
        Engine.Frames(1);
        Assert.Equal(0, gameManager.score);
        Assert.Null(World.Drawn("Button", "resumeStyle"));
        Engine.Key(KeyCode.Escape);
        Engine.Frames(2);
        gameManager.coins = 12;
        // Leaving for the main menu saves coins too and puts the time scale back to 1.
        World.Click("Button", "mainMenuStyle");
        Assert.Equal("mainMenu", Application.loadedLevelName);
        Assert.Equal(12, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ArrowsAccelerateAndSteerTheCar()
    {
        World.Race("motoRacing");
        Engine.Set("PlayerCar1", "damage", "0");
        Engine.Hold(KeyCode.UpArrow);
        Engine.Hold(KeyCode.LeftArrow);
        Engine.Frames(50);
        // After 50 frames of UpArrow the speed reads 10 on both Player and Speedo.
        Assert.Equal(10f, Player.speed, 3);
        Assert.Equal(10f, Speedo.speed, 3);
        Assert.True(World.Car().transform.position.z > 4f);
        // Steering left for 50 frames moves the car to x = -10, and policeX is expected 0.2 to its
        // right.
        Assert.Equal(-10f, World.Car().transform.position.x, 3);
        Assert.Equal(-9.8f, Player.policeX, 3);
    }

    [Fact]
    public void OnAndroidThePadsAndTiltDriveAndShoot()
    {
        World.Race("motoRacing", "playerSelect", "PlayerCar3", "missile", 5);
        Engine.Set("PlayerCar3", "damage", "0");
        // On Android the car is driven by touches and tilt; a touch at (1170, 610) accelerates and
        // tilt 0.5 steers right to x = 5.
        Engine.Platform(RuntimePlatform.Android);
        Engine.Touch(1170f, 610f);
        Engine.Tilt(0.5f);
        Engine.Frames(50);
        Assert.Equal(10f, Player.speed, 3);
        Assert.Equal(5f, World.Car().transform.position.x, 3);
        // A touch at (110, 610) brings the speed from 10 back to 0 within 25 frames.
        Engine.Touch(110f, 610f);
        Engine.Frames(25);
        Assert.Equal(0f, Player.speed, 3);
        // PlayerCar3 fires a bullet from (1170, 410) and a missile from (970, 610), which lowers
        // the stock of 5.
        Engine.Touch(1170f, 410f);
        Engine.Frames(20);
        Assert.NotNull(GameObject.Find("bullet(Clone)"));
        Engine.Touch(970f, 610f);
        Engine.Frames(20);
        Assert.True(PlayerPrefs.GetInt("missile") < 5);
    }

    [Fact]
    public void RoadIsLaidAheadWithTrafficOnEverySecondPieceAndStagesAndLapsFollowTheClock()
    {
        World.Race("motoRacing");
        Engine.Set("PlayerCar1", "damage", "0");
        roadSpawner spawner = GameObject.Find("roadSpawner").GetComponent<roadSpawner>();
        // Track returns the one shared Spawned.All list, so road and traffic clones end up in this
        // same list in the order they wake.
        List<GameObject> made = World.Track(spawner.road1);
        foreach (GameObject traffic in spawner.traffics)
        {
            World.Track(traffic);
        }
        Player.speed = 40f;
        Engine.Frames(100);
        List<float> roads = made.Where(g => g.name == "road1(Clone)").Select(g => g.transform.position.z).ToList();
        List<float> traffics = made.Where(g => g.name != "road1(Clone)").Select(g => g.transform.position.z).ToList();
        // At speed 40 for 100 frames at least three road pieces are laid, each further ahead in z
        // than the last.
        Assert.True(roads.Count >= 3 && roads.Zip(roads.Skip(1), (a, b) => b > a).All(ahead => ahead));
        Assert.True(roads.Last() > World.Car().transform.position.z + 74f);
        // Sequence equality in order: the traffic clones' z values must match the roads at index
        // 1, 3, 5…, so every second piece gets traffic at its own z.
        Assert.Equal(roads.Where((z, i) => i % 2 == 1), traffics);
        Player.speed = 0f;
        // With the car stopped, 650 frames of clock switch the spawner to road2, and 3000 more
        // bring lap 2 and road1 again.
        Engine.Frames(650);
        Assert.Equal("road2", spawner.roadObject.name);
        Engine.Frames(3000);
        Assert.Equal(2, gameManager.lapNum);
        Assert.True(World.Shows("Lap: 2"));
        Assert.Equal("road1", spawner.roadObject.name);
    }

    [Fact]
    public void NearingTheTriggerMovesTheNextSegmentAheadAndLeavingSwitchesTheLastOff()
    {
        World.Race("motoRacing");
        Engine.Set("PlayerCar1", "damage", "0");
        // The car is placed near each level trigger rather than driven there.
        World.Car().transform.position = new Vector3(0f, 0f, 205f);
        Engine.Frames(2);
        // Expected segment positions are multiples of 241.2: level2 at 241.2, and level1 at 723.6
        // = 3 × 241.2 after the wrap.
        Assert.Equal(241.2f, GameObject.Find("level2").transform.position.z, 3);
        Assert.NotNull(GameObject.Find("level1"));
        World.Car().transform.position = new Vector3(0f, 0f, 260f);
        Engine.Frames(2);
        Assert.Null(GameObject.Find("level1"));
        Assert.NotNull(GameObject.Find("level2"));
        // At the wrap level1 comes ahead of level3, which stays on until the car leaves its trigger.
        foreach (float z in new[] { 445f, 500f, 688f })
        {
            World.Car().transform.position = new Vector3(0f, 0f, z);
            Engine.Frames(2);
        }
        Assert.Equal(723.6f, GameObject.Find("level1").transform.position.z, 3);
        Assert.NotNull(GameObject.Find("level3"));
        World.Car().transform.position = new Vector3(0f, 0f, 740f);
        Engine.Frames(2);
        Assert.Null(GameObject.Find("level3"));
    }

    [Fact]
    public void CoinsComeInRowsAheadAndAreRemovedBehindTheCamera()
    {
        World.Race("motoRacing");
        Engine.Set("PlayerCar1", "damage", "0");
        // The coin prefab is the coinSpawner's objects[0].
        List<GameObject> coins = World.Track(Prefab<spawner>("coinSpawner", s => s.objects[0]));
        Engine.Frames(205);
        // In 205 frames one row of 10 coins appears, all at the same x and at z 40 through 49.
        Assert.Equal(10, coins.Count);
        Assert.Single(coins.Select(c => c.transform.position.x).Distinct());
        Assert.Equal(Enumerable.Range(40, 10).Select(z => (float)z), coins.Select(c => c.transform.position.z));
        Player.speed = 40f;
        Engine.Frames(150);
        // Destroyed Unity objects compare equal to null, so this checks that all ten were removed;
        // coins staying 0 shows they were passed, not collected.
        Assert.True(coins.Take(10).All(c => c == null));
        Assert.Equal(0, gameManager.coins);
    }

    [Fact]
    public void RandomObjectsComeSoonerTheFasterTheCarGoes()
    {
        // Each pair is a speed and the clones expected in 800 frames: 0 gives 2, 35 gives 3, 45
        // gives 4. Each loop calls World.Race, which clears Spawned.All, so counts do not add up.
        foreach (float[] speedAndSpawns in new[] { new[] { 0f, 2f }, new[] { 35f, 3f }, new[] { 45f, 4f } })
        {
            World.Race("motoRacing", "playerSelect", "PlayerCar2");
            Engine.Set("PlayerCar2", "damage", "0");
            List<GameObject> made = World.Track(Prefab<randomObjectsSpawner>("randomObjectsSpawner", s => s.objects[0]));
            Player.speed = speedAndSpawns[0];
            Engine.Frames(800);
            Assert.Equal((int)speedAndSpawns[1], made.Count);
        }
    }

    [Fact]
    public void PoliceComeFollowStopOnContactAndGoWhenLeftBehind()
    {
        // Loading policeMode with callPilice 2 spawns one police car about 12 behind on z and
        // raises the count to 3.
        World.Race("policeMode", "mode", 2, "callPilice", 2);
        Engine.Set("PlayerCar1", "damage", "0");
        GameObject police = GameObject.Find("police(Clone)");
        Assert.Equal(-12f, police.transform.position.z, 1);
        Assert.Equal(3, PlayerPrefs.GetInt("callPilice"));
        Engine.Hold(KeyCode.LeftArrow);
        Engine.Frames(25);
        Engine.Release(KeyCode.LeftArrow);
        // After the car steers left and stops, the police ends asleep and left of x = -4.
        Engine.Frames(250);
        Assert.True(police.GetComponent<police>().sleep);
        Assert.True(police.transform.position.x < -4f);
        Player.speed = 40f;
        // Speed 40 for 50 frames leaves the police behind, and it is destroyed.
        Engine.Frames(50);
        Assert.True(police == null);
    }

    [Fact]
    public void OnePoliceCarARaceAndNoneOutsidePoliceMode()
    {
        World.Race("motoRacing", "mode", 0);
        Engine.Frames(5);
        // Mode 0 in motoRacing spawns no police.
        Assert.Null(GameObject.Find("police(Clone)"));
        World.Race("policeMode", "mode", 2);
        Engine.Frames(5);
        // The fresh prefs file has no callPilice, so reading 1 shows one increment per police
        // race.
        Assert.Equal(1, PlayerPrefs.GetInt("callPilice"));
    }

    /// <summary>A clone of the road spawner's traffic prefab in the car's lane, 10 ahead of it.</summary>
    private static GameObject TrafficAhead(int index)
    {
        // The tests use index 0 as a sedan and index 2 as an ambulance.
        GameObject prefab = Prefab<roadSpawner>("roadSpawner", r => r.traffics[index]);
        return (GameObject)Object.Instantiate(prefab, World.Car().transform.position + new Vector3(0f, 0f, 10f), Quaternion.identity);
    }

    [Fact]
    public void HoldingBFiresBulletsFromTheTank()
    {
        World.Race("motoRacing", "playerSelect", "PlayerCar3");
        // PlayerCar3 is the only car that fires bullets; the prefab comes from the firing
        // component on gameManager.
        List<GameObject> bullets = World.Track(Prefab<firing>("gameManager", f => f.bullet));
        GameObject sedan = TrafficAhead(0);
        Engine.Hold(KeyCode.B);
        Engine.Frames(30);
        // Within 30 frames the first bullet hits the sedan and both are destroyed. The kill counts
        // in 6thAch and destroySingleRace, but not in destroyWithMissile.
        Assert.True(sedan == null && bullets[0] == null);
        Assert.Equal(1, PlayerPrefs.GetInt("6thAch"));
        Assert.Equal(1, PlayerPrefs.GetInt("destroySingleRace"));
        Assert.Equal(0, PlayerPrefs.GetInt("destroyWithMissile"));
        Engine.Frames(30);
        Engine.Release(KeyCode.B);
        Engine.Frames(1);
        // Holding B for 60 frames makes three bullets, each moving at 60 along z.
        Assert.Equal(3, bullets.Count);
        Assert.Equal(60f, bullets[1].rigidbody.velocity.z, 3);
        Engine.Frames(160);
        // 160 frames later every bullet has been removed even without a hit.
        Assert.True(bullets.All(b => b == null));
    }

    [Fact]
    public void OtherCarsGetANoticeForThreeSecondsInsteadOfBullets()
    {
        World.Race("motoRacing");
        Engine.Key(KeyCode.B);
        Engine.Frames(2);
        // Other cars get a notice instead of a bullet. It is gone after 150 frames, which the
        // first test's clock showed to be 3 seconds.
        Assert.True(World.Shows("Unlimited bullet fire. Only for TANK"));
        Assert.Null(GameObject.Find("bullet(Clone)"));
        Engine.Frames(150);
        Assert.False(World.Shows("Unlimited bullet fire. Only for TANK"));
    }

    [Fact]
    public void MFiresMissilesFromTheStockThenOffersTenForAHundredCoins()
    {
        // A stock of 2 missiles, 150 coins and 6thAch already at 1 let the test follow each
        // counter.
        World.Race("motoRacing", "missile", 2, "coins", 150, "6thAch", 1);
        List<GameObject> missiles = World.Track(Prefab<missile_fire>("gameManager", m => m.bullet));
        GameObject ambulance = TrafficAhead(2);
        Engine.Hold(KeyCode.M);
        Engine.Frames(30);
        Engine.Release(KeyCode.M);
        Engine.Frames(1);
        // Holding M fires both missiles and empties the stock; the ambulance kill raises 6thAch to
        // 2 and sets destroyWithMissile and destroyAmb.
        Assert.Equal(2, missiles.Count);
        Assert.Equal(0, PlayerPrefs.GetInt("missile"));
        Assert.True(ambulance == null && missiles[0] == null);
        Assert.Equal(2, PlayerPrefs.GetInt("6thAch"));
        Assert.Equal(1, PlayerPrefs.GetInt("destroyWithMissile"));
        Assert.Equal(1, PlayerPrefs.GetInt("destroyAmb"));
        // M with an empty stock opens the buy window and pauses time; buying adds 10 missiles for
        // 100 coins, 150 − 100 = 50.
        Engine.Key(KeyCode.M);
        Engine.Frames(2);
        Assert.NotNull(World.Drawn("Window", "Buy 10 Missiles For 100 Coins"));
        Assert.Equal(0f, Time.timeScale);
        World.Click("Button", "buyStyle");
        Assert.Equal(10, PlayerPrefs.GetInt("missile"));
        Assert.Equal(50, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1f, Time.timeScale);
        // Reloading clears the per-race counters but keeps 6thAch.
        Engine.Load("motoRacing");
        Engine.Frames(1);
        Assert.Equal(0, PlayerPrefs.GetInt("destroySingleRace"));
        Assert.Equal(0, PlayerPrefs.GetInt("destroyAmb"));
        Assert.Equal(2, PlayerPrefs.GetInt("6thAch"));
    }

    [Fact]
    public void BuyWindowWithTooFewCoinsSendsToPlayerSelectAndCloseCloses()
    {
        // With 50 coins the window offers free coins instead, because buying needs 100.
        World.Race("motoRacing", "missile", 0, "coins", 50);
        Engine.Key(KeyCode.M);
        Engine.Frames(2);
        World.Click("Button", "closeStyle");
        Engine.Frames(1);
        Assert.Null(World.Drawn("Window", "Get Free Coins To Buy Missiles"));
        Assert.Equal(1f, Time.timeScale);
        Engine.Key(KeyCode.M);
        Engine.Frames(2);
        Assert.NotNull(World.Drawn("Window", "Get Free Coins To Buy Missiles"));
        // Here the buy button loads playerSelect and gives no missiles.
        World.Click("Button", "buyStyle");
        Assert.Equal("playerSelect", Application.loadedLevelName);
        Assert.Equal(0, PlayerPrefs.GetInt("missile"));
    }

    [Fact]
    public void MissionsUnlockShowTheirNameWithASoundAndAdvanceTheTier()
    {
        World.Race("motoRacing", "coins", 30, "currentLevel", 0);
        Engine.Frames(1);
        // With 30 coins at tier 0, one frame marks level1 "true", shows its name and plays
        // missionDone.
        Assert.Equal("true", PlayerPrefs.GetString("level1"));
        Assert.True(World.Shows("\nEarn 30 Coins"));
        Assert.True(World.Logged("sound: missionDone on missions"));
        // After 260 frames the mission name is no longer drawn.
        Engine.Frames(260);
        Assert.False(World.Shows("\nEarn 30 Coins"));
        gameManager.lapNum = 2;
        // Lap 2 at z 1600 unlocks level3 and moves the tier from 0 to 1.
        World.Car().transform.position = new Vector3(0f, 0f, 1600f);
        Engine.Frames(2);
        Assert.Equal("true", PlayerPrefs.GetString("level3"));
        Assert.Equal(1, PlayerPrefs.GetInt("currentLevel"));
        // Tier 10's "Destroy 10 Ambulance" counts ambulances, not all vehicles.
        PlayerPrefs.SetInt("currentLevel", 10);
        PlayerPrefs.SetInt("destroySingleRace", 10);
        Engine.Frames(1);
        Assert.Equal("false", PlayerPrefs.GetString("level31"));
        PlayerPrefs.SetInt("destroyAmb", 10);
        Engine.Frames(1);
        Assert.Equal("true", PlayerPrefs.GetString("level31"));
    }

    [Fact]
    public void EffectsAnimateRotateGlowCopyTimeAndSwitchHeadlights()
    {
        World.Race("policeMode", "mode", 2);
        Engine.Frames(30);
        Vector2 tile = GameObject.Find("animatedSign").renderer.material.GetTextureOffset("_MainTex");
        // After 30 frames the sign's texture offset is 6/24 along x, with y still 0.
        Assert.Equal(6f / 24f, tile.x, 3);
        Assert.Equal(0f, tile.y, 3);
        Engine.Frames(19);
        Assert.Equal(Time.time, timeSinceStart.SinceTime);
        // The pickup's rotation about y is expected at 5 × 48 = 240 degrees.
        Assert.Equal(5f * 48, GameObject.Find("missilePickup(Clone)").transform.eulerAngles.y, 3);
        List<float> glow = new List<float>();
        // The siren is sampled for 150 frames to catch both a peak above 3.5 and a low below 0.5.
        for (int i = 0; i < 150; i++)
        {
            Engine.Frames(1);
            glow.Add(GameObject.Find("siren").light.intensity);
        }
        Assert.True(glow.Max() > 3.5f && glow.Min() < 0.5f);

        // Traffic placed 150 ahead has its headlights, the first child, off; at 50 ahead they are
        // on.
        GameObject traffic = (GameObject)Object.Instantiate(Prefab<roadSpawner>("roadSpawner", s => s.traffics[0]), new Vector3(5f, 0f, 150f), Quaternion.identity);
        GameObject headlights = traffic.transform.GetChild(0).gameObject;
        Engine.Frames(1);
        Assert.False(headlights.activeInHierarchy);
        traffic.transform.position = new Vector3(5f, 0f, 50f);
        Engine.Frames(1);
        Assert.True(headlights.activeInHierarchy);
        // Once it is 8 behind the car they stay on for 99 frames and are off by frame 101.
        traffic.transform.position = new Vector3(5f, 0f, World.Car().transform.position.z - 8f);
        Engine.Frames(99);
        Assert.True(headlights.activeInHierarchy);
        Engine.Frames(2);
        Assert.False(headlights.activeInHierarchy);
    }
}
