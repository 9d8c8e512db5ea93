/*
 * Plays the late-game rooms through the test engine. Many of the tests check how SystemDark
 * changes what a tap shows or where it leads. The Dark base keeps the current GameController in a
 * static field that New and Reload overwrite, so gc must be read after the latest of those calls.
 * New starts from an empty save folder while Reload keeps it, which lets each pickup be checked as
 * taken only once across a reload.
 */
using UnityEngine;
using Xunit;

public abstract class Dark
{
    protected static GameController gc;
    protected static InventoryController Iv { get { return Game.Inventory; } }
    protected static string Last { get { return Iv.items[Iv.items.Count - 1].name; } }
    protected static void New(string scene) { Game.NewGame(); gc = Game.Play(scene); }
    protected static void Reload(string scene) { gc = Game.Play(scene); }
    protected static Color Col(Component c) { return c.GetComponent<tk2dSprite>().color; }
    /// <summary>
    /// Taps, runs two seconds of frames and asserts the loaded scene; passing the current scene
    /// checks that the tap did not leave it.
    /// </summary>
    protected static void Go(Component c, string h, string scene)
    {
        Game.Tap(c, h);
        Game.Fades(scene);
    }
    /// <summary>
    /// Checks the count as well as the name, so a repeated tap that added another item would fail.
    /// </summary>
    protected static void Got(int n, string item)
    {
        Assert.Equal(n, Iv.itemsEncontrados);
        Assert.Equal(item, Last);
    }
    /// <summary>
    /// Personaje at y 80 goes with the shown guide text; CoffinViewTests finds it at 2500 once the
    /// guide flag is set.
    /// </summary>
    protected static void Guide(string t)
    {
        Assert.Equal(80, GameObject.Find("Personaje").transform.localPosition.y);
        Assert.Equal(Game.Term(t), Game.Guide);
    }
}

public class MiniSpritesTests : Dark
{
    [Fact]
    public void MinisByFlagsAndPuzzleInTheDark()
    {
        New("vistaplataforma");
        // Both flags go on before the mini object exists, so its first frames already see them.
        gc.PuzleVistas = gc.PuzleOjos = true;
        var m = Game.Object("mini");
        var c = m.AddComponent<Controlminisprite>();
        c.miniOjos = Game.Sprite("ojos");
        Game.Run(1.5f);
        Assert.Equal(Color.white, Col(c));
        Assert.Equal(Color.clear, c.miniOjos.color);
        // Without SystemDark the tap keeps vistaplataforma; the same handler leads to SubLogic
        // once SystemDark is on.
        Go(c, "irPuzle", "vistaplataforma");
        gc.SystemDark = true;
        Go(c, "irPuzle", "SubLogic");
    }
}

public class SeaPieceTilesTests : Dark
{
    static Puzzle1Logic2 Build()
    {
        // The four tiles tagged pieces are made before the first frame, and the test reads them
        // back through p.pieces.
        var p = SceneObjects.Make("logic").AddComponent<Puzzle1Logic2>();
        for (int i = 0; i < 4; i++) Game.Object("t" + i, "pieces");
        p.izq = Game.Object("izq");
        p.dcha = Game.Object("dcha");
        p.mar = Game.Sprite("mar");
        Game.Run(0.1f);
        return p;
    }

    [Fact]
    public void TurnsTilesBackToZeroThenTakesSeaPieceOnce()
    {
        New("SubLogic");
        var p = Build();
        // The do-while taps each tile at least once, then until its rounded z angle is a multiple
        // of 360, so a tile already at 0 is turned all the way round; PuzleCuadro is set once
        // every tile is back at 0.
        foreach (var t in p.pieces)
            do Game.Tap(p, "ControlPieza", t);
            while (System.Math.Round(t.transform.localEulerAngles.z) % 360 != 0);
        Assert.True(gc.PuzleCuadro);
        Game.Tap(p, "CogerMar");
        // Taking the piece right after solving gives nothing; after 1.2 s izq and dcha have slid
        // to x -190 and 190, and two taps then give a single item.
        Assert.Equal(0, Iv.itemsEncontrados);
        Game.Run(1.2f);
        Assert.Equal(-190, p.izq.transform.position.x);
        Assert.Equal(190, p.dcha.transform.position.x);
        Game.Tap(p, "CogerMar");
        Game.Tap(p, "CogerMar");
        Got(1, "pieza_mar_inventario");
        Assert.Equal(Color.clear, p.mar.color);
        // Reload keeps the save, so the rebuilt scene shows the piece already gone and a tap adds
        // nothing.
        Reload("SubLogic");
        p = Build();
        Game.Tap(p, "CogerMar");
        Got(1, "pieza_mar_inventario");
        Assert.Equal(Color.clear, p.mar.color);
    }
}

