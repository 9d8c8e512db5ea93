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

    // A tap on the target's UI item, or on another item whose message goes to the target's script.
    public static void Tap(GameObject target, string handler, GameObject item = null)
    {
        target.SendMessage(handler, (item ?? target).GetComponent<tk2dUIItem>());
    }

    public static void Tap(Component target, string handler, GameObject item = null) { Tap(target.gameObject, handler, item); }

    // An object of a scene that a tap reaches: a sprite, a UI item and a sound.
    public static GameObject Object(string name, string tag = "Untagged", Transform parent = null)
    {
        var g = SceneObjects.Make(name, tag, parent);
        g.AddComponent<tk2dSprite>(); g.AddComponent<tk2dUIItem>(); g.AddComponent<AudioSource>();
        return g;
    }

    public static tk2dSprite Sprite(string name) { return Object(name).GetComponent<tk2dSprite>(); }

    public static void Give(string item) { Inventory.AddItems(SceneObjects.Make(item)); }

    public static void Fades(string scene, float seconds = 2f)
    {
        Run(seconds);
        Assert.Equal(scene, Application.loadedLevelName);
    }

    public static string Term(string key) { return I2.Loc.LocalizationManager.GetTermTranslation(key); }

    public static void Said(string term) { Assert.Equal(Term(term), Scroll); }

    // An item used up: the given number of items left, the last one selected, the highlight off.
    public static void Used(int left)
    {
        Assert.Equal(left, Inventory.itemsEncontrados); Assert.Equal(left, Inventory.CurrentSelected); Assert.Equal(left + 1, Inventory.items.Count);
        Assert.False(Inventory.activateHighLight || Inventory.Resplandor.enabled);
    }

    // A wrong highlighted item: one of the three remarks, and the highlight dropped.
    public static void SaidWrong()
    {
        Assert.Contains(Scroll, new[] { Term("rnd1"), Term("rn2"), Term("rnd3") });
        Assert.False(Inventory.activateHighLight || Inventory.Resplandor.enabled);
    }

    public static InventoryController Inventory { get { return InventoryController._instance; } }

    public static string Scroll { get { return GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TMPro.TextMeshPro>().text; } }

    public static string Guide { get { return GameObject.Find("pista").GetComponent<TMPro.TextMeshPro>().text; } }
}
