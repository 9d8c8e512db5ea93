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

public class D1_MiniSprites : Dark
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

public class D2_SeaPieceTiles : Dark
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

public class D3_SolvedMarker : Dark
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

public class D4_SymbolsGate : Dark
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

public class D5_FinalTempleDoors : Dark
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

public class D6_LatchesAirStone : Dark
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