public class SolvedMarkerTests : Dark
{
    [Fact]
    public void ShownAfterMemoryAndLeadsToGateInTheDark()
    {
        New("Escenadoscaminos");
        gc.PuzleMemory = true;
        var m = Game.Object("mini").AddComponent<minipuzleresuelto>();
        Game.Run(1.5f);
        Assert.Equal(Color.white, Col(m));
        Go(m, "iraPuzle", "Escenadoscaminos");
        gc.SystemDark = true;
        Go(m, "iraPuzle", "SubCartel");
    }
}

public class SymbolsGateTests : Dark
{
    static PuzleCartel Build()
    {
        var p = Game.Object("cartel").AddComponent<PuzleCartel>();
        for (int i = 1; i <= 8; i++)
        {
            // Each button starts on boton_1 and is stored in field p1 to p8 by reflection, so
            // those public fields must exist under exactly these names.
            var s = Game.Object("Pieza" + i, "pieces2").GetComponent<tk2dSprite>();
            s.SetSprite("boton_1");
            typeof(PuzleCartel).GetField("p" + i).SetValue(p, s);
        }
        p.reja = Game.Object("reja");
        p.tierra = Game.Sprite("tierra");
        Game.Run(0.1f);
        return p;
    }

    [Fact]
    public void FourPairsOpenTheGateThenEarthPieceOnce()
    {
        New("SubCartel");
        var p = Build();
        for (int i = 0; i < 8; i++)
            for (int k = 0; k < (i < 4 ? 2 * i : 2 * i - 7); k++) Game.Tap(p, "ControlPieza", p.pieces[i]);
        Assert.Equal("boton_8", p.p8.CurrentSprite.name);
        Assert.True(gc.PuzleReja);
        Game.Run(1.2f);
        Assert.Equal(-390, p.reja.transform.position.x);
        Game.Tap(p, "CogerTierra");
        Game.Tap(p, "CogerTierra");
        Got(1, "pieza_tierra_inventario");
        Reload("SubCartel");
        p = Build();
        Game.Tap(p, "CogerTierra");
        Got(1, "pieza_tierra_inventario");
        Assert.Equal(Color.clear, p.tierra.color);
    }
}

public class FinalTempleDoorsTests : Dark
{
    static controlpuertas Build()
    {
        var d = Game.Object("puertas").AddComponent<controlpuertas>();
        Game.Run(1.5f);
        return d;
    }

    [Fact]
    public void DoorLeadsToPuzzleOrTempleAndWallPuzzleInTheDark()
    {
        New("templofinal");
        var d = Build();
        Assert.Equal(Color.white, Col(d));
        // With no flags Irapuzle stays in templofinal and PuertaControl leads to Subpuzlepuerta;
        // with PuzleLetras and SystemDark the door is hidden and Irapuzle leads to Submuro; with
        // PuzleLetras alone PuertaControl enters dentrotemplofinal.
        Go(d, "Irapuzle", "templofinal");
        Go(d, "PuertaControl", "Subpuzlepuerta");
        Reload("templofinal");
        gc.PuzleLetras = gc.SystemDark = true;
        d = Build();
        Assert.Equal(Color.clear, Col(d));
        Go(d, "Irapuzle", "Submuro");
        Reload("templofinal");
        gc.PuzleLetras = true;
        Go(Build(), "PuertaControl", "dentrotemplofinal");
    }
}

public class LatchesAirStoneTests : Dark
{
    static Controlpestillos Build()
    {
        var c = Game.Object("aire").AddComponent<Controlpestillos>();
        c.circulo = Game.Object("circulo");
        for (int i = 1; i <= 8; i++)
        {
            var l = Game.Object("p" + i, "pestillos");
            // Each latch starts at (i, 0, 0) with puesto (i, 5, 0), so its x names it and a
            // finished move shows as y 5.
            l.transform.position = new Vector3(i, 0, 0);
            var q = l.AddComponent<QuenumeroPestillo>();
            q.myNumber = i;
            q.puesto = new Vector3(i, 5, 0);
        }
        Game.Run(0.1f);
        return c;
    }

    static GameObject L(int n) { return GameObject.Find("p" + n); }

