using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test on fresh scenes and empty saved prefs, and drives them as a player would.</summary>
public abstract class GameTest
{
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Scenes.Register();
        Engine.Reset();
        UnityEngine.Random.InitState(7);
        System.Console.SetOut(output);
    }

    protected static void Play(params string[] lines)
    {
        foreach (string line in lines) Program.Execute(line);
    }

    protected static GameObject Find(string name)
    {
        return Engine.Scene().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    protected static bool Shown(string name) { return Find(name) != null; }

    protected static string TextOf(string name) { return Find(name).GetComponent<Text>().text; }

    protected static void Menu()
    {
        Engine.Load(1);
        Engine.Frame();
    }

    /// <summary>Opens the in-app store and waits for the billing stand-in to initialize.</summary>
    protected static StandInStore OpenStore()
    {
        Play("click Store", "wait 0.2");
        return (StandInStore)IAPManager.m_StoreController;
    }

    /// <summary>Starts a game from the menu and runs past the countdown, with no waves coming.</summary>
    protected static void Game(bool waves = false, string button = "Play")
    {
        if (button == "Play") Menu();
        Play("click " + button);
        Engine.Frame();
        GameManager._instance.waveSpawner.enabled = waves;
        Engine.Run(3.1f);
    }

    protected static GameObject Spawn(string prefab, float x, float y)
    {
        return Object.Instantiate(Scenes.prefabs[prefab], new Vector3(x, y), Quaternion.identity);
    }
}
