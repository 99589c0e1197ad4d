using System;
using UnityEngine;

/// <summary>
/// The start: does the host's part. Registers the scenes, loads scene 0 and hands standard input
/// to the console player. The saved values are in PlayerPrefs.txt unless a path is given.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Engine.Echo = true;
        Engine.Reset(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
        Scenes.Register();
        Engine.Load("mainMenu");
        ConsolePlayer.Run(Console.In);
    }
}
