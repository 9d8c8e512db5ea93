using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The tests' part of the engine: a fresh world and save folder for each test, frames, taps.
public static class Game
{
    // A new player: an empty save folder and an empty world.
    public static void NewGame()
    {
        string dir = Path.Combine(Path.GetTempPath(), "escape-tests", Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("ESCAPE_DATA_DIR", dir);
        Restart();
    }

    // The program started again: an empty world, the saves kept.
    public static void Restart(string scene = "EntradaCasa")
    {
        EngineHost.Reset();
        ControlMenu.optionsOnFire = false;
        Application.LoadLevel(scene);
        EngineHost.Frame(0f);
    }

    // The persistent objects of a play scene, started; each scene loaded later holds them too.
    public static GameController Play(string scene = "EntradaCasa")
    {
        Restart(scene);
        SceneObjects.Build();
        EngineHost.SceneBuilder = name => SceneObjects.Build();
        EngineHost.Frame(0.02f);
        return GameController._controller;
    }

    public static void Run(float seconds) { EngineHost.Run(seconds); }

    public static void Tap(GameObject target, string handler)
    {
        target.SendMessage(handler, target.GetComponent<tk2dUIItem>());
    }

    public static InventoryController Inventory { get { return InventoryController._instance; } }

    public static string Scroll { get { return GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TMPro.TextMeshPro>().text; } }
}
