/*
 * Builds every scene's objects in code and registers each builder with Engine under its scene
 * name. Each builder makes GameObjects through Object, which names them and places them along z,
 * optionally under a parent. It then adds scripts and fills their public fields; fields named with
 * a running number (missionsSet1 to missionsSet13, car1 to car9) are set by reflection. Templates
 * that the scripts clone come from Engine.Prefab, and every picture is a blank 40x40 texture from
 * Blank. The three race scenes share Race, whose only switch is whether the police prefab exists.
 */
using System;
using UnityEngine;

/// <summary>
/// The scenes, as Unity's scene files would hold them: the objects with their names, tags, scripts
/// and inspector values. Art is blank placeholders. Registered in build order; scene 0 is mainMenu.
/// </summary>
public static class Scenes
{
    /// <summary>The achievements screen's mission texts, three a level, as missions.cs names them.</summary>
    private static readonly string[][] missionTexts =
    {
        new[] { "Earn 30 Coins", "Reach To Lap 2", "1500 Score in single race" },
        new[] { "Unlock F1 Car", "Get 2 Missiles in single race", "Get 500 Coins (total)" },
        new[] { "Destroy 10 Vehicles", "Reach to Lap 3", "4000 Score in single race" },
        new[] { "Get 50 Coins in single race", "Get 3 Missiles in single race", "Unlock Car No 9" },
        new[] { "Reach to lap 5 kid Mode", "Run From Police 3 times", "Destroy 5 vehicles using missile" },
        new[] { "Fire 10 Missiles in single race", "Get 2000 Coins (total)", "5000 Score in single race" },
        new[] { "Unlock vehicle No 8", "Reach To Lap in normal mode", "Run From Police 10 times)" },
        new[] { "Get 80 Coins in single race", "Play Game 5 Times", "Fire 15 Missiles in single race" },
        new[] { "Destroy 20 Vehicles in single race", "Get 30 Coins in Lap 1", "Complete Lap 2 without Missiles" },
        new[] { "Run From Police 15 Times", "Get 3500 Coins Total", "7500 Score in single race" },
        new[] { "Destroy 10 Ambulance", "Reach to Lap 5 normal Mode", "Play Game For 7 Times" },
        new[] { "Unlock The Tank", "Destroy 3 Fire Brigade Truck", "Rach to Lap 10 kid mode" },
        new[] { "Get 6 Missiles in single race", "10,000 Score in single race", "Unlock All Vehicles" }
    };

