// The start of the game. Scenes are not written here, so this program does the engine's part: it
// builds what each scene holds (SceneObjects), runs frames, and taps as the sprite toolkit would,
// along a short path from the menu to the branches of the crossroads, printing what a player would
// see. Run again, it continues from the saved progress.
using System;
using System.Linq;
using TMPro;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        EngineHost.SceneBuilder = Build;
        Build(Application.loadedLevelName);
        Wait(0.1f);
        var menu = GameObject.Find("BotonStart");
        Show("The menu's button reads \"" + menu.GetComponent<tk2dTextMesh>().text + "\"");
        bool saved = GameController._controller.historia;
        Tap(menu, "ButtonStart");
        Wait(1.5f);
        if (saved)
        {
            var gc = GameController._controller;
            Show("Continued: knife taken " + gc.Cuchillo + ", branches cut " + gc.Ramas);
            return;
        }
        Show("The intro begins");
        Tap(GameObject.Find("FinIntro"), "ChangeScene");
        Wait(3f);
        Show("The intro has ended");
        Tap(GameObject.Find("CaminoCuchillo"), "ChangeScene");
        Wait(3f);
        Show("A knife lies on the ground");
        Tap(GameObject.Find("cuchillo"), "CogerCuchilloAhora");
        Wait(0.1f);
        Show("Took the knife");
        Tap(GameObject.Find("CaminoDosCaminos"), "ChangeScene");
        Wait(3f);
        var ramas = GameObject.Find("ramas");
        Tap(ramas, "FuncionAbrir");
        Wait(0.1f);
        Show("Tapped the branches with nothing highlighted");
        var iv = InventoryController._instance;
        while (iv.items[iv.CurrentSelected].name != "cuchillo_inventario") iv.SelectObject();
        iv.ActivateObject();
        Wait(0.1f);
        Show("Selected and highlighted the knife");
        Tap(ramas, "FuncionAbrir");
        Wait(0.1f);
        Show("Cut the branches: they show " + ramas.GetComponent<tk2dSprite>().CurrentSprite.name);
        Tap(ramas, "FuncionAbrir");
        Wait(3f);
        Show("Walked through the branches");
    }

    // What each scene of the path holds, beside what every play scene holds.
    static void Build(string scene)
    {
        SceneObjects.Build();
        if (scene == "Menu")
        {
            var start = SceneObjects.Make("BotonStart");
            var menu = start.AddComponent<ControlMenu>();
            menu.textBotonStart = start.AddComponent<tk2dTextMesh>();
            menu.shadowBotonStart = SceneObjects.Make("SombraStart").AddComponent<tk2dTextMesh>();
            menu.panelOptions = SceneObjects.Make("PanelOpciones");
        }
        else if (scene == "Intro4") SceneObjects.Make("FinIntro").AddComponent<Intro3>().scene = "EntradaCasa";
        else if (scene == "EntradaCasa")
        {
            SceneObjects.Make("Guia").AddComponent<SacarPersonaje>();
            SceneObjects.Make("CaminoCuchillo").AddComponent<ChangeScenes>().scene = "EscenaCuchillo";
        }
        else if (scene == "EscenaCuchillo")
        {
            var knife = SceneObjects.Make("cuchillo");
            knife.AddComponent<AudioSource>();
            knife.AddComponent<tk2dSprite>();
            knife.AddComponent<CogerCuchillo>();
            SceneObjects.Make("CaminoDosCaminos").AddComponent<ChangeScenes>().scene = "Escenadoscaminos";
        }
        else if (scene == "Escenadoscaminos")
        {
            var ramas = SceneObjects.Make("ramas");
            ramas.SetActive(false);
            ramas.AddComponent<AudioSource>();
            ramas.AddComponent<tk2dSprite>();
            var cortar = ramas.AddComponent<CortarRamas>();
            cortar.clave = "cuchillo_inventario";
            cortar.scene = "CaminoIzq";
            ramas.SetActive(true);
        }
    }

    static void Tap(GameObject target, string handler)
    {
        target.SendMessage(handler);
    }

    // A scene fades in for about a second before it takes taps; a fade out to the next scene takes
    // about as long.
    static void Wait(float seconds)
    {
        EngineHost.Run(seconds);
    }

    static void Show(string step)
    {
        Console.WriteLine("== " + step);
        Console.WriteLine("   scene: " + Application.loadedLevelName);
        string scroll = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextMeshPro>().text;
        if (scroll != "") Console.WriteLine("   scroll: " + scroll);
        if (GameObject.Find("Personaje").transform.localPosition.y == 80)
            Console.WriteLine("   guide: " + GameObject.Find("pista").GetComponent<TextMeshPro>().text);
        var iv = InventoryController._instance;
        var items = iv.items.Skip(1).Select(s => I2.Loc.LocalizationManager.GetTermTranslation(s.name, false));
        Console.WriteLine("   inventory: [" + string.Join(", ", items) + "]" + (iv.activateHighLight ? " highlighted: " + I2.Loc.LocalizationManager.GetTermTranslation(iv.items[iv.CurrentSelected].name, false) : ""));
    }
}
