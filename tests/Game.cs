using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Shared setup: a new launch of the game on the example's scenes, with the scripts' static state
/// as a new process has it, and the example's commands.
/// </summary>
public static class Game
{
    /// <summary>
    /// Clears PlayerPrefs and launches at GameInit with the ad switches, without running a frame.
    /// </summary>
    public static void Start(string ad = "1", string hb = "0")
    {
        PlayerPrefs.DeleteAll();
        Environment.SetEnvironmentVariable("AD_SWITCH", ad);
        Environment.SetEnvironmentVariable("HB_SWITCH", hb);
        GameActivity.Paid = false;
        Relaunch();
    }

    /// <summary>
    /// Launches again on the saved PlayerPrefs, as a new process would.
    /// </summary>
    public static void Relaunch()
    {
        Engine.Reset();
        GameActivity.Calls.Clear();
        GameManager.Scene = 0;
        GameManager.PLAYER_CASH = 0;
        PlayerPositionManager.currentLevel = 0;
        TruckSwitchManager.SELECTED_TRUCK = 0;
        TimeManager.isTimerPaused = true;
        ShopUIManager.IsOnCloseAddTime = true;
        AudioListener.volume = 1;
        Engine.SetBuildList(Scenes.BuildList);
        Engine.Load(0);
    }

    /// <summary>
    /// Launches and waits until the start menu shows.
    /// </summary>
    public static void Menus(string ad = "1", string hb = "0")
    {
        Start(ad, hb);
        Engine.Run(7);
    }

    /// <summary>
    /// From the start menu, opens level n and waits until it shows its objective.
    /// </summary>
    public static void Level(int n)
    {
        Tap("Menu", "gotoShop");
        Tap("LevelSelection", "startLevel", "" + n);
        Engine.Run(1.2f);
    }

    public static void Tap(string name, string method, string arg = null)
    {
        GameObject.Find(name).SendMessage(method, arg);
        Engine.Frame();
    }

    public static void Contact(string a, string b, bool trigger = false)
    {
        Engine.Contact(GameObject.Find(a), GameObject.Find(b), trigger);
        Engine.Frame();
    }

    /// <summary>
    /// The live object of that name, active or not.
    /// </summary>
    public static GameObject Find(string name)
    {
        return Engine.Objects.FirstOrDefault(o => o.name == name);
    }

    public static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    public static T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }

    public static int Calls(string call)
    {
        return GameActivity.Calls.GetValueOrDefault(call);
    }

    /// <summary>
    /// What the action logs.
    /// </summary>
    public static string Log(Action action)
    {
        var output = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(output);
        }
        return log.ToString();
    }
}
