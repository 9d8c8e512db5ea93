/*
 * Builds the main menu by hand through Menu, which wires ControlMenu and Opciones to text meshes,
 * a panel and one shared sprite for all five language buttons, then runs a 0.02 s frame so both
 * start. Each test sets GameController state, taps a menu button with Game.Tap and checks the
 * scene that follows.
 */
using UnityEngine;
using Xunit;

// The two slips of the menu and the options: a misspelt resume scene, a reset that kept the earthquake lock.
public class SlipTests
{
    static GameObject Menu(out Opciones op)
    {
        var menu = SceneObjects.Make("Menu");
        var cm = menu.AddComponent<ControlMenu>();
        cm.textBotonStart = menu.AddComponent<tk2dTextMesh>();
        cm.shadowBotonStart = SceneObjects.Make("sombra").AddComponent<tk2dTextMesh>();
        cm.panelOptions = SceneObjects.Make("panel");
        var o = SceneObjects.Make("Opciones");
        op = o.AddComponent<Opciones>();
        op.cm = cm;
        op.resetText = o.AddComponent<tk2dTextMesh>();
        op.resettextshadow = cm.shadowBotonStart;
        op.spain = op.englis = op.german = op.italian = op.french = o.AddComponent<tk2dSprite>();
        EngineHost.Frame(0.02f);
        return menu;
    }

    [Fact]
    public void ContinueResumesInTheBinocularsScene()
    {
        Game.NewGame();
        var gc = Game.Play("Menu");
        gc.historia = true;
        // With historia set and controlScenes at 38, ButtonStart must load Subprismaticos.
        gc.controlScenes = 38;
        Opciones op;
        Game.Tap(Menu(out op), "ButtonStart");
        EngineHost.Frame(0.02f);
        Assert.Equal("Subprismaticos", Application.loadedLevelName);
    }

    [Fact]
    public void ResetDuringTheEarthquakeFreesTheExits()
    {
        Game.NewGame();
        var gc = Game.Play("Menu");
        gc.ShakeNow = true;
        gc.SaveGameStatus();
        Opciones op;
        Menu(out op);
        // After ResetGame and a restart, a ChangeScenes exit in Escenadoscaminos must fade to
        // CaminoIzq even though ShakeNow was saved as true.
        Game.Tap(op.gameObject, "ResetGame");

        Game.Restart();
        Game.Play("Escenadoscaminos");
        var exit = SceneObjects.Make("salida").AddComponent<ChangeScenes>();
        exit.scene = "CaminoIzq";
        Game.Run(1.5f);
        exit.ChangeScene();
        Game.Fades("CaminoIzq");
    }
}