    [Fact]
    public void LatchesInOrderOpenTheCircleThenAirStoneOnce()
    {
        New("Submuro");
        var c = Build();
        // Latch 2 then latch 1 is a wrong start: after 0.6 s latch 2 is back at (2, 0, 0).
        Game.Tap(c, "ControlPieza", L(2));
        Game.Tap(c, "ControlPieza", L(1));
        Game.Run(0.6f);
        Assert.Equal(new Vector3(2, 0, 0), L(2).transform.position);
        // The order 2, 5, 7, 1, 4, 6, 3, 8 sets PuzlePestillos, slides the circulo to x -545, puts
        // latch 3 at its puesto and plays the circulo's sound once.
        foreach (int n in new[] { 2, 5, 7, 1, 4, 6, 3, 8 }) Game.Tap(c, "ControlPieza", L(n));
        Game.Run(1.2f);
        Assert.True(gc.PuzlePestillos);
        Assert.Equal(-545, c.circulo.transform.position.x);
        Assert.Equal(new Vector3(3, 5, 0), L(3).transform.position);
        Assert.Equal(1, c.circulo.GetComponent<AudioSource>().plays);
        Game.Tap(c, "CogerAire");
        Game.Tap(c, "CogerAire");
        Got(1, "piedra_aire_inventario");
        Reload("Submuro");
        c = Build();
        Game.Tap(c, "CogerAire");
        Got(1, "piedra_aire_inventario");
        // After the reload the air stone stays hidden and latch 8 is already at its puesto, so the
        // solved state comes back without taps.
        Assert.Equal(Color.clear, Col(c));
        Assert.Equal(new Vector3(8, 5, 0), L(8).transform.position);
    }
}

public class FirePieceTests : Dark
{
    static Cogerelemento Build()
    {
        var f = Game.Object("fuego").AddComponent<Cogerelemento>();
        Game.Run(0.1f);
        return f;
    }

    [Fact]
    public void TakenOnlyInTheDarkOnce()
    {
        New("hab1izqfinal");
        var f = Build();
        Assert.Equal(Color.clear, Col(f));
        Game.Tap(f, "Piezafuego");
        Assert.Equal(0, Iv.itemsEncontrados);
        gc.SystemDark = true;
        // SystemDark is written to the save before Reload, so the rebuilt scene starts dark.
        gc.SaveGameStatus();
        Reload("hab1izqfinal");
        f = Build();
        Assert.Equal(Color.white, Col(f));
        Game.Tap(f, "Piezafuego");
        Game.Tap(f, "Piezafuego");
        Got(1, "pieza_fuego_inventario");
        Assert.Equal(Color.clear, Col(f));
        Reload("hab1izqfinal");
        f = Build();
        Game.Tap(f, "Piezafuego");
        Got(1, "pieza_fuego_inventario");
        Assert.Equal(Color.clear, Col(f));
    }
}

public class ElementsShrineTests : Dark
{
    [Fact]
    public void FourElementsPlacedThenButtonFadesIn()
    {
        New("Subelementos");
        var p = Game.Object("altar").AddComponent<PonerElementos>();
        p.agua = Game.Sprite("a1");
        p.tierra = Game.Sprite("a2");
        p.fuego = Game.Sprite("a3");
        p.aire = Game.Sprite("a4");
        Game.Run(1.5f);
        // Before any element is placed the button says aunno, and PonerAgua with nothing
        // highlighted says faltaelementos.
        Game.Tap(p, "PulsarBoton");
        Game.Said("aunno");
        Game.Tap(p, "PonerAgua");
        Game.Said("faltaelementos");
        foreach (var n in new[] { "mar", "tierra", "fuego", "aire" }) Game.Give(n);
        // With the four items just given and one highlighted, PonerAgua gives a wrong-item remark
        // and keeps all four.
        Iv.ActivateObject();
        Game.Tap(p, "PonerAgua");
        Game.SaidWrong();
        Assert.Equal(4, Iv.itemsEncontrados);
        // The handlers run in the reverse of the Give order and Used checks that the selection
        // moves to the last remaining item, so each handler finds the item it accepts highlighted
        // and uses exactly one.
        foreach (var h in new[] { "PonerAire", "PonerFuego", "PonerTierra", "PonerAgua" })
        {
            int n = Iv.itemsEncontrados;
            Iv.ActivateObject();
            Game.Tap(p, h);
            Game.Used(n - 1);
        }
        Assert.True(gc.PiezaMarUsada && gc.PiezaTierraUsada && gc.PiezaFuegoUsada && gc.PiedraAireUsada);
        Assert.All(new[] { p.agua, p.tierra, p.fuego, p.aire }, s => Assert.Equal(Color.white, s.color));
        // With all four placed and shown, the button sets FullElement and the scene fades to
        // dentrotemplofinal within 3 s.
        Game.Tap(p, "PulsarBoton");
        Assert.True(gc.FullElement);
        Game.Fades("dentrotemplofinal", 3f);
    }
}

