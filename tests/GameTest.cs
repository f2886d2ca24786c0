using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;
using Xunit;

// The engine, GameManager and the prefs are shared static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh player, prefs and GameManager, loads scenes as the start registers
/// them, and plays through the start's own commands.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        UnityPlayer.Reset();
        Program.Setup(null);
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        LocalNotification.Pending.Clear();
        foreach (string id in Scenes.ProductIds) Billing.SetPaidForTest(id, false);
        UnityPlayer.FlushLog();
        Console.SetOut(output);
    }

    protected string Output { get { return output.ToString(); } }
    protected static GameManager Game { get { return GameManager.Instance; } }

    protected static void Load(string scene) { Assert.True(UnityPlayer.LoadLevel(scene)); }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Execute(command);
    }

    /// <summary>The main menu, one frame in: its Starts have run and seeded the first-launch defaults.</summary>
    protected static void MainMenu()
    {
        Load("MainMenu");
        Do("wait 0.1");
    }

    /// <summary>The seeded main menu, then the level, with those objects off.</summary>
    protected static void Level(int level, params string[] off)
    {
        MainMenu();
        Game.currentLevel = level;
        Load("Level" + level);
        foreach (string name in off) Obj(name).SetActive(false);
    }

    protected static GameObject Obj(string name) { return GameObject.Find(name); }
    protected static bool Shown(string name) { return GameObject.Find(name) != null; }
    protected static string TextOf(string name) { return Obj(name).GetComponent<Text>().text; }
    protected static T Part<T>(string name) { return Obj(name).GetComponent<T>(); }
    protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
}
