using System.Linq;
using I2.Loc;
using UnityEngine;
using Xunit;

public abstract class Dark
{
    protected static GameController gc;
    protected static InventoryController Iv { get { return Game.Inventory; } }
    protected static string Last { get { return Iv.items[Iv.items.Count - 1].name; } }
    protected static void New(string scene) { Game.NewGame(); gc = Game.Play(scene); }
    protected static void Reload(string scene) { gc = Game.Play(scene); }
    protected static GameObject Obj(string name, string tag = "Untagged")
    {
        var g = SceneObjects.Make(name, tag);
        g.AddComponent<tk2dSprite>(); g.AddComponent<tk2dUIItem>(); g.AddComponent<AudioSource>();
        return g;
    }
    protected static tk2dSprite Spr(string name) { return Obj(name).GetComponent<tk2dSprite>(); }
    protected static Color Col(Component c) { return c.GetComponent<tk2dSprite>().color; }
    protected static void Tap(Component c, string h, GameObject item = null)
    {
        c.SendMessage(h, (item ?? c.gameObject).GetComponent<tk2dUIItem>());
    }
    protected static void Go(Component c, string h, string scene)
    {
        Tap(c, h);
        Game.Run(2f);
        Assert.Equal(scene, Application.loadedLevelName);
    }
    protected static void Term(string t) { Assert.Equal(LocalizationManager.GetTermTranslation(t), Game.Scroll); }
    protected static void Got(int n, string item)
    {
        Assert.Equal(n, Iv.itemsEncontrados);
        Assert.Equal(item, Last);
    }
    protected static void Guide(string t)
    {
        Assert.Equal(80, GameObject.Find("Personaje").transform.localPosition.y);
        Assert.Equal(LocalizationManager.GetTermTranslation(t), GameObject.Find("pista").GetComponent<TMPro.TextMeshPro>().text);
    }
}

public class MiniSpritesTests : Dark
{
    [Fact]
    public void MinisByFlagsAndPuzzleInTheDark()
    {
        New("vistaplataforma");
        gc.PuzleVistas = gc.PuzleOjos = true;
        var m = Obj("mini");
        var c = m.AddComponent<Controlminisprite>();
        c.miniOjos = Spr("ojos");
        Game.Run(1.5f);
        Assert.Equal(Color.white, Col(c));
        Assert.Equal(Color.clear, c.miniOjos.color);
        Go(c, "irPuzle", "vistaplataforma");
        gc.SystemDark = true;
        Go(c, "irPuzle", "SubLogic");
    }
}

public class SeaPieceTilesTests : Dark
{
    static Puzzle1Logic2 Build()
    {
        var p = SceneObjects.Make("logic").AddComponent<Puzzle1Logic2>();
        for (int i = 0; i < 4; i++) Obj("t" + i, "pieces");
        p.izq = Obj("izq");
        p.dcha = Obj("dcha");
        p.mar = Spr("mar");
        Game.Run(0.1f);
        return p;
    }

    [Fact]
    public void TurnsTilesBackToZeroThenTakesSeaPieceOnce()
    {
        New("SubLogic");
        var p = Build();
        foreach (var t in p.pieces)
            do Tap(p, "ControlPieza", t);
            while (System.Math.Round(t.transform.localEulerAngles.z) % 360 != 0);
        Assert.True(gc.PuzleCuadro);
        Tap(p, "CogerMar");
        Assert.Equal(0, Iv.itemsEncontrados);
        Game.Run(1.2f);
        Assert.Equal(-190, p.izq.transform.position.x);
        Assert.Equal(190, p.dcha.transform.position.x);
        Tap(p, "CogerMar");
        Tap(p, "CogerMar");
        Got(1, "pieza_mar_inventario");
        Assert.Equal(Color.clear, p.mar.color);
        Reload("SubLogic");
        p = Build();
        Tap(p, "CogerMar");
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
        var m = Obj("mini").AddComponent<minipuzleresuelto>();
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
        var p = Obj("cartel").AddComponent<PuzleCartel>();
        for (int i = 1; i <= 8; i++)
        {
            var s = Obj("Pieza" + i, "pieces2").GetComponent<tk2dSprite>();
            s.SetSprite("boton_1");
            typeof(PuzleCartel).GetField("p" + i).SetValue(p, s);
        }
        p.reja = Obj("reja");
        p.tierra = Spr("tierra");
        Game.Run(0.1f);
        return p;
    }

