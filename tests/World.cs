using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs play's scenes on the stand-in loop with saved values of the test's own.</summary>
static class World
{
    /// <summary>A fresh world and saved values; prefs are set before the scene loads.</summary>
    public static void Load(string scene, params object[] prefs)
    {
        Engine.Reset(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
        missile_fire.showWin = false;
        gameManager.score = 0;
        Spawned.All.Clear();
        for (int i = 0; i < prefs.Length; i += 2)
        {
            if (prefs[i + 1] is int)
            {
                PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
            }
            else
            {
                PlayerPrefs.SetString((string)prefs[i], (string)prefs[i + 1]);
            }
        }
        Scenes.Register();
        Engine.Load(scene);
        Engine.Frames(1);
    }

    /// <summary>A race with PlayerCar1 unless the prefs name another car.</summary>
    public static void Race(string scene, params object[] prefs)
    {
        Load(scene, new object[] { "playerSelect", "PlayerCar1" }.Concat(prefs).ToArray());
    }

    /// <summary>The clones of a prefab made from now on, as they wake.</summary>
    public static List<GameObject> Track(GameObject prefab)
    {
        prefab.AddComponent<Spawned>();
        return Spawned.All;
    }

    public static GuiElement Drawn(string kind, string textOrStyle)
    {
        return Engine.Drawn.FirstOrDefault(e => e.kind == kind && (e.text == textOrStyle || e.style == textOrStyle || e.image == textOrStyle));
    }

    public static bool Shows(string text)
    {
        return Engine.Drawn.Any(e => e.text == text);
    }

    /// <summary>Clicks the middle of what was drawn and runs the frame that takes the click.</summary>
    public static void Click(string kind, string textOrStyle)
    {
        GuiElement element = Drawn(kind, textOrStyle);
        Assert.NotNull(element);
        Engine.Click(element.rect.x + element.rect.width / 2, element.rect.y + element.rect.height / 2);
        Engine.Frames(1);
    }

    public static bool Logged(string line)
    {
        return Engine.Log.Contains(line);
    }

    public static GameObject Car()
    {
        return GameObject.Find(PlayerPrefs.GetString("playerSelect"));
    }

    /// <summary>A still obstacle (a collider) in the car's lane, dz ahead of it.</summary>
    public static GameObject Obstacle(float dz)
    {
        GameObject obstacle = new GameObject("obstacle");
        obstacle.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 4f);
        obstacle.transform.position = Car().transform.position + new Vector3(0f, 0f, dz);
        return obstacle;
    }
}

/// <summary>Put on a prefab by World.Track: lists each clone when it wakes.</summary>
public class Spawned : MonoBehaviour
{
    public static readonly List<GameObject> All = new List<GameObject>();

    private void Awake()
    {
        All.Add(gameObject);
    }
}
