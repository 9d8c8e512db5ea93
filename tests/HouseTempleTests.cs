/*
 * Plays the house and small-temple puzzles through the test engine, checking flags, sprite colors,
 * inventory counts and the scene a tap leads to. The HouseTemple base builds scripted objects with
 * fields set before they wake and sends taps to named items. It also wraps two recurring patterns:
 * using an inventory item on an object, and taking a pickup once across a restart. Tests that
 * revisit a scene call Game.Play again without Game.NewGame, so the save folder and any flags
 * saved by SaveGameStatus carry into the rebuilt objects.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class HouseTemple
{
    // A scripted object as a scene wakes it: inspector values first, then Awake.
    protected static T S<T>(string n, Action<T> set) where T : MonoBehaviour, new()
    {
        // The object comes from Game.Object, so it already has a sprite, UI item and AudioSource
        // when set runs.
        var g = Game.Object(n); g.SetActive(false); var c = g.AddComponent<T>(); set(c); g.SetActive(true);
        return c;
    }
    /// <summary>
    /// GetField with no binding flags finds only public fields, so a misspelled or non-public name
    /// makes SetValue throw.
    /// </summary>
    protected static void F(object o, string f, object v) { o.GetType().GetField(f).SetValue(o, v); }
    protected static tk2dSprite Sp(GameObject g) { return g.GetComponent<tk2dSprite>(); }
    protected static Color C(GameObject g) { return Sp(g).color; }
    protected static Color C(Component c) { return C(c.gameObject); }
    // A tap on a named item whose message goes to the puzzle's script.
    protected static void Press(Component c, string h, string item)
    {
        // Reuses an object already in the world under that name, otherwise creates one so the tap
        // still carries a UI item.
        Game.Tap(c, h, GameObject.Find(item) ?? Game.Object(item));
    }
    protected static void Has(string sprite)
    {
        // Used checks that the item list holds one entry more than the found count, so with one
        // item found it sits at index 1.
        Assert.Equal(1, Game.Inventory.itemsEncontrados);
        Assert.Equal(sprite, Game.Inventory.items[1].name);
    }
    // Item use: nothing highlighted gives the term, a wrong item a remark, the right one is used up.
    protected static void Use(Action tap, string term, string right, string wrong = "cuchillo")
    {
        // The wrong item stays after the right one is used up, which is why Used expects one item
        // left.
        var iv = Game.Inventory;
        tap();
        Game.Said(term);
        Game.Give(wrong); iv.ActivateObject(); tap();
        Game.SaidWrong();
        Game.Give(right); iv.ActivateObject(); tap();
        Game.Used(1);
    }
    // A pickup, tapped twice, then again after a restart.
    protected static void Once<P>(string scene, string name, string h, string sprite, Func<GameController, bool> flag) where P : MonoBehaviour, new()
    {
        Game.NewGame();
        // Pass 0 runs on the fresh save and expects the pickup shown; pass 1 replays the scene
        // from that save and expects it already hidden, the flag still set and the count still 1
        // after two more taps.
        for (int i = 0; i < 2; i++)
        {
            var gc = Game.Play(scene);
            var g = Game.Object(name); var p = g.AddComponent<P>();
            Game.Run(.1f);
            Assert.Equal(i == 0 ? Color.white : Color.clear, C(p));
            Game.Tap(p, h); Game.Tap(p, h);
            Assert.True(flag(gc));
            Assert.Equal(Color.clear, C(p));
            Has(sprite);
        }
    }
}

public class KnifeTests : HouseTemple
{
    [Fact] public void TakesKnifeOnce() { Once<CogerCuchillo>("EscenaCuchillo", "cuchillo", "CogerCuchilloAhora", "cuchillo_inventario", g => g.Cuchillo); }
}

public class BranchesTests : HouseTemple
{
    [Fact]
    public void KnifeCutsBranchesThenLeadsOn()
    {
        Game.NewGame(); var gc = Game.Play("EntradaCasa");
        var r = S<CortarRamas>("ramas", c => { c.clave = "cuchillo_inventario"; c.scene = "EscenaCuchillo"; });
        Game.Run(1.5f);
        Assert.Equal("ramas_puestas", Sp(r.gameObject).CurrentSprite.name);
        // Patacabra is the wrong item here, so only the knife cuts the branches.
        Use(() => Game.Tap(r, "FuncionAbrir"), "ramas", "cuchillo", "Patacabra");
        Assert.True(gc.Ramas);
        Assert.Equal("ramas_cortadas", Sp(r.gameObject).CurrentSprite.name);
        // Once Ramas is set, the same handler leads to EscenaCuchillo.
        Game.Tap(r, "FuncionAbrir"); Game.Fades("EscenaCuchillo");
    }
}

public class CrowbarTests : HouseTemple
{
    [Fact] public void TakesCrowbarOnce() { Once<cogerpatacabra>("pantallacaminoavion", "Patacabra", "CogerPatacabra", "patacabra_inventario", g => g.PataCabra); }
}

public class PlaneDoorTests : HouseTemple
{
    [Fact]
    public void CrowbarOpensPlaneDoor()
    {
        Game.NewGame(); var gc = Game.Play("pantallacaminoavion");
        var clips = new[] { new AudioClip(), new AudioClip() };
        // clips[1] plays on a tap without the crowbar, and clips[0] is the source's clip once it
        // is used.
        var d = S<puertaAvion>("puerta", c => { c.clave = "patacabra_inventario"; c.scene = "interioravion"; c.audios = clips; });
        var a = d.GetComponent<AudioSource>();
        Game.Run(1.5f);
        Assert.Equal(Color.clear, C(d));
        // The tap before any item plays clips[1] once; the first tap inside Use then says
        // puertaavion.
        Game.Tap(d, "FuncionAbrir");
        Assert.Same(clips[1], a.clip); Assert.Equal(1, a.plays);
        Use(() => Game.Tap(d, "FuncionAbrir"), "puertaavion", "Patacabra");
        Assert.True(gc.PuertaAvion);
        Assert.Equal(Color.white, C(d)); Assert.Same(clips[0], a.clip);
        Game.Tap(d, "FuncionAbrir"); Game.Fades("interioravion");
    }
}

public class PlaneInteriorTests : HouseTemple
{
    [Fact]
    public void OpensDialsThenGivesBinocularsOnce()
    {
        ControlInteriorAvion p = null; GameObject door = null;
        // Rebuilt on each visit, since Game.Play starts an empty world; each build checks the
        // Guide3 text.
        Action build = () =>
        {
            door = Game.Object("puerta");
            p = S<ControlInteriorAvion>("prismaticos", c => c.puerta = Sp(door));
            Game.Run(1.5f);
            Assert.Equal(Game.Term("Guide3"), Game.Guide);
        };
        Game.NewGame(); var gc = Game.Play("interioravion"); build();
        Assert.Equal(Color.clear, C(p)); Assert.Equal(Color.clear, C(door));
        // Before PuzleCordenadas both sprites are hidden and the tap leads to SubPuzleAvion.
        Game.Tap(p, "CogerPatacabra"); Game.Fades("SubPuzleAvion");
        gc.PuzleCordenadas = true; gc.SaveGameStatus();
        gc = Game.Play("interioravion"); build();
        Assert.Equal(Color.white, C(p)); Assert.Equal(Color.white, C(door));
        Game.Tap(p, "CogerPatacabra"); Game.Tap(p, "CogerPatacabra");
        Has("prismaticos_inventario");
        Assert.True(gc.Prismaticos); Assert.Equal(Color.clear, C(p));
        Game.Fades("interioravion");
    }
}

public class DialsTests : HouseTemple
{
    [Fact]
    public void DialsSolveAndFadeToPlane()
    {
        var d = new tk2dSprite[6]; ControlPuzleAvion pz = null;
        Action build = () =>
        {
            // Fields sup1 to sup3 take d[0] to d[2] and baj1 to baj3 take d[3] to d[5]: for i = 4,
            // i % 3 + 1 gives baj2.
            pz = S<ControlPuzleAvion>("puzle", c => { for (int i = 0; i < 6; i++) F(c, (i < 3 ? "sup" : "baj") + (i % 3 + 1), d[i] = Sp(Game.Object("d" + i))); });
            Game.Run(1.5f);
        };
        Game.NewGame(); var gc = Game.Play("SubPuzleAvion"); build();
        // Each entry is button:count; 10:1 presses BasicButton 10 once, and :9 presses the bare
        // BasicButton nine times after Trim drops the space.
        foreach (var s in "10:1,:9,6:1,:1,5:6,3:5,10:1,1:3,11:1,2:5,9:1,4:2,7:1".Split(','))
            for (int n = int.Parse(s.Split(':')[1]); n > 0; n--)
                Press(pz, "BotonPulsado", ("BasicButton " + s.Split(':')[0]).Trim());
        Assert.False(gc.PuzleCordenadas);
        // The presses before the replay are kept, since one more BasicButton 8 in the rebuilt
        // scene solves it; ES2 key b3 then holds 5.
        gc = Game.Play("SubPuzleAvion"); build();
        Press(pz, "BotonPulsado", "BasicButton 8");
        Assert.True(gc.PuzleCordenadas);
        Assert.Equal("20 42 35.563 89 5 39.615", string.Join(" ", d.Select(x => x.CurrentSprite.name)));
        Assert.Equal(5, ES2.Load<int>("b3"));
        Game.Fades("interioravion");
    }
}

public class PlatformTilesTests : HouseTemple
{
    [Fact]
    public void TilesShowMedallionTakenOnce()
    {
        Game.NewGame(); var gc = Game.Play("SubPuzleVistaPlataforma");
        var m = Game.Object("Medallon"); var door = Game.Object("puerta");
        var pz = S<puzleVistaPlataforma>("puzle", c =>
        {
            c.medallon = Sp(m); c.puerta = Sp(door);
            for (int i = 1; i <= 12; i++) F(c, "s" + i, Sp(Game.Object("Pieza" + i)));
        });
        Game.Run(1.5f);
        // Pressed tiles switch to pieza_n art; with Pieza1 also pressed, CogerMedallon takes
        // nothing and the door stays hidden.
        foreach (var n in new[] { 1, 4, 5, 7, 9, 10, 12 }) Press(pz, "ControlPuzle", "Pieza" + n);
        Game.Run(.1f);
        Assert.Equal("pieza_1", Sp(GameObject.Find("Pieza1")).CurrentSprite.name);
        Game.Tap(pz, "CogerMedallon");
        Assert.False(gc.PuzleVistas); Assert.Equal(0, Game.Inventory.itemsEncontrados); Assert.Equal(Color.clear, C(door));
        // Pressing Pieza1 again returns its art and solves, so the pressed set 4, 5, 7, 9, 10, 12
        // is the answer.
        Press(pz, "ControlPuzle", "Pieza1"); Game.Run(.1f);
        Assert.Equal("pieza_sin_pulsar_1", Sp(GameObject.Find("Pieza1")).CurrentSprite.name);
        Assert.True(gc.PuzleVistas);
        Assert.Equal(Color.white, C(door)); Assert.Equal(Color.white, C(m));
        Press(pz, "ControlPuzle", "Pieza2");
        // After solving, a press leaves Pieza2 without a sprite name, so tiles no longer change.
        Assert.Null(Sp(GameObject.Find("Pieza2")).CurrentSprite.name);
        Game.Tap(pz, "CogerMedallon"); Game.Tap(pz, "CogerMedallon");
        Has("Medallon_inventario");
        Assert.True(gc.Medallon1); Assert.Equal(Color.clear, C(m));
    }
}

public class TempleMedallionTests : HouseTemple
{
    [Fact]
    public void MedallionOpensTemple()
    {
        Game.NewGame(); var gc = Game.Play("SubPuertatemploizq");
        var door = Game.Object("puerta");
        var m = S<ponerMedallon>("medallon", c => c.puerta = Sp(door));
        Game.Run(1.5f);
        Assert.Equal(Color.clear, C(door));
        // Without the medallion the door tap says puertatemplo.
        Game.Tap(m, "EntratTemplo");
        Game.Said("puertatemplo");
        Use(() => Game.Tap(m, "PonerMedallon"), "faltamedallon", "Medallon");
        Assert.True(gc.Medallon1Usado);
        Assert.Equal(Color.white, C(door)); Assert.Equal(Color.white, C(m));
        Game.Tap(m, "EntratTemplo"); Game.Fades("InteriorTemploIZQ");
    }
}

public class TempleInteriorTests : HouseTemple
{
    [Fact]
    public void ArtFollowsFlagsAndLeadsToFaces()
    {
        GameObject[] g = null; minijuegoresuelto m = null;
        Action build = () =>
        {
            // luz is tagged luces; sol, azul and dedos become solucioncaras, luzAzul and dedos.
            g = new[] { Game.Object("luz", "luces"), Game.Object("sol"), Game.Object("azul"), Game.Object("dedos") };
            m = S<minijuegoresuelto>("mini", c => { c.solucioncaras = Sp(g[1]); c.luzAzul = g[2]; c.dedos = g[3]; });
            Game.Run(1.5f);
            Assert.Equal(Game.Term("Guide2"), Game.Guide);
        };
        Game.NewGame(); var gc = Game.Play("InteriorTemploIZQ"); build();
        // With neither flag luz is active, azul and dedos inactive, the mini and sol hidden, and
        // the tap leads to SubPuzleCaras; with MiniJuego and PuzleCaras saved all of this flips
        // and the tap stays.
        Assert.True(g[0].activeSelf); Assert.False(g[2].activeSelf || g[3].activeSelf);
        Assert.Equal(Color.clear, C(m)); Assert.Equal(Color.clear, C(g[1]));
        Game.Tap(m, "Irpuzlecaras"); Game.Fades("SubPuzleCaras");
        gc.MiniJuego = gc.PuzleCaras = true; gc.SaveGameStatus();
        Game.Play("InteriorTemploIZQ"); build();
        Assert.False(g[0].activeSelf); Assert.True(g[2].activeSelf && g[3].activeSelf);
        Assert.Equal(Color.white, C(m)); Assert.Equal(Color.white, C(g[1]));
        Game.Tap(m, "Irpuzlecaras"); Game.Fades("InteriorTemploIZQ");
    }
}

public class FacesTests : HouseTemple
{
    [Fact]
    public void FacesSolveAndFadeToTemple()
    {
        Game.NewGame(); var gc = Game.Play("SubPuzleCaras");
        var f = new[] { Sp(Game.Object("c1")), Sp(Game.Object("c2")), Sp(Game.Object("c3")) };
        var p = S<puzleCaras>("caras", c => { c.c1 = f[0]; c.c2 = f[1]; c.c3 = f[2]; });
        Game.Run(1.5f);
        // Cara1 four times, Cara2 three and Cara3 once leave it unsolved; one more Cara3 and
        // Cara1, five, three and two taps in all, solve it.
        foreach (char n in "11112223") Game.Tap(p, "Cara" + n);
        Assert.False(gc.PuzleCaras);
        Game.Tap(p, "Cara3"); Game.Tap(p, "Cara1");
        Assert.True(gc.PuzleCaras);
        Assert.Equal("cara_1 cara_4_2 cara_3_3", string.Join(" ", f.Select(x => x.CurrentSprite.name)));
        Game.Fades("InteriorTemploIZQ", 3);
    }
}

public class SlidingTilesTests : HouseTemple
{
    [Fact]
    public void TilesSlideIntoPlaceThenStrapOnce()
    {
        Game.NewGame(); var gc = Game.Play("Subpantallajuego");
        float[] x = { -474, -203.5f, 64.5f }, y = { 300, 30, -245 };
        // A cell's two digits pick x then y: 21 places at (64.5, 30) and the gap's 11 at (-203.5,
        // 30).
        Func<string, string, GameObject> at = (n, c) => { var o = Game.Object(n); o.transform.position = new Vector3(x[c[0] - '0'], y[c[1] - '0'], 0); return o; };
        var cells = "01 22 00 21 10 02 20 12".Split(' ');
        var strap = Game.Object("Correa"); var door = Game.Object("puerta"); var gap = at("espacio", "11");
        var pz = S<controlpuzle>("puzle", c =>
        {
            for (int i = 0; i < 8; i++) F(c, "p" + (i + 1), at("Pieza" + (i + 1), cells[i]));
            c.espacio = Sp(gap); c.correa = Sp(strap); c.puerta = Sp(door);
        });
        Game.Run(1.5f);
        // Pieza6, Pieza4, Pieza2 leave it unsolved and CogerMedallon gives nothing; a second
        // Pieza2 solves it and shows door and Correa.
        Press(pz, "ControlPuzle", "Pieza6");
        Press(pz, "ControlPuzle", "Pieza4"); Press(pz, "ControlPuzle", "Pieza2");
        Game.Run(.3f);
        Game.Tap(pz, "CogerMedallon");
        Assert.False(gc.MiniJuego); Assert.Equal(Color.clear, C(door));
        Press(pz, "ControlPuzle", "Pieza2"); Game.Run(.3f);
        Assert.True(gc.MiniJuego);
        Assert.Equal(Color.white, C(door)); Assert.Equal(Color.white, C(strap));
        Game.Tap(pz, "CogerMedallon"); Game.Tap(pz, "CogerMedallon");
        Has("Correa_polea_inventario");
        Assert.True(gc.Correa); Assert.Equal(Color.clear, C(strap));
    }
}

public class SmallTempleGateTests : HouseTemple
{
    [Fact]
    public void StrapRaisesGateWhilePulleysTurn()
    {
        Game.NewGame(); var gc = Game.Play("Templopequeno");
        var g = new[] { Game.Object("porton"), Game.Object("polea"), Game.Object("poleagrande") };
        var t = S<controltemplopequeno>("templo", c => { c.puerta = g[0]; c.rodamientoP = g[1]; c.rodamientoG = g[2]; });
        Game.Run(1.5f);
        Assert.Equal(Color.clear, C(t));
        Game.Tap(t, "EntratTemplo");
        Game.Said("puertatemplopequeno");
        // Using Correa sets CorreaUsada, shows the temple and stores interpolate = 1 in
        // PlayerPrefs.
        Use(() => Game.Tap(t, "PonerCorrea"), "faltagoma", "Correa");
        Assert.True(gc.CorreaUsada); Assert.Equal(Color.white, C(t));
        Assert.Equal(1, PlayerPrefs.GetInt("interpolate"));
        // At 5 s the gate is partway up, between y 100 and 400, with the large pulley turned; by
        // 11 s it is at 470 to two decimals and the small pulley has stopped.
        Game.Run(5);
        Assert.InRange(g[0].transform.localPosition.y, 100, 400);
        Assert.NotEqual(0f, g[2].transform.eulerAngles.z);
        Game.Run(6);
        Assert.Equal(470, g[0].transform.localPosition.y, 2);
        var z = g[1].transform.eulerAngles.z; Game.Run(1);
        Assert.Equal(z, g[1].transform.eulerAngles.z);
        t.SendMessage("Borrarprefs");
        Assert.False(PlayerPrefs.HasKey("interpolate"));
        Game.Tap(t, "EntratTemplo"); Game.Fades("interiortemplopequeno");
    }
}

public class TombRingsTests : HouseTemple
{
    [Fact]
    public void PieceThenRingsSolveTomb()
    {
        Game.NewGame(); var gc = Game.Play("Subtumba");
        var r = new[] { Game.Object("Pieza1"), Game.Object("Pieza2"), Game.Object("Pieza3") };
        var a = S<ControlPuzleanillas>("anillas", c => { c.pieza1 = r[0]; c.pieza2 = r[1]; c.pieza3 = r[2]; });
        Game.Run(1.5f);
        Assert.Equal(Color.clear, C(r[2]));
        // Pieza1's tap uses the piece, which then shows Pieza3.
        Use(() => Press(a, "ControlPuzle", "Pieza1"), "faltaanilla", "Pieza puzle");
        Assert.True(gc.PiezaPuzleUsada); Assert.Equal(Color.white, C(r[2]));
        // Counting this press, each ring is pressed 15 times with 0.42 s of frames after each,
        // leaving it unsolved; a sixteenth Pieza3 solves it at angles 280, 300 and 320.
        Press(a, "ControlPuzle", "Pieza1");
        int[] k = { 14, 15, 15 };
        for (int i = 0; i < 3; i++)
            for (int n = 0; n < k[i]; n++) { Press(a, "ControlPuzle", "Pieza" + (i + 1)); Game.Run(.42f); }
        Assert.False(gc.PuzleAnillas);
        Press(a, "ControlPuzle", "Pieza3");
        Assert.True(gc.PuzleAnillas);
        Game.Run(.5f);
        Assert.Equal(new[] { 280f, 300f, 320f }, r.Select(o => (float)Math.Round(o.transform.eulerAngles.z)));
        Game.Fades("interiortemplopequeno", 3);
    }
}

public class MemoryCardsTests : HouseTemple
{
    [Fact]
    public void TenPairsOpenPanelsThenPieceOnce()
    {
        Game.NewGame(); var gc = Game.Play("SubMemory");
        GameObject[] cards = null, g = null; CircleCollider2D col = null;
        Func<Memorymanager> scene = () =>
        {
            // Cards i and i + 10 share the name m(i % 10), making ten pairs: m0 at 0 and 10, m9 at
            // 9 and 19.
            cards = Enumerable.Range(0, 20).Select(i => Game.Object("m" + i % 10, "pieces")).ToArray();
            foreach (var c in cards) c.AddComponent<MemoryPieces>();
            g = new[] { Game.Object("superior"), Game.Object("inferior"), Game.Object("Pieza puzle") };
            // The piece's collider starts disabled and is enabled when the puzzle is solved.
            col = g[2].AddComponent<CircleCollider2D>(); col.enabled = false;
            return S<Memorymanager>("memory", c => { c.superior = g[0]; c.inferior = g[1]; c.piezaPuzle = Sp(g[2]); c.seleccionadas = new[] { "", "" }; });
        };
        var m = scene();
        Game.Run(1.5f);
        Action<int> tap = i => m.SendMessage("Control", cards[i].GetComponent<tk2dUIItem>());
        Assert.Equal(Color.clear, C(cards[0])); Assert.Equal(Color.white, C(col));
        // A third card tapped while two are face up stays hidden; after 0.8 s the mismatched m0,
        // m1 pair turns back.
        tap(0); tap(1); tap(2);
        Assert.Equal(Color.white, C(cards[1])); Assert.Equal(Color.clear, C(cards[2]));
        Game.Run(.8f);
        Assert.Equal(Color.clear, C(cards[0]));
        Game.Tap(m, "CogerPieza");
        Assert.Equal(0, Game.Inventory.itemsEncontrados);
        // Tapping each pair in turn solves it; after 2.1 s superior and inferior have slid to y
        // 852 and -895.
        for (int i = 0; i < 10; i++) { tap(i); tap(i + 10); }
        Assert.True(gc.PuzleMemory); Assert.True(col.enabled);
        Game.Run(2.1f);
        Assert.Equal(852, g[0].transform.position.y, 1); Assert.Equal(-895, g[1].transform.position.y, 1);
        Game.Tap(m, "CogerPieza"); Game.Tap(m, "CogerPieza");
        Has("pieza_puzle_tumba_inventario");
        Assert.True(gc.PiezaPuzle); Assert.Equal(Color.clear, C(col));
        // Test moves superior from y 0 back to 852 within 2.1 s.
        g[0].transform.position = Vector3.zero; m.SendMessage("Test"); Game.Run(2.1f);
        Assert.Equal(852, g[0].transform.position.y, 1);
        // Back in the solved scene, the cards stay face up.
        Game.Play("SubMemory"); m = scene();
        Game.Run(.1f); tap(0); tap(1); Game.Run(.8f);
        Assert.Equal(Color.white, C(cards[0]));
    }
}
