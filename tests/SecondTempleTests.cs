/*
 * Drives the second temple's puzzle controllers scene by scene through an engine test host. Each
 * test starts a fresh game with Temple.New, which can also set and save GameController flags, and
 * attaches the controller under test with Script so its fields are wired before it starts. The
 * test then fires the controller's handlers with SendMessage and Press. Outcomes are read from
 * sprite colours, transforms, GameController flags, values stored with ES2 and the inventory
 * count, with Game.Said, Game.Fades and Game.Used called after actions to check the reaction.
 * Replaying a scene with Game.Play inside a test checks that solved state and one-time pickups
 * carry over.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Shared static helpers with no fields of their own; all state goes through Game, so each test
/// begins with New.
/// </summary>
public abstract class Temple
{
    /// <summary>
    /// Game.NewGame comes first so flags from an earlier test do not carry over. Flags are applied
    /// to the controller returned by Play and then saved, so they are in place before Script adds
    /// the component under test.
    /// </summary>
    protected static GameController New(string scene, Action<GameController> flags = null)
    {
        Game.NewGame();
        var gc = Game.Play(scene);
        if (flags != null) { flags(gc); gc.SaveGameStatus(); }
        return gc;
    }
    protected static tk2dUIItem It(GameObject g) { return g.GetComponent<tk2dUIItem>(); }
    /// <summary>
    /// Looks up prefix1 to prefixN, so names are 1-based while the array is 0-based: Items("Boton",
    /// 4) puts Boton1 in a[0] and Boton4 in a[3].
    /// </summary>
    protected static tk2dUIItem[] Items(string prefix, int n)
    {
        var a = new tk2dUIItem[n];
        for (int i = 0; i < n; i++) a[i] = It(Game.Object(prefix + (i + 1)));
        return a;
    }
    /// <summary>
    /// The object is deactivated before AddComponent so Unity holds back the component's start-up
    /// callbacks until set has filled its fields. Reactivating then runs them with the wired
    /// values, and 1.5 s of game time lets start-up work settle before the test asserts. Defaults
    /// to the object named ctl.
    /// </summary>
    protected static T Script<T>(Action<T> set, string n = "ctl") where T : Component, new()
    {
        var g = Game.Object(n); g.SetActive(false);
        var s = g.AddComponent<T>(); set(s);
        g.SetActive(true); Game.Run(1.5f);
        return s;
    }
    /// <summary>
    /// Sends handler h with src as its argument, times times, running wait seconds of game time
    /// after each send; with wait 0 the presses come back to back.
    /// </summary>
    protected static void Press(Component c, string h, tk2dUIItem src, int times = 1, float wait = 0)
    {
        for (int i = 0; i < times; i++) { c.SendMessage(h, src); Game.Run(wait); }
    }
    /// <summary>
    /// Gives the item and then activates it in the inventory, before a handler that checks the held
    /// item is called.
    /// </summary>
    protected static void Hold(string item) { Game.Give(item); Game.Inventory.ActivateObject(); }
    protected static int Count() { return Game.Inventory.itemsEncontrados; }
    protected static string Last() { return Game.Inventory.items[Count()].name; }
    /// <summary>
    /// Runs 0.02 s of game time between adding the component and sending Close, so the component
    /// has started with keyname already set.
    /// </summary>
    protected static void CloseGuide(string key)
    {
        var c = SceneObjects.Make("cerrar").AddComponent<CloseGuide>(); c.keyname = key;
        Game.Run(0.02f); c.SendMessage("Close");
    }
}

public class SwordsTests : Temple
{
    [Fact]
    public void Swords7012RaiseDoor()
    {
        var gc = New("SubPuzleVista2");
        var s = Script<Controlespadas>(c => { c.espada1 = Game.Object("e1"); c.espada2 = Game.Object("e2"); c.espada3 = Game.Object("e3"); c.espada4 = Game.Object("e4"); c.puerta = Game.Object("puerta"); });
        // Entrar before the swords are solved is refused with the bloqueada line.
        s.SendMessage("Entrar"); Game.Said("bloqueada");
        var b = Items("Boton", 4);
        // Two presses on Boton1 turn the first sword to 45 degrees on z.
        Press(s, "ControlPuzle", b[0], 2); Game.Run(0.5f);
        Assert.Equal(45, s.espada1.transform.eulerAngles.z, 1);
        // Boton1 reaches eight presses in total here and Boton3 gets one, which still leaves
        // PuzleTemplo2 false.
        Press(s, "ControlPuzle", b[0], 6, 0.5f); Press(s, "ControlPuzle", b[2], 1, 0.5f);
        Assert.False(gc.PuzleTemplo2);
        // The second Boton4 press completes the set: espada1 ends at 315 and puzletemplo2 is
        // saved. After 5 s the door has risen to y 484, so Entrar now fades to Escena17.
        Press(s, "ControlPuzle", b[3], 2, 0.5f);
        Assert.Equal(315, s.espada1.transform.eulerAngles.z, 1);
        Assert.True(ES2.Load<bool>("puzletemplo2"));
        Game.Run(5f); Assert.Equal(484, s.puerta.transform.position.y, 1);
        s.SendMessage("Entrar"); Game.Fades("Escena17");
    }
}

public class TempleGateTests : Temple
{
    /// <summary>
    /// Wires Controlpuerta to the main camera and to a resuelto sprite created first, so tests can
    /// read the camera shake and the sprite colour.
    /// </summary>
    static Controlpuerta Gate() { var r = Game.Sprite("resuelto"); return Script<Controlpuerta>(c => { c.camera = GameObject.Find("Main Camera"); c.resuelto = r; }); }

    [Fact]
    public void QuakeThenGuide4ThenHall()
    {
        // With PuzleSuelo and ShakeNow saved, starting the gate plays its AudioSource once, and
        // Guide4 shows only after the shake. By 5 s the guide is up, the camera is back at (0, 0,
        // -10) and resuelto is white.
        var gc = New("Escena17", g => { g.PuzleSuelo = true; g.ShakeNow = true; });
        var p = Gate();
        Assert.Equal(1, p.GetComponent<AudioSource>().plays);
        Assert.NotEqual(Game.Term("Guide4"), Game.Guide);
        Game.Run(5f);
        Assert.Equal(Game.Term("Guide4"), Game.Guide);
        Assert.Equal(new Vector3(0, 0, -10), p.camera.transform.position);
        Assert.Equal(Color.white, p.resuelto.color);
        // While PuzleTubos is false, Entrar gives the porton line.
        p.SendMessage("IraPuzle"); p.SendMessage("Entrar"); Game.Said("porton");
        // PuzleTubos is set on the live controller without saving and takes effect on the next
        // Entrar. While Guide4 is still open that Entrar fades back into Escena17; only after
        // CloseGuide does it fade to hab1templo2.
        gc.PuzleTubos = true; p.SendMessage("Entrar"); Game.Fades("Escena17");
        CloseGuide("Guide4"); p.SendMessage("Entrar"); Game.Fades("hab1templo2");
    }

    [Fact]
    public void OpensFloorPuzzleAndTrembles()
    {
        New("Escena17");
        var p = Gate();
        // On a fresh game resuelto and the gate's own sprite start clear. Temblor moves the camera
        // off the origin within 0.1 s.
        Assert.Equal(Color.clear, p.resuelto.color); Assert.Equal(Color.clear, p.GetComponent<tk2dSprite>().color);
        p.SendMessage("Temblor"); Game.Run(0.1f);
        Assert.NotEqual(Vector3.zero, p.camera.transform.position);
        p.SendMessage("IraPuzle"); Game.Fades("SubPuzleSuelo");
    }
}

public class FloorCircleTests : Temple
{
    [Fact]
    public void BabyRidesCircleToSlot8()
    {
        var gc = New("SubPuzleSuelo");
        var circle = SceneObjects.Make("circulo");
        var names = new[] { "nino", "Adolescente", "Adulto", "pareja", "familia", "Anciano", "bebe" };
        var p = new GameObject[7];
        // Builds eight holes tagged huecos at x = 10 to 80. Holes 1 to 7 each hold the piece named
        // in names at the same position; Hueco8 is left empty with namePiece set to an empty
        // string.
        for (int i = 1; i <= 8; i++)
        {
            var h = SceneObjects.Make("Hueco" + i, "huecos");
            h.transform.position = new Vector3(i * 10, 0, 0);
            var ch = h.AddComponent<ControlHueco>(); ch.namePiece = "";
            if (i == 8) continue;
            ch.havepiece = true; ch.namePiece = names[i - 1];
            p[i - 1] = Game.Object(names[i - 1]); p[i - 1].AddComponent<ControlPieza>();
            p[i - 1].transform.position = h.transform.position;
        }
        // The returned array is unused; tap later finds h1 to h8 by name.
        Items("h", 8);
        var death = Game.Sprite("muerte"); death.color = Color.clear;
        var s = Script<ControlPuzleSuelo>(c =>
        {
            c.circuloGiratorio = circle; c.muerte = death; c.speedRotation = 180;
            // The circle's own hueco is a child placed 50 units below it, so it turns with the
            // circle.
            c.hueco = SceneObjects.Make("hueco", "Untagged", circle.transform);
            c.hueco.transform.localPosition = new Vector3(0, -50, 0);
            c.nino = p[0]; c.adolescente = p[1]; c.adulto = p[2]; c.pareja = p[3]; c.familia = p[4]; c.anciano = p[5]; c.bebe = p[6];
        });
        var bebe = p[6].transform;
        // Each tap leaves 0.6 s of game time for the circle, turning at speedRotation 180, before
        // the next tap.
        Action<string> tap = n => Press(s, "ControlPuzle", It(GameObject.Find(n)), 1, 0.6f);
        // Tapped first, the baby in Hueco7 stays unparented. After h2 is tapped, tapping the baby
        // puts it on the circle at its hueco, and tapping h1 and then the baby keeps it there.
        tap("bebe");
        Assert.Null(bebe.parent);
        tap("h2"); tap("bebe");
        Assert.Equal(circle.transform, bebe.parent);
        Assert.Equal(s.hueco.transform.position, bebe.position);
        tap("h1"); tap("bebe");
        Assert.Equal(circle.transform, bebe.parent);
        // Tapping h8 leaves the carried baby at (0, -50, 0), the circle hueco's place, with the
        // puzzle still unsolved.
        tap("h8");
        Assert.Equal(new Vector3(0, -50, 0), bebe.position);
        Assert.False(gc.PuzleSuelo);
        // Tapping the baby drops it into Hueco8 at x = 8 * 10 = 80, which solves the floor and
        // saves shakenow.
        tap("bebe");
        Assert.Null(bebe.parent); Assert.Equal(new Vector3(80, 0, 0), bebe.position);
        Assert.True(gc.PuzleSuelo && gc.ShakeNow && ES2.Load<bool>("shakenow"));
        // One second later the muerte sprite has turned white, and the scene fades back to
        // Escena17 at 2.5 s.
        Game.Run(1f); Assert.Equal(Color.white, death.color);
        Game.Fades("Escena17", 2.5f);
    }
}

public class HandMedallionTests : Temple
{
    /// <summary>
    /// Reassigned on each Hand call, so after a scene replay they point at the new puente and mano
    /// objects.
    /// </summary>
    static GameObject bridge, hand;
    static Cogermedallonmano Hand()
    {
        bridge = SceneObjects.Make("puente"); hand = SceneObjects.Make("mano");
        return Script<Cogermedallonmano>(c => { c.puente = bridge; c.mano = hand; }, "MedallonMano");
    }

    [Fact]
    public void TakesMedallionOnceAfterFloor()
    {
        var gc = New("Templo2");
        var m = Hand();
        // Before PuzleSuelo, the bridge is up, the hand is hidden and CogerPatacabra adds nothing.
        Assert.True(bridge.activeSelf); Assert.False(hand.activeSelf);
        m.SendMessage("CogerPatacabra"); Assert.Equal(0, Count());
        gc.PuzleSuelo = true; gc.SaveGameStatus();
        Game.Play("Templo2"); m = Hand();
        // Once the flag is saved and Templo2 replayed, the bridge hides, and the hand and Guide6
        // show. The medallion can be taken once: the later replay leaves the count at 1.
        Assert.False(bridge.activeSelf); Assert.True(hand.activeSelf);
        Assert.Equal(Game.Term("Guide6"), Game.Guide); Assert.Equal(Color.white, m.GetComponent<tk2dSprite>().color);
        m.SendMessage("CogerPatacabra");
        Assert.Equal("medallon_mano_piedra_inventario", Last()); Assert.Equal(Color.clear, m.GetComponent<tk2dSprite>().color);
        Game.Play("Templo2"); Hand().SendMessage("CogerPatacabra");
        Assert.Equal(1, Count());
    }
}

public class StoneChestTests : Temple
{
    [Fact]
    public void MedallionOpensChestThenAxeOnce()
    {
        var gc = New("SubCofre2");
        var door = Game.Sprite("puerta"); var axe = Game.Sprite("Hacha");
        var c = Script<ControlCofreDos>(x => { x.puerta = door; x.hacha = axe; });
        // Without a held item, AbrirCofre answers abrircofre2, CogerHacha adds nothing and a held
        // cuchillo is rejected. A held MedallonMano is used, which saves medallonmanousado and
        // shows the door and the axe.
        c.SendMessage("AbrirCofre"); Game.Said("abrircofre2");
        c.SendMessage("CogerHacha"); Assert.Equal(0, Count());
        Hold("cuchillo"); c.SendMessage("AbrirCofre"); Game.SaidWrong();
        Hold("MedallonMano"); c.SendMessage("AbrirCofre"); Game.Used(1);
        Assert.True(ES2.Load<bool>("medallonmanousado"));
        Assert.Equal(Color.white, door.color); Assert.Equal(Color.white, axe.color);
        // Once the chest is open, the axe is taken: Hacha_inventario is the last item, the axe
        // sprite clears and Hacha is set.
        c.SendMessage("CogerHacha"); c.SendMessage("CogerHacha");
        Assert.Equal(2, Count()); Assert.Equal("Hacha_inventario", Last());
        Assert.Equal(Color.clear, axe.color); Assert.True(gc.Hacha);
    }
}

public class TubesTests : Temple
{
    [Fact]
    public void Poles0212FadeToRoom()
    {
        var gc = New("SubPuzleTubos");
        var b = Items("Palo", 4);
        var c = Script<ControlPalos>(x => { x.palo1 = b[0].gameObject; x.palo2 = b[1].gameObject; x.palo3 = b[2].gameObject; x.palo4 = b[3].gameObject; });
        // Three presses on Palo4 bring it to y -553.
        Press(c, "ControlPuzle", b[3], 3);
        Assert.Equal(-553, b[3].transform.position.y);
        // One more Palo4 press and two Palo2 presses leave Palo4 at -338 without solving. A single
        // Palo3 press then puts Palo3 at -152, saves puzletubos and fades to Habtemplo2izq at 2.5
        // s.
        Press(c, "ControlPuzle", b[3]); Press(c, "ControlPuzle", b[1], 2);
        Assert.Equal(-338, b[3].transform.position.y); Assert.False(gc.PuzleTubos);
        Press(c, "ControlPuzle", b[2]);
        Assert.Equal(-152, b[2].transform.position.y); Assert.True(ES2.Load<bool>("puzletubos"));
        Game.Fades("Habtemplo2izq", 2.5f);
    }
}

public class WeaponAltarTests : Temple
{
    /// <summary>
    /// Rebuilt on each Altar call. s[7] is the mini sprite and starts clear so its later fade-in
    /// can be checked.
    /// </summary>
    static tk2dSprite[] s;
    static ControlMini Altar()
    {
        s = new tk2dSprite[8];
        for (int i = 0; i < 8; i++) s[i] = Game.Sprite("s" + i);
        s[7].color = Color.clear;
        return Script<ControlMini>(x => { x.espada = s[0]; x.luz1 = s[1]; x.luz2 = s[2]; x.rayo1 = s[3]; x.rayo2 = s[4]; x.rayo3 = s[5]; x.hacha = s[6]; x.mini = s[7]; });
    }

    [Fact]
    public void SwordAndAxeFadeInMini()
    {
        var gc = New("Habtemplo2izq", g => g.PuzleTubos = true);
        var a = Altar();
        // With PuzleTubos saved, Guide7 shows on start. A missing sword gives faltaespada, and a
        // cuchillo is rejected for the axe.
        Assert.Equal(Game.Term("Guide7"), Game.Guide);
        a.SendMessage("PonerEspada"); Game.Said("faltaespada");
        Hold("cuchillo"); a.SendMessage("PonerHacha"); Game.SaidWrong();
        Hold("Espada"); a.SendMessage("PonerEspada"); Game.Used(1);
        Assert.Equal(Color.white, s[0].color);
        // With only the sword placed, IraPuzle fades back into Habtemplo2izq rather than to the
        // figures puzzle.
        a.SendMessage("IraPuzle"); Game.Fades("Habtemplo2izq");
        Hold("Hacha"); a.SendMessage("PonerHacha"); Game.Used(1);
        Assert.True(gc.EspadaUsada && gc.HachaUsada);
        // Placing the axe as well sets both flags and shows the axe, but the mini sprite stays
        // clear at first.
        Assert.Equal(Color.white, s[6].color); Assert.Equal(Color.clear, s[7].color);
        Game.Run(2.1f);
        // After 2.1 s the mini sprite is white and shows minipuzle_sin_resolver.
        Assert.Equal(Color.white, s[7].color); Assert.Equal("minipuzle_sin_resolver", s[7].CurrentSprite.name);
        Game.Play("Habtemplo2izq"); a = Altar();
        // After a replay the mini sprite is white at once, and IraPuzle now fades to
        // SubPuzleFiguras.
        Assert.Equal(Color.white, s[7].color);
        a.SendMessage("IraPuzle"); Game.Fades("SubPuzleFiguras");
    }

    [Fact]
    public void BinocularsShowPhrase()
    {
        New("Habtemplo2izq", g => g.Prismaticos = true);
        var a = Altar();
        // With the Prismaticos flag set, binoculars that are not held give vislumbrar; held, they
        // fade to Subprismaticosfrase.
        a.SendMessage("UsarPrismaticos"); Game.Said("vislumbrar");
        Hold("prismaticos"); a.SendMessage("UsarPrismaticos"); Game.Fades("Subprismaticosfrase");
    }
}

public class FiguresTests : Temple
{
    [Fact]
    public void SwapsFiguresHomeThenKeyOnce()
    {
        var gc = New("SubPuzleFiguras");
        // at[0] is unused because the loop starts at 1. Figura1 starts in place 2 at x 20, Figura2
        // in place 3 at x 30, Figura3 in place 1 at x 10, and Figura4 to Figura6 at 40, 50 and 60.
        int[] at = { 0, 2, 3, 1, 4, 5, 6 };
        for (int i = 1; i <= 6; i++)
        {
            var f = Game.Object("Figura" + i, "figuras");
            f.AddComponent<ControlFigura>().myPos = at[i];
            f.transform.position = new Vector3(at[i] * 10, 0, 0);
            Game.Object("sel", "Untagged", f.transform);
        }
        var door = Game.Sprite("puerta"); var key = Game.Sprite("llaveFiburas");
        var c = Script<ControlpuzleFiguras>(x => { x.puerta = door; x.llave = key; x.speed = 100; });
        Action<string> pick = n => c.SendMessage("ControlFiguras", It(GameObject.Find(n)));
        // CogerLlave is ignored before the puzzle is solved.
        c.SendMessage("CogerLlave"); Assert.Equal(0, Count());
        // Picking Figura1 and then Figura3 swaps them: Figura1 moves to x 10 and Figura3 to 20.
        pick("Figura1"); pick("Figura3"); Game.Run(0.5f);
        Assert.Equal(new Vector3(10, 0, 0), GameObject.Find("Figura1").transform.position);
        Assert.False(gc.PuzleFiguras);
        // Swapping Figura2 and Figura3 leaves each figure i at x = i * 10, which solves the
        // puzzle.
        pick("Figura2"); pick("Figura3"); Game.Run(0.5f);
        Assert.True(ES2.Load<bool>("puzlefiguras"));
        Assert.Equal(Color.white, door.color); Assert.Equal(Color.white, key.color);
        // Sent twice after the solve, CogerLlave still yields a single key.
        c.SendMessage("CogerLlave"); c.SendMessage("CogerLlave");
        Assert.Equal(1, Count()); Assert.Equal("llave_figuras_inventario", Last()); Assert.Equal(Color.clear, key.color);
    }
}

public class DarkRoomTests : Temple
{
    static ControlHab1izq Room() { var d = Game.Sprite("puerta"); return Script<ControlHab1izq>(x => { x.puerta = d; x.camera = GameObject.Find("Main Camera"); }); }

    [Fact]
    public void BinocularsShowMaskBeforeDark()
    {
        New("hab1templo2", g => g.Prismaticos = true);
        var r = Room();
        r.SendMessage("UsarPrismaticos"); Game.Said("vislumbrar");
        // Before the dark, held binoculars fade to Subprismaticosmascara.
        Hold("prismaticos"); r.SendMessage("UsarPrismaticos"); Game.Fades("Subprismaticosmascara");
    }

    [Fact]
    public void KeyDarkensShakesThenElements()
    {
        var gc = New("hab1templo2", g => g.Prismaticos = true);
        var r = Room();
        // Without the key held, UsarLlave gives cajaelementos, and a cuchillo is rejected.
        r.SendMessage("UsarLlave"); Game.Said("cajaelementos");
        Hold("cuchillo"); r.SendMessage("UsarLlave"); Game.SaidWrong();
        // The figures key is used and sets SystemDark, ShakeNow and LlaveFigurasUsada. A fade back
        // into hab1templo2 at 4 s follows, then one to oscuridad at 2.5 s.
        Hold("llaveFiburas"); r.SendMessage("UsarLlave"); Game.Used(1);
        Assert.True(gc.SystemDark && gc.ShakeNow && gc.LlaveFigurasUsada);
        Game.Fades("hab1templo2", 4f); Game.Fades("oscuridad", 2.5f);
        Game.Play("hab1templo2"); r = Room();
        // After the replay, Guide5 shows and the door is white.
        Assert.Equal(Game.Term("Guide5"), Game.Guide); Assert.Equal(Color.white, r.puerta.color);
        CloseGuide("Guide5");
        // In the dark, binoculars give noseve, and UsarLlave fades to Subelementos with the
        // prismaticos still held.
        Hold("prismaticos"); r.SendMessage("UsarPrismaticos"); Game.Said("noseve");
        r.SendMessage("UsarLlave"); Game.Fades("Subelementos");
    }
}

public class LettersTests : Temple
{
    [Fact]
    public void Wheels433502165FadeToFinalTemple()
    {
        var gc = New("Subpuzlepuerta");
        var b = Items("Letra", 9);
        // Sets the fields letra1 to letra9 through reflection by name, so each must exist as a
        // public field or GetField returns null and SetValue throws.
        var c = Script<Controlpuzleletras>(x => { for (int i = 0; i < 9; i++) typeof(Controlpuzleletras).GetField("letra" + (i + 1)).SetValue(x, b[i].GetComponent<tk2dSprite>()); });
        // Seven presses turn Letra5 to Letra_I.
        Press(c, "ControlPuzle", b[4], 7);
        Assert.Equal("Letra_I", b[4].GetComponent<tk2dSprite>().CurrentSprite.name);
        int[] sol = { 4, 3, 3, 5, 0, 2, 1, 6, 5 };
        // sol[i] is the press count for wheel i + 1, and Letra5 already had its seven presses, so
        // its entry is 0. PuzleLetras is checked false before each wheel, so only the last wheel's
        // presses may solve it.
        for (int i = 0; i < 9; i++) { Assert.False(gc.PuzleLetras); Press(c, "ControlPuzle", b[i], sol[i]); }
        // After its four presses, Letra1 shows Letra_T.
        Assert.Equal("Letra_T", b[0].GetComponent<tk2dSprite>().CurrentSprite.name);
        Assert.True(ES2.Load<bool>("puzleletras"));
        Game.Fades("templofinal", 2.5f);
    }
}

public class CoinsTests : Temple
{
    [Fact]
    public void CoinsInTheirBoxesRaiseDoorThenSwordOnce()
    {
        var gc = New("SubBarco");
        var coins = new GameObject[6];
        var boxes = new tk2dUIItem[6];
        for (int i = 0; i < 6; i++)
        {
            // Coin i + 1 starts at (i * 10, -100) and Box i + 1 at (i * 10, 100). Each coin's
            // MyCorrectKey names its own box, and its key starts empty.
            var m = coins[i] = Game.Object("moneda" + (i + 1), "monedas");
            m.transform.position = new Vector3(i * 10, -100, 0);
            Game.Object("sel", "Untagged", m.transform);
            var mo = m.AddComponent<Monedas>(); mo.key = ""; mo.MyCorrectKey = "Box" + (i + 1);
            boxes[i] = It(Game.Object("Box" + (i + 1), "Boxes"));
            boxes[i].transform.position = new Vector3(i * 10, 100, 0);
        }
        var door = Game.Object("puerta"); var sword = Game.Sprite("Espada");
        var col = sword.gameObject.AddComponent<BoxCollider2D>();
        var p = Script<PuzleOjos>(x => { x.puerta = door; x.espada = sword; });
        // The sword's collider stays off until the solve, and CogerPatacabra adds nothing yet.
        Assert.False(col.enabled);
        p.SendMessage("CogerPatacabra"); Assert.Equal(0, Count());
        // put picks coin m with MovePiece, then sends MoveToBox with box b and waits 0.6 s.
        Action<int, int> put = (m, b) => { p.SendMessage("MovePiece", It(coins[m])); Press(p, "MoveToBox", boxes[b], 1, 0.6f); };
        put(0, 1);
        // Coin 1 put into Box2 lands on that box at (10, 100) with z -2.
        Assert.Equal(new Vector3(10, 100, -2), coins[0].transform.position);
        // Picking coin 1 again sends it back to its start at (0, -100), still at z -2.
        Press(p, "MovePiece", It(coins[0]), 1, 0.6f);
        Assert.Equal(new Vector3(0, -100, -2), coins[0].transform.position);
        // PuzleOjos is checked false before each put, so only the sixth coin placed in its own box
        // solves the puzzle.
        for (int i = 0; i < 6; i++) { Assert.False(gc.PuzleOjos); put(i, i); }
        Assert.True(ES2.Load<bool>("puzleojos")); Assert.True(col.enabled);
        Game.Run(2f);
        // Two seconds after the solve, the door is at y 658 and coin 1 has risen from y 100 to
        // 758.
        Assert.Equal(658, door.transform.position.y, 1); Assert.Equal(758, coins[0].transform.position.y, 1);
        // Sent twice, CogerPatacabra gives a single espada_inventario and clears the sword.
        p.SendMessage("CogerPatacabra"); p.SendMessage("CogerPatacabra");
        Assert.Equal(1, Count()); Assert.Equal("espada_inventario", Last()); Assert.Equal(Color.clear, sword.color);
    }
}