public class FinalDoorTests : Dark
{
    [Fact]
    public void OpensOnceAllElementsAreIn()
    {
        New("dentrotemplofinal");
        var d = Game.Object("puerta").AddComponent<Controldentrofinal>();
        Game.Run(1.5f);
        Assert.Equal(Color.white, Col(d));
        // Without FullElement the door says puertafinal and the scene stays.
        Game.Tap(d, "CambiardeEscena");
        Game.Said("puertafinal");
        Game.Fades("dentrotemplofinal");
        gc.FullElement = true;
        Go(d, "CambiardeEscena", "habfinal");
    }
}

public class CoffinViewTests : Dark
{
    static controlminis Build()
    {
        var c = Game.Object("ataud").AddComponent<controlminis>();
        c.abiertoAtaud = Game.Sprite("abierto");
        Game.Run(1.5f);
        return c;
    }

    [Fact]
    public void GuideArtAndPuzzleByTheCoffinFlag()
    {
        New("habfinal");
        var c = Build();
        Guide("Guide8");
        // With no flags the art is unsolved, the open coffin hidden and IraPuzle leads to
        // SubAtaud; with PuzleAtaud and Guide8 set before the build, each of these flips and
        // IraPuzle leads to SubintAtaud.
        Assert.Equal("puzle_sin_resolver", c.GetComponent<tk2dSprite>().CurrentSprite.name);
        Assert.Equal(Color.clear, c.abiertoAtaud.color);
        Go(c, "IraPuzle", "SubAtaud");
        Reload("habfinal");
        gc.PuzleAtaud = gc.Guide8 = true;
        c = Build();
        Assert.Equal(2500, GameObject.Find("Personaje").transform.localPosition.y);
        Assert.Equal("puzle_resuelto", c.GetComponent<tk2dSprite>().CurrentSprite.name);
        Assert.Equal(Color.white, c.abiertoAtaud.color);
        Go(c, "IraPuzle", "SubintAtaud");
    }
}

public class CoffinLatchesTests : Dark
{
    [Fact]
    public void LatchPatternOpensTheCoffin()
    {
        New("SubAtaud");
        var c = Game.Object("ataud").AddComponent<Controlataud>();
        c.background = Game.Object("fondoataud");
        for (int i = 1; i <= 8; i++)
        {
            var g = Game.Object(i < 5 ? "izquierda" : "derecha", "pestillosataud");
            // Latches 1 to 4 sit on the left at x -486.5 and 5 to 8 on the right at x 485;
            // quiensoy numbers them 1 to 8.
            g.transform.position = new Vector3(i < 5 ? -486.5f : 485, i, 0);
            g.AddComponent<Abiertocerrado>().quiensoy = i;
        }
        Game.Run(1.5f);
        var l = GameObject.FindGameObjectsWithTag("pestillosataud");
        // A tap slides this left latch from -486.5 to -374.5 within 0.6 s and a second tap slides
        // it back, so l[0] ends closed.
        Game.Tap(c, "Control", l[0]);
        Game.Run(0.6f);
        Assert.Equal(-374.5f, l[0].transform.position.x);
        Game.Tap(c, "Control", l[0]);
        Game.Run(0.6f);
        Assert.Equal(-486.5f, l[0].transform.position.x);
        // Opening indexes 1, 2, 4, 5 and 7 of the tag search sets PuzleAtaud at once and plays the
        // background sound once; l[7] then slides from 485 to 362.
        foreach (int i in new[] { 1, 2, 4, 5, 7 }) Game.Tap(c, "Control", l[i]);
        Assert.True(gc.PuzleAtaud);
        Assert.Equal(1, c.background.GetComponent<AudioSource>().plays);
        Game.Run(0.6f);
        Assert.Equal(362, l[7].transform.position.x);
        Game.Fades("habfinal", 3.5f);
    }
}

public class TheEndTests : Dark
{
    [Fact]
    public void GuideThenDropsHighlightAndFadesToPrefinal()
    {
        New("SubintAtaud");
        Game.Give("aire");
        Iv.ActivateObject();
        var f = Game.Object("fin").AddComponent<final>();
        Game.Run(1.5f);
        Guide("Guide9");
        Game.Tap(f, "Change");
        Assert.False(Iv.activateHighLight || Iv.Resplandor.enabled);
        Game.Fades("prefinal");
    }
}