    /// <summary>
    /// Engine.AddScene replaces the builder of a name already added, so the indices come from the
    /// first call: mainMenu 0, achievements 4, settings 5, motoRacing 6, motoRacingKid 7,
    /// policeMode 8, endGame 9, guiElementCreator 10. playerSelect, credits and help load as empty
    /// scenes, and motoRacingKid builds exactly what motoRacing does.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("mainMenu", MainMenu);
        Engine.AddScene("playerSelect", () => { });
        Engine.AddScene("credits", () => { });
        Engine.AddScene("help", () => { });
        Engine.AddScene("achievements", Achievements);
        Engine.AddScene("settings", Settings);
        Engine.AddScene("motoRacing", () => Race(false));
        Engine.AddScene("motoRacingKid", () => Race(false));
        Engine.AddScene("policeMode", () => Race(true));
        Engine.AddScene("endGame", EndGame);
        Engine.AddScene("guiElementCreator", GuiElementCreator);
    }

    private static GameObject Object(string name, float z, GameObject parent)
    {
        GameObject go = new GameObject(name);
        // The parent is set before localPosition, so z is taken relative to the parent: a Main
        // Camera made at -5 under a car stays 5 units behind it. With no parent, the local
        // position is the world position.
        go.transform.parent = parent != null ? parent.transform : null;
        go.transform.localPosition = new Vector3(0f, 0f, z);
        return go;
    }

    private static Texture2D Blank(string name)
    {
        // The name is all that tells one placeholder from another; the size is the same for all of
        // them.
        return new Texture2D(40, 40) { name = name };
    }

    private static Texture2D[] Blanks(string name, int count)
    {
        Texture2D[] textures = new Texture2D[count];
        // Names count from 0, so Blanks("level", 13) gives level0 to level12.
        for (int i = 0; i < count; i++)
        {
            textures[i] = Blank(name + i);
        }
        return textures;
    }

    /// <summary>An object that plays the interface sounds.</summary>
    private static void SoundPlayer(string name)
    {
        GameObject go = Object(name, 0f, null);
        go.AddComponent<AudioSource>();
        // playSound compares clip names and plays through the object's audio source, so the
        // AudioSource must be added first, and only a request for "button" makes a sound; any
        // other name plays nothing.
        go.AddComponent<changeSoundWithScene>().clips = new[] { new AudioClip { name = "button" } };
    }

    private static void MainMenu()
    {
        GameObject menu = Object("menu", 0f, null);
        menu.AddComponent<mainMenu>();
        menu.AddComponent<secretBox>();
        SoundPlayer("audioPlayer");
    }

    private static void Achievements()
    {
        MissionManager manager = Object("achievements", 0f, null).AddComponent<MissionManager>();
        for (int i = 0; i < missionTexts.Length; i++)
        {
            // Row i of missionTexts goes to the field missionsSet(i+1), so row 0 fills
            // missionsSet1. A row without a matching public field makes GetField return null and
            // SetValue throw, which aborts the scene build.
            typeof(MissionManager).GetField("missionsSet" + (i + 1)).SetValue(manager, missionTexts[i]);
        }
        manager.trophiesName = new string[13];
        // Thirteen trophy names, Trophy 1 to Trophy 13, to match the thirteen rows of missionTexts
        // and the thirteen level textures.
        for (int i = 0; i < 13; i++)
        {
            manager.trophiesName[i] = "Trophy " + (i + 1);
        }
        manager.levelNumbers = Blanks("level", 13);
        manager.completeStatus = Blanks("complete", 4);
        manager.tickIcons = new[] { Blank("tickEmpty"), Blank("tickDone") };
        manager.barEmpty = Blank("barEmpty");
        manager.barFull = Blank("barFull");
        SoundPlayer("audioPlayer");
    }

    private static void EndGame()
    {
        Object("endGame", 0f, null).AddComponent<endGame>();
        SoundPlayer("audioPlayer");
    }

    private static void Settings()
    {
        Object("settings", 0f, null).AddComponent<settings>();
        // Two objects of the same make, told apart only by their names.
        SoundPlayer("soundObject");
        SoundPlayer("audioPlayer");
    }

    private static void GuiElementCreator()
    {
        guiElementCreator creator = Object("guiElementCreator", 0f, null).AddComponent<guiElementCreator>();
        creator.ElementType = guiElementCreator.Types.Button;
        creator.ER = new Rect(4f, 4f, 2f, 10f);
    }

    private static Joystick Pad(string name, Rect touchZone)
    {
        // touchZone is in GUI coordinates, with y counted down from the top of the 1280x720 screen
        // the console assumes. accelPad at (1080, 520, 180, 180) covers x 1080 to 1260 and y 520
        // to 700, the bottom right corner, and brakePad covers the same strip at the bottom left.
        Joystick pad = Object(name, 0f, null).AddComponent<Joystick>();
        pad.touchZone = touchZone;
        return pad;
    }

    private static GameObject Box(GameObject go, float width, float length, bool trigger)
    {
        // The box is centred on the object and is 2 high. Engine tests overlap axis by axis, so a
        // car 2 wide and a coin 1 wide touch only while their x positions are less than 1.5 apart.
        // A trigger box makes both sides get OnTriggerEnter instead of OnCollisionEnter.
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(width, 2f, length);
        box.isTrigger = trigger;
        return go;
    }

    /// <summary>A prefab that is removed once it is behind the camera.</summary>
    private static GameObject Pickup(string name, string tag)
    {
        // The pickup is a trigger tagged "coin" or "missile", the two tags
        // carCollision.OnTriggerEnter acts on. Driving into it therefore counts it and destroys it
        // instead of damaging the car.
        GameObject pickup = Box(Engine.Prefab(name), 1f, 1f, true);
        pickup.tag = tag;
        pickup.AddComponent<rotatObject>().speedDirections = new Vector3(0f, 5f, 0f);
        pickup.AddComponent<unSpawn>();
        return pickup;
    }

    private static GameObject Traffic(string name)
    {
        // Traffic is solid, so a hit reaches carCollision.OnCollisionEnter: with the default
        // damage of 35, the fourth hit brings carDameg to 140 and ends the race. Only the prefab
        // named ambulance gets isAmbulance, which adds to the destroyAmb count when it is shot.
        GameObject traffic = Box(Engine.Prefab(name), 2f, 4f, false);
        traffic.AddComponent<Renderer>();
        traffic.AddComponent<unSpawn>();
        traffic.AddComponent<falseTrue>();
        traffic.AddComponent<trafficCollision>().isAmbulance = name == "ambulance";
        Object("headlights", 0f, traffic).AddComponent<Light>();
        return traffic;
    }

    private static GameObject Police()
    {
        // Built only in police mode. The siren is a child, so its light moves with the car.
        GameObject police = Box(Engine.Prefab("police"), 2f, 4f, false);
        police.AddComponent<Rigidbody>();
        police.AddComponent<AudioSource>();
        police.AddComponent<police>();
        police.AddComponent<unSpawn>();
        GameObject siren = Object("siren", 0f, police);
        siren.AddComponent<Light>();
        lightGlowing glow = siren.AddComponent<lightGlowing>();
        glow.dumping = 3f;
        glow.maxIntencity = 4f;
        return police;
    }

    private static GameObject Car(int number, GameObject[] shields, GameObject[] rockets)
    {
        // Every car gets a Main Camera 5 units behind it and a spawnPos 3 units ahead. Engine
        // looks the camera up by name to decide visibility, and seen from this camera the visible
        // band runs from 5 units behind the car to 95 ahead.
        GameObject car = Box(Object("PlayerCar" + number, 0f, null), 2f, 4f, false);
        car.tag = "Player";
        car.AddComponent<Rigidbody>();
        car.AddComponent<Player>();
        car.AddComponent<carCollision>();
        car.AddComponent<Speedo>();
        Object("Main Camera", -5f, car);
        Object("spawnPos", 3f, car);
        // number counts from 1, so car 1 fills index 0 of the shield and rocket arrays.
        shields[number - 1] = Object("shield" + number, 0f, car);
        rockets[number - 1] = Object("rocket" + number, 0f, car);
        // All nine cars start inactive, so none of their scripts wakes or starts while the scene
        // loads.
        car.SetActive(false);
        return car;
    }

    /// <summary>motoRacing, motoRacingKid and policeMode: one race; the police mode adds the police prefab.</summary>
    private static void Race(bool policeMode)
    {
        GameObject managerObject = Object("gameManager", 0f, null);
        gameManager manager = managerObject.AddComponent<gameManager>();
        // The arrays must exist before the loop, since each Car call writes its shield and rocket
        // into them.
        manager.shields = new GameObject[9];
        manager.rockets = new GameObject[9];
        for (int i = 1; i <= 9; i++)
        {
            // Fields car1 to car9 are set by reflection; a missing field throws here, as it does
            // in Achievements.
            typeof(gameManager).GetField("car" + i).SetValue(manager, Car(i, manager.shields, manager.rockets));
        }
        // Outside police mode the manager gets no police prefab at all.
        manager.policePrefab = policeMode ? Police() : null;
        manager.policePosition = Object("policePosition", -12f, null).transform;
        manager.accelPad = Pad("accelPad", new Rect(1080f, 520f, 180f, 180f));
        manager.brakePad = Pad("brakePad", new Rect(20f, 520f, 180f, 180f));
        manager.kidTex = Blank("kid");
        manager.counterTex = Blank("coinCounter");
        healthBar bar = managerObject.AddComponent<healthBar>();
        bar.progressBarEmpty = Blank("damageEmpty");
        bar.progressBarFull = Blank("damageFull");
        // The shots are triggers, tagged for trafficCollision: the car neither is hurt by nor picks them up.
        GameObject bullet = Box(Engine.Prefab("bullet"), 1f, 1f, true);
        bullet.tag = "bullet";
        bullet.AddComponent<Rigidbody>();
        firing gun = managerObject.AddComponent<firing>();
        gun.bullet = bullet;
        gun.speed = 3000f;
        gun.destroyTime = 3;
        gun.shootPad = Pad("shootPad", new Rect(1080f, 320f, 180f, 180f));
        GameObject missile = Box(Engine.Prefab("missile"), 1f, 1f, true);
        missile.tag = "rocket";
        missile.AddComponent<Rigidbody>();
        missile_fire launcher = managerObject.AddComponent<missile_fire>();
        launcher.bullet = missile;
        launcher.speed = 2000f;
        launcher.destroyTime = 5;
        // The four pads do not overlap on screen: shootPad sits above accelPad on the right,
        // missilePad sits left of accelPad, and brakePad is at the bottom left. One touch
        // therefore presses at most one pad.
        launcher.shootPad = Pad("missilePad", new Rect(880f, 520f, 180f, 180f));
        managerObject.AddComponent<AudioSource>();
        managerObject.AddComponent<timeSinceStart>();

        GameObject missionsObject = Object("missions", 0f, null);
        missionsObject.AddComponent<AudioSource>().clip = new AudioClip { name = "missionDone" };
        missionsObject.AddComponent<missions>();
        Object("shield", 0f, null);
        SoundPlayer("audioPlayer");

        // The road spawner follows the car, and the level generator rides along with it.
        GameObject roads = Object("roadSpawner", 0f, null);
        // roadEnd is a child 100 units ahead of roadSpawner, so it moves with it. It is both where
        // roads spawn and the z reference of randomObjectsSpawner.
        GameObject roadEnd = Object("roadSpawnPoint", 100f, roads);
        roadSpawner spawner = roads.AddComponent<roadSpawner>();
        spawner.spawnPosition = roadEnd.transform;
        // road1 and roadObject hold the same prefab object.
        spawner.road1 = spawner.roadObject = Engine.Prefab("road1");
        spawner.road2 = Engine.Prefab("road2");
        spawner.road3 = Engine.Prefab("road3");
        spawner.road4 = Engine.Prefab("road4");
        spawner.road5 = Engine.Prefab("road5");
        spawner.traffics = new[] { Traffic("sedan"), Traffic("truck"), Traffic("ambulance") };
        // Traffic lanes are at x -4 and 4, the same span as the x ranges of the coins and pickups.
        spawner.trafficPosX = new[] { -4f, 4f };

        levelGenerator levels = Object("levelGenerator", 0f, roads).AddComponent<levelGenerator>();
        levels.levels = new GameObject[4];
        // level0 sits at z -241.2 and is left active. Levels 1 to 3 each get an activeTrigger 200
        // units along, and only level1 starts active.
        levels.levels[0] = Object("level0", -241.2f, null);
        for (int i = 1; i < 4; i++)
        {
            levels.levels[i] = Object("level" + i, 0f, null);
            Object("activeTrigger", 200f, levels.levels[i]);
            levels.levels[i].SetActive(i == 1);
        }

        spawner coins = Object("coinSpawner", 0f, null).AddComponent<spawner>();
        coins.isCoins = true;
        coins.objects = new[] { Pickup("coin", "coin") };
        coins.waitTime = 3f;
        coins.onStartWaitTime = 1f;
        coins.xMinusPosition = -4f;
        coins.xPlusPosition = 4f;
        coins.zPositionObjectName = "auto";

        randomObjectsSpawner pickups = Object("randomObjectsSpawner", 0f, null).AddComponent<randomObjectsSpawner>();
        pickups.objects = new[] { Pickup("missilePickup", "missile") };
        pickups.speedCalculation = true;
        pickups.xMinusPosition = -4f;
        pickups.xPlusPosition = 4f;
        pickups.zPositionObject = roadEnd.transform;

        GameObject sign = Object("animatedSign", 60f, null);
        sign.AddComponent<Renderer>();
        // Both objects carry a Renderer, so Engine's visibility pass tracks them and sends
        // OnBecameVisible and OnBecameInvisible as they enter and leave the camera's band.
        sign.AddComponent<tilesAnimations>();
        GameObject tree = Object("tree", 30f, null);
        tree.AddComponent<Renderer>();
        tree.AddComponent<False>();
    }
}