    [Fact]
    public void FourPairsOpenTheGateThenEarthPieceOnce()
    {
        New("SubCartel");
        var p = Build();
        for (int i = 0; i < 8; i++)
            for (int k = 0; k < (i < 4 ? 2 * i : 2 * i - 7); k++) Tap(p, "ControlPieza", p.pieces[i]);
        Assert.Equal("boton_8", p.p8.CurrentSprite.name);
        Assert.True(gc.PuzleReja);
        Game.Run(1.2f);
        Assert.Equal(-390, p.reja.transform.position.x);
        Tap(p, "CogerTierra");
        Tap(p, "CogerTierra");
        Got(1, "pieza_tierra_inventario");
        Reload("SubCartel");
        p = Build();
        Tap(p, "CogerTierra");
        Got(1, "pieza_tierra_inventario");
        Assert.Equal(Color.clear, p.tierra.color);
    }
}

public class FinalTempleDoorsTests : Dark
{
    static controlpuertas Build()
    {
        var d = Obj("puertas").AddComponent<controlpuertas>();
        Game.Run(1.5f);
        return d;
    }

    [Fact]
    public void DoorLeadsToPuzzleOrTempleAndWallPuzzleInTheDark()
    {
        New("templofinal");
        var d = Build();
        Assert.Equal(Color.white, Col(d));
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
        var c = Obj("aire").AddComponent<Controlpestillos>();
        c.circulo = Obj("circulo");
        for (int i = 1; i <= 8; i++)
        {
            var l = Obj("p" + i, "pestillos");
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
        Tap(c, "ControlPieza", L(2));
        Tap(c, "ControlPieza", L(1));
        Game.Run(0.6f);
        Assert.Equal(new Vector3(2, 0, 0), L(2).transform.position);
        foreach (int n in new[] { 2, 5, 7, 1, 4, 6, 3, 8 }) Tap(c, "ControlPieza", L(n));
        Game.Run(1.2f);
        Assert.True(gc.PuzlePestillos);
        Assert.Equal(-545, c.circulo.transform.position.x);
        Assert.Equal(new Vector3(3, 5, 0), L(3).transform.position);
        Assert.Equal(1, c.circulo.GetComponent<AudioSource>().plays);
        Tap(c, "CogerAire");
        Tap(c, "CogerAire");
        Got(1, "piedra_aire_inventario");
        Reload("Submuro");
        c = Build();
        Tap(c, "CogerAire");
        Got(1, "piedra_aire_inventario");
        Assert.Equal(Color.clear, Col(c));
        Assert.Equal(new Vector3(8, 5, 0), L(8).transform.position);
    }
}

public class FirePieceTests : Dark
{
    static Cogerelemento Build()
    {
        var f = Obj("fuego").AddComponent<Cogerelemento>();
        Game.Run(0.1f);
        return f;
    }

