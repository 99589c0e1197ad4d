/*
 * Runs whole races and scenes through the engine: each test loads a scene with World, sets fields,
 * holds keys or places objects, steps frames with Engine.Frames, and then reads statics, saved
 * preferences, drawn GUI elements and the log. The ad test reaches into NewAdmob.Admob by
 * reflection to start from an empty interstitial.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The rules of the car's own scripts and the ad set-up that a race and the menus rest on.</summary>
public class CarTests
{
    [Fact]
    public void SpeedStaysBetweenZeroAndTheCarsMaxVelocity()
    {
        World.Race("motoRacing", "playerSelect", "PlayerCar3");
        Engine.Set("PlayerCar3", "damage", "0");
        Engine.Hold(KeyCode.UpArrow);
        // After 400 frames of held UpArrow, both Player.speed and the speedometer must sit at
        // PlayerCar3's cap of 60; 200 frames of DownArrow must then bring it to 0 and not below.
        Engine.Frames(400);
        Assert.Equal(60f, Player.speed);
        Assert.Equal(60f, Speedo.speed);
        Engine.Release(KeyCode.UpArrow);
        Engine.Hold(KeyCode.DownArrow);
        Engine.Frames(200);
        Assert.Equal(0f, Player.speed);
    }

    [Fact]
    public void FullDamageSavesTheRunAndLoadsTheResults()
    {
        World.Race("motoRacing");
        gameManager.coins = 7;
        World.Obstacle(0f);
        Engine.Frames(2);
        // After one hit, the last Group drawn at y 130 is 35 wide; three more hits must load
        // endGame within a frame and save the 7 coins.
        Assert.Equal(35f, Engine.Drawn.Last(e => e.kind == "Group" && e.rect.y == 130f).rect.width);
        for (int i = 0; i < 3; i++)
        {
            World.Obstacle(0f);
        }
        Engine.Frames(1);
        Assert.True(World.Logged("loaded scene endGame"));
        Assert.Equal(7, PlayerPrefs.GetInt("coins"));
        Assert.False(gameManager.go);
    }

    [Fact]
    public void PickupsAreCountedAndRemoved()
    {
        // The race starts with 10 saved missiles, so two missile pickups give 12 saved and 2
        // counted, the coin gives 1, and the touched instances compare equal to null afterwards.
        World.Race("motoRacing", "missile", 10);
        Vector3 ahead = World.Car().transform.position + new Vector3(0f, 0f, 1f);
        GameObject coin = (GameObject)Object.Instantiate(GameObject.Find("coinSpawner").GetComponent<spawner>().objects[0], ahead, Quaternion.identity);
        GameObject missilePickup = GameObject.Find("randomObjectsSpawner").GetComponent<randomObjectsSpawner>().objects[0];
        GameObject missile = (GameObject)Object.Instantiate(missilePickup, ahead, Quaternion.identity);
        Object.Instantiate(missilePickup, ahead, Quaternion.identity);
        Engine.Frames(1);
        Assert.Equal(1, gameManager.coins);
        Assert.Equal(12, PlayerPrefs.GetInt("missile"));
        Assert.Equal(2, missile_fire.gottedMissiles);
        Assert.True(coin == null && missile == null);
        // A new race counts its own pickups.
        Engine.Load("motoRacing");
        Engine.Frames(1);
        Assert.Equal(0, missile_fire.gottedMissiles);
    }

    [Fact]
    public void InterstitialShowsOnlyOnceStartedAndLoaded()
    {
        World.Load("credits");
        // Sets the private static interstitial field to null, so ShowInterstitial has nothing to
        // show and must log no ad line.
        typeof(NewAdmob.Admob).GetField("interstitial", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        NewAdmob.Admob.ShowInterstitial();
        Assert.Empty(Engine.Log.FindAll(line => line.StartsWith("ad:")));
        NewAdmob.Admob.InterstitialStart("unit");
        NewAdmob.Admob.ShowInterstitial();
        // Showing logs shown and then a second loaded, so a new interstitial is loaded after each
        // show.
        Assert.Equal(new[] { "ad: interstitial unit created", "ad: unit loaded", "ad: interstitial unit shown", "ad: unit loaded" },
            Engine.Log.FindAll(line => line.StartsWith("ad:")));
    }
}