    [Fact]
    public void TakenOnlyInTheDarkOnce()
    {
        New("hab1izqfinal");
        var f = Build();
        Assert.Equal(Color.clear, Col(f));
        Tap(f, "Piezafuego");
        Assert.Equal(0, Iv.itemsEncontrados);
        gc.SystemDark = true;
        gc.SaveGameStatus();
        Reload("hab1izqfinal");
        f = Build();
        Assert.Equal(Color.white, Col(f));
        Tap(f, "Piezafuego");
        Tap(f, "Piezafuego");
        Got(1, "pieza_fuego_inventario");
        Assert.Equal(Color.clear, Col(f));
        Reload("hab1izqfinal");
        f = Build();
        Tap(f, "Piezafuego");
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
        var p = Obj("altar").AddComponent<PonerElementos>();
        p.agua = Spr("a1");
        p.tierra = Spr("a2");
        p.fuego = Spr("a3");
        p.aire = Spr("a4");
        Game.Run(1.5f);
        Tap(p, "PulsarBoton");
        Term("aunno");
        Tap(p, "PonerAgua");
        Term("faltaelementos");
        foreach (var n in new[] { "mar", "tierra", "fuego", "aire" }) Iv.AddItems(SceneObjects.Make(n));
        Iv.ActivateObject();
        Tap(p, "PonerAgua");
        Assert.Contains(Game.Scroll, new[] { "rnd1", "rn2", "rnd3" }.Select(t => LocalizationManager.GetTermTranslation(t)));
        Assert.False(Iv.activateHighLight);
        Assert.Equal(4, Iv.itemsEncontrados);
        foreach (var h in new[] { "PonerAire", "PonerFuego", "PonerTierra", "PonerAgua" })
        {
            int n = Iv.itemsEncontrados;
            Iv.ActivateObject();
            Tap(p, h);
            Assert.Equal(n - 1, Iv.itemsEncontrados);
            Assert.Equal(n - 1, Iv.CurrentSelected);
            Assert.False(Iv.activateHighLight || Iv.Resplandor.enabled);
        }
        Assert.True(gc.PiezaMarUsada && gc.PiezaTierraUsada && gc.PiezaFuegoUsada && gc.PiedraAireUsada);
        Assert.All(new[] { p.agua, p.tierra, p.fuego, p.aire }, s => Assert.Equal(Color.white, s.color));
        Tap(p, "PulsarBoton");
        Assert.True(gc.FullElement);
        Game.Run(3f);
        Assert.Equal("dentrotemplofinal", Application.loadedLevelName);
    }
}

public class FinalDoorTests : Dark
{
    [Fact]
    public void OpensOnceAllElementsAreIn()
    {
        New("dentrotemplofinal");
        var d = Obj("puerta").AddComponent<Controldentrofinal>();
        Game.Run(1.5f);
        Assert.Equal(Color.white, Col(d));
        Tap(d, "CambiardeEscena");
        Term("puertafinal");
        Game.Run(2f);
        Assert.Equal("dentrotemplofinal", Application.loadedLevelName);
        gc.FullElement = true;
        Go(d, "CambiardeEscena", "habfinal");
    }
}

public class CoffinViewTests : Dark
{
    static controlminis Build()
    {
        var c = Obj("ataud").AddComponent<controlminis>();
        c.abiertoAtaud = Spr("abierto");
        Game.Run(1.5f);
        return c;
    }

    [Fact]
    public void GuideArtAndPuzzleByTheCoffinFlag()
    {
        New("habfinal");
        var c = Build();
        Guide("Guide8");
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
        var c = Obj("ataud").AddComponent<Controlataud>();
        c.background = Obj("fondoataud");
        for (int i = 1; i <= 8; i++)
        {
            var g = Obj(i < 5 ? "izquierda" : "derecha", "pestillosataud");
            g.transform.position = new Vector3(i < 5 ? -486.5f : 485, i, 0);
            g.AddComponent<Abiertocerrado>().quiensoy = i;
        }
        Game.Run(1.5f);
        var l = GameObject.FindGameObjectsWithTag("pestillosataud");
        Tap(c, "Control", l[0]);
        Game.Run(0.6f);
        Assert.Equal(-374.5f, l[0].transform.position.x);
        Tap(c, "Control", l[0]);
        Game.Run(0.6f);
        Assert.Equal(-486.5f, l[0].transform.position.x);
        foreach (int i in new[] { 1, 2, 4, 5, 7 }) Tap(c, "Control", l[i]);
        Assert.True(gc.PuzleAtaud);
        Assert.Equal(1, c.background.GetComponent<AudioSource>().plays);
        Game.Run(0.6f);
        Assert.Equal(362, l[7].transform.position.x);
        Game.Run(3.5f);
        Assert.Equal("habfinal", Application.loadedLevelName);
    }
}

public class TheEndTests : Dark
{
    [Fact]
    public void GuideThenDropsHighlightAndFadesToPrefinal()
    {
        New("SubintAtaud");
        Iv.AddItems(SceneObjects.Make("aire"));
        Iv.ActivateObject();
        var f = Obj("fin").AddComponent<final>();
        Game.Run(1.5f);
        Guide("Guide9");
        Tap(f, "Change");
        Assert.False(Iv.activateHighLight || Iv.Resplandor.enabled);
        Game.Run(2f);
        Assert.Equal("prefinal", Application.loadedLevelName);
    }
}
