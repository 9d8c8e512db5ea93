/*
 * Tests for the cabin, tree, rock, circle and temple-door scripts, all built the same way. New
 * resets the saved game and plays a scene, optionally setting and saving flags on the
 * GameController. The script then goes on a fresh object, its fields are wired to hand-made
 * sprites, and F runs a frame. Each test taps handlers through Game.Tap and checks sprite colours
 * and names, the inventory list, the controller's flags and the scene Game.Fades reports. Open
 * replays a scene without a reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CabinTests
{
    /// <summary>
    /// Keeps the saved game, so items taken and flags stored earlier carry over into the replayed
    /// scene.
    /// </summary>
    static GameController Open(string s) { var gc = Game.Play(s); Game.Run(1.5f); return gc; }
    static GameController New(string s, Action<GameController> f = null)
    {
        Game.NewGame();
        var gc = Open(s);
        // f runs after the scene has been played, and its changes are saved with SaveGameStatus
        // before the test builds its scripts.
        if (f != null) { f(gc); gc.SaveGameStatus(); }
        return gc;
    }
    static GameObject O(string n, float x = 0, float y = 0)
    {
        var g = Game.Object(n);
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }
    static tk2dSprite S(string n, float x = 0, float y = 0) { return O(n, x, y).GetComponent<tk2dSprite>(); }
    static T C<T>(string n = "x") where T : Component, new() { return O(n).AddComponent<T>(); }
    static Color Col(Component c) { return c.GetComponent<tk2dSprite>().color; }
    /// <summary>
    /// Tests wire every field first and only then call F, so work done in that frame sees the wired
    /// objects.
    /// </summary>
    static void F() { EngineHost.Frame(0.02f); }
    static void Hl() { Game.Inventory.ActivateObject(); }
    /// <summary>
    /// The first inventory slot is skipped, so an empty list means nothing was taken.
    /// </summary>
    static string[] Items { get { return Game.Inventory.items.Skip(1).Select(s => s.name).ToArray(); } }
    // A wrong highlighted item (the knife) gives a remark; then nothing highlighted gives the job's term.
    static void Wrong(Action tap, string term)
    {
        // The knife stays in the inventory afterwards. That is why Use expects it to be the only
        // item left, and why later item lists start with it.
        Game.Give("cuchillo"); Hl(); tap();
        Game.SaidWrong();
        tap();
        Game.Said(term);
    }
    // The right item (given last, or already selected if null), highlighted, is used up: the knife alone is left.
    static void Use(string item, Action tap)
    {
        if (item != null) Game.Give(item);
        Hl(); tap();
        Assert.Equal(new[] { "cuchillo_inventario" }, Items);
        Game.Used(1);
    }

    public class FingerStonesTests
    {
        [Fact]
        public void TurnsStonesThenPlacesMedallion()
        {
            var gc = New("SubPuzleCabana");
            var c = C<ControlPuzle>();
            var b = new[] { O("b1"), O("b2"), O("b3"), O("b4") };
            c.b1 = b[0]; c.b2 = b[1]; c.b3 = b[2]; c.b4 = b[3];
            c.tiradorIZQ = O("izq"); c.tiradorDCHA = O("dcha"); c.medalloncabana = S("medallon");
            F();
            // Taps go b1, b2, then b1, b3, b4, b4, b4, with Game.Run(2.1f) before each of the last
            // five. Just after the last tap the left handle is at x -467.7, and 3.1 more brings
            // the handles to -850 and 850.
            Game.Tap(c, "Control", b[0]); Game.Tap(c, "Control", b[1]);
            foreach (var i in new[] { 0, 2, 3, 3, 3 }) { Game.Run(2.1f); Game.Tap(c, "Control", b[i]); }
            Assert.Equal(-467.7f, c.tiradorIZQ.transform.position.x, 2);
            Game.Run(3.1f);
            Assert.Equal(-850f, c.tiradorIZQ.transform.position.x, 2);
            Assert.Equal(850f, c.tiradorDCHA.transform.position.x, 2);
            Assert.True(gc.PuzleDedos);
            Wrong(() => Game.Tap(c, "PonerMedallon"), "faltamedallon");
            // Placing the medallion uses it up, turns its sprite white and, 2.5 later, fades back
            // to pantallacabana with MedallonCabanaUsado set.
            Use("medalloncabana", () => Game.Tap(c, "PonerMedallon"));
            Assert.Equal(Color.white, c.medalloncabana.color);
            Game.Fades("pantallacabana", 2.5f);
            Assert.True(gc.MedallonCabanaUsado);
        }
    }

    public class CabinDoorTests
    {
        [Fact]
        public void LeadsToPuzzleThenInside()
        {
            Func<minipuzle> mk = () => { var m = C<minipuzle>(); m.puertacabana = S("puerta"); F(); return m; };
            New("pantallacabana");
            var d = mk();
            // With neither flag saved, the door sprite stays clear and the tap leads to the stone
            // puzzle. With PuzleDedos and MedallonCabanaUsado saved, it is white and leads inside.
            Assert.Equal(Color.clear, d.puertacabana.color);
            Game.Tap(d, "EntrarCabana");
            Game.Fades("SubPuzleCabana");
            New("pantallacabana", g => g.PuzleDedos = g.MedallonCabanaUsado = true);
            d = mk();
            Assert.Equal(Color.white, d.puertacabana.color);
            Game.Tap(d, "EntrarCabana");
            Game.Fades("interiorcabana");
        }
    }

    public class CabinChestTests
    {
        [Fact]
        public void KeyOpensChestItemsTakenOnce()
        {
            Func<ControlCofree> mk = () =>
            {
                var k = C<ControlCofree>();
                k.puerta = S("tapa"); k.pista = S("pista"); k.puntalanza = S("Punta"); k.piezadibujo = S("piezadibujo");
                F(); return k;
            };
            var gc = New("interiorcabana");
            var c = mk();
            // The chest starts locked: its own sprite is candado_cerrado, and the spear tip cannot
            // be taken yet.
            Assert.Equal("candado_cerrado", c.GetComponent<tk2dSprite>().CurrentSprite.name);
            Game.Tap(c, "CogerPuntalanza");
            Assert.Empty(Items);
            Wrong(() => Game.Tap(c, "AbrirCofre"), "abrircofre");
            Use("Llavecabana", () => Game.Tap(c, "AbrirCofre"));
            Assert.Equal("candado_abierto", c.GetComponent<tk2dSprite>().CurrentSprite.name);
            Assert.Equal(Color.white, c.puntalanza.color);
            var all = new[] { "cuchillo_inventario", "Punta_lanza_inventario", "pieza_puzle_escena6_inventario" };
            // Each item is tapped twice but appears once; after reopening, the taken piece stays
            // clear and tapping again adds nothing.
            for (int i = 0; i < 2; i++) { Game.Tap(c, "CogerPuntalanza"); Game.Tap(c, "CogerPiezaDibujo"); }
            Assert.Equal(all, Items);
            Open("interiorcabana");
            c = mk();
            Assert.Equal(Color.clear, c.piezadibujo.color);
            Game.Tap(c, "CogerPuntalanza"); Game.Tap(c, "CogerPiezaDibujo");
            Assert.Equal(all, Items);
        }
    }

    public class KeyAndPlanksTests
    {
        [Fact]
        public void TakesKeyAndPlanksOnce()
        {
            Func<CogerLlave> mk = () => { var k = C<CogerLlave>("Llavecabana"); k.tablas = S("tablas"); F(); return k; };
            New("interiorcabana");
            var c = mk();
            Assert.Equal(Color.white, c.tablas.color);
            var all = new[] { "llave_interior_cabana_inventario", "tablas_arbol_inventario" };
            // Two rounds of taps still give each item once. After reopening, both the planks and
            // the script's own sprite are clear, and the taps add nothing.
            for (int i = 0; i < 2; i++) { Game.Tap(c, "CogerPatacabra"); Game.Tap(c, "CogerTablas"); }
            Assert.Equal(all, Items);
            Open("interiorcabana");
            c = mk();
            Assert.Equal(Color.clear, c.tablas.color);
            Assert.Equal(Color.clear, Col(c));
            Game.Tap(c, "CogerPatacabra"); Game.Tap(c, "CogerTablas");
            Assert.Equal(all, Items);
        }
    }

    public class TreePlanksTests
    {
        [Fact]
        public void PlacesPlanksThenClimbs()
        {
            var gc = New("pantallaarbol");
            var t = C<ControlTablas>();
            F();
            Wrong(() => Game.Tap(t, "PonerTablas"), "faltantablas");
            Use("tablas", () => Game.Tap(t, "PonerTablas"));
            // Using the planks shows them and sets TablasUsadas, with a fade back to the same
            // scene; the next tap climbs to vistaarbol.
            Assert.Equal(Color.white, Col(t));
            Assert.True(gc.TablasUsadas);
            Game.Fades("pantallaarbol");
            Game.Tap(t, "PonerTablas");
            Game.Fades("vistaarbol");
        }
    }

    public class RockHolesTests
    {
        [Fact]
        public void FillsBothHolesWithSpearTip()
        {
            Func<ControlPiezasRoca> mk = () =>
            {
                var k = C<ControlPiezasRoca>();
                k.hueco1 = S("Hueco1"); k.hueco2 = S("Hueco2");
                // The holes get colliders so the test can check that a filled hole has its
                // collider turned off.
                k.hueco1.gameObject.AddComponent<CircleCollider2D>(); k.hueco2.gameObject.AddComponent<CircleCollider2D>();
                F(); return k;
            };
            var gc = New("SubRoca");
            var r = mk();
            Wrong(() => Game.Tap(r, "UsarPala", r.hueco1.gameObject), "picar");
            Game.Give("Punta"); Hl();
            // Two taps on the same hole fill it once: huecos, read back with ES2.Load, is 1, and
            // itemsEncontrados is 2. The tip stays selected for Use(null) on the second hole.
            Game.Tap(r, "UsarPala", r.hueco1.gameObject); Game.Tap(r, "UsarPala", r.hueco1.gameObject);
            Assert.Equal(1, ES2.Load<int>("huecos"));
            Assert.Equal(2, Game.Inventory.itemsEncontrados);
            gc = Open("SubRoca");
            r = mk();
            Assert.Equal(Color.white, r.hueco1.color);
            Assert.False(r.hueco1.GetComponent<CircleCollider2D>().enabled);
            // The second hole uses up the tip: huecos reaches 2 and PuntaLanzaUsada is set.
            Use(null, () => Game.Tap(r, "UsarPala", r.hueco2.gameObject));
            Assert.Equal(2, ES2.Load<int>("huecos"));
            Assert.Equal(Color.white, r.hueco2.color);
            Assert.False(r.hueco2.GetComponent<CircleCollider2D>().enabled);
            Assert.True(gc.PuntaLanzaUsada);
        }
    }

    // The test plays the physics: a piece within 60 units of a slot is inside its trigger.
    static void Physics(float s, GameObject[] slots, GameObject[] ps, HashSet<string> on)
    {
        // Steps of 0.02 until s, one engine frame each, so 1.3 gives about 65 frames.
        for (float t = 0; t < s; t += 0.02f)
        {
            F();
            foreach (var a in slots)
                foreach (var p in ps)
                {
                    bool o = Vector3.Distance(a.transform.position, p.transform.position) < 60;
                    // on holds slot-name plus piece-name keys for pairs already overlapping. Each
                    // slot therefore gets one OnTriggerEnter when a piece comes within 60 and one
                    // OnTriggerExit when it leaves, with the piece's Collider as argument.
                    if (o == on.Contains(a.name + p.name)) continue;
                    if (o) on.Add(a.name + p.name); else on.Remove(a.name + p.name);
                    a.SendMessage(o ? "OnTriggerEnter" : "OnTriggerExit", p.GetComponent<Collider>());
                }
        }
    }

    public class CirclesTests
    {
        [Fact]
        public void TurnsRailsUntilColoursMatch()
        {
            var gc = New("SubPuzleCirculos");
            var z = C<puzlecirculos>();
            // Three rings of radius 303 in a row, touching at (303,0) and (909,0); rail and button at each centre.
            var r = new[] { O("rail1"), O("rail2", 606), O("rail3", 1212) };
            z.rail1 = r[0]; z.rail2 = r[1]; z.rail3 = r[2];
            z.boton1 = O("boton1"); z.boton2 = O("boton2", 606); z.boton3 = O("boton3", 1212);
            // Each slot is (name, x, y) on a ring, and its Azultest flag azul is what the asserts
            // read.
            var slots = new[] { ("Azul1", 0, 303), ("lila1", -303, 0), ("amarillo1", 0, -303), ("verde1", 606, 303),
                ("Azul2", 606, -303), ("lila2", 1212, 303), ("amarillo2", 1515, 0), ("verde2", 1212, -303) }.Select(s =>
            {
                var g = SceneObjects.Make(s.Item1, "circulos");
                g.transform.position = new Vector3(s.Item2, s.Item3, 0);
                g.AddComponent<Azultest>();
                return g;
            }).ToArray();
            // Each piece is (name, rail index, x, y) and is made a child of that rail, so turning
            // a rail carries its pieces. p4, p2, p6 and p1 sit on ring 1, p5 on ring 2 at (909,0),
            // and the rest on ring 3.
            var ps = new[] { ("p4", 0, 0, 303), ("p2", 0, -303, 0), ("p6", 0, 0, -303), ("p1", 0, 303, 0),
                ("p5", 1, 909, 0), ("p7", 2, 1212, 303), ("p8", 2, 1515, 0), ("p3", 2, 1212, -303) }.Select(p =>
            {
                var g = SceneObjects.Make(p.Item1, "pieces", r[p.Item2].transform);
                g.transform.position = new Vector3(p.Item3, p.Item4, 0);
                g.AddComponent<Collider>();
                return g;
            }).ToArray();
            var on = new HashSet<string>();
            Physics(0.1f, slots, ps, on);
            Game.Tap(z, "Rail1Control"); Game.Tap(z, "Rail2Control");
            Physics(1.3f, slots, ps, on);
            // One tap each on rails 1 and 2 leaves Azul1 set but not Azul2. A second rail 2 tap
            // sets Azul2 too, which solves the puzzle and fades to CaminoDerecha.
            Assert.True(slots[0].GetComponent<Azultest>().azul);
            Assert.False(slots[4].GetComponent<Azultest>().azul);
            Assert.False(gc.PuzleCirculos);
            Game.Tap(z, "Rail2Control");
            Physics(1.3f, slots, ps, on);
            Assert.True(slots[4].GetComponent<Azultest>().azul);
            Assert.True(gc.PuzleCirculos);
            Game.Fades("CaminoDerecha");
        }
    }

    public class LeverTests
    {
        [Fact]
        public void PuzzleFirstThenLeverOnce()
        {
            Func<CogerPalanca> mk = () => { var k = C<CogerPalanca>("palanca"); k.puertamuro = S("muro"); F(); return k; };
            New("CaminoDerecha");
            var p = mk();
            // Until PuzleCirculos is saved, the wall door stays clear, the lever cannot be taken
            // and IraPuzle leads to the circle puzzle.
            Assert.Equal(Color.clear, p.puertamuro.color);
            Game.Tap(p, "CogerPalanca2");
            Assert.Empty(Items);
            Game.Tap(p, "IraPuzle");
            Game.Fades("SubPuzleCirculos");
            New("CaminoDerecha", g => g.PuzleCirculos = true);
            p = mk();
            Assert.Equal(Color.white, p.puertamuro.color);
            // Once solved, the second CogerPalanca2 tap adds nothing, and after reopening the
            // lever sprite is clear with the single lever kept.
            Game.Tap(p, "IraPuzle"); Game.Tap(p, "CogerPalanca2"); Game.Tap(p, "CogerPalanca2");
            Game.Fades("CaminoDerecha");
            Open("CaminoDerecha");
            p = mk();
            Assert.Equal(Color.clear, Col(p));
            Game.Tap(p, "CogerPalanca2");
            Assert.Equal(new[] { "palanca_entrada_templo_inventario" }, Items);
        }
    }

    public class BackDoorTests
    {
        [Fact]
        public void LeverOpensAndClosesDoor()
        {
            var gc = New("entradatraseratemploizq");
            var d = C<ControlPuertaTrasera>();
            d.palancaGrafico = S("palanca"); d.puertatemplo = S("puerta");
            F();
            // The door starts at y 63.5. With the lever placed, one tap raises it to 492.9 within
            // 2.1 and shows palanca_abierta, and the next tap lowers it again.
            Assert.Equal(63.5f, d.puertatemplo.transform.position.y, 2);
            Wrong(() => Game.Tap(d, "PonerMedallon"), "faltapalanca");
            Use("palanca", () => Game.Tap(d, "PonerMedallon"));
            Assert.Equal(Color.white, d.palancaGrafico.color);
            Game.Tap(d, "PonerMedallon"); Game.Run(2.1f);
            Assert.Equal(492.9f, d.puertatemplo.transform.position.y, 2);
            Assert.Equal("palanca_abierta", d.palancaGrafico.CurrentSprite.name);
            Game.Tap(d, "PonerMedallon"); Game.Run(2.1f);
            Assert.Equal(63.5f, d.puertatemplo.transform.position.y, 2);
            // Entering with the door down fades back to the same scene. After a raising tap,
            // Entrar leads into interiorjugarreta at once, without waiting for the door, and sets
            // PuertaJugarreta.
            Game.Tap(d, "Entrar");
            Game.Fades("entradatraseratemploizq");
            Game.Tap(d, "PonerMedallon"); Game.Tap(d, "Entrar");
            Game.Fades("interiorjugarreta");
            Assert.True(gc.PuertaJugarreta);
        }
    }

    public class DrawingTests
    {
        [Fact]
        public void PlacesPieceAndSlidesPictureTogether()
        {
            var gc = New("SubPuzleDibujo");
            var c = C<Controlpuzle>();
            // Five places round a centre, each next to the centre and to its two neighbours; the gap is on the left.
            c.espacio = S("espacio", -435, 141.5f);
            c.Amarilla = O("Amarilla", 3.5f, 445); c.lila = O("PiezaLila"); c.verde = O("verde", -265, -365);
            c.rojo = O("rojo", 275, -375); c.azul = O("azul", 437.5f, 133);
            F();
            // The centre piece lila is hidden until piezadibujo is placed, and until then a tap on
            // another piece only draws the faltapieza term.
            Assert.Equal(Color.clear, Col(c.lila.transform));
            Game.Tap(c, "MovePiece", c.Amarilla);
            Game.Said("faltapieza");
            Wrong(() => Game.Tap(c, "MovePiece", c.lila), "faltapieza");
            Use("piezadibujo", () => Game.Tap(c, "MovePiece", c.lila));
            Assert.Equal(Color.white, Col(c.lila.transform));
            // rojo is not next to the gap on the left, so its tap leaves it at x 275. Amarilla is
            // next to the gap, and lila's tap after it completes the picture, sets PuzleDibujo and
            // fades out after 2.5.
            Game.Tap(c, "MovePiece", c.rojo); Game.Run(1.1f);
            Assert.Equal(275f, c.rojo.transform.position.x);
            Game.Tap(c, "MovePiece", c.Amarilla); Game.Run(1.1f);
            Assert.False(gc.PuzleDibujo);
            Game.Tap(c, "MovePiece", c.lila);
            Game.Fades("interiorjugarreta", 2.5f);
            Assert.True(gc.PuzleDibujo);
        }
    }

    public class TricksRoomTests
    {
        [Fact]
        public void ExitsByDoorOrDrawing()
        {
            Func<InteriorJugarretas> mk = () =>
            {
                // The clue objects are made by name before the room script: PistaEncontrada with a
                // sound source and a 0-to-1 alpha curve, BotonLibro and TextPista.
                var pe = SceneObjects.Make("PistaEncontrada");
                pe.AddComponent<AudioSource>();
                pe.AddComponent<PistaEncontrada>().acAlpha = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
                SceneObjects.Make("BotonLibro"); SceneObjects.Make("TextPista").AddComponent<tk2dTextMesh>();
                var k = C<InteriorJugarretas>(); k.puerta = S("p1"); k.puerta2 = S("p2");
                F(); return k;
            };
            var gc = New("interiorjugarreta");
            var j = mk();
            // Before the door and drawing are done, the second exit shows white, both exits fade
            // back to this scene, and the taps record clue pista7 with its book name.
            Assert.Equal(Color.white, j.puerta2.color);
            Game.Tap(j, "Salir"); Game.Tap(j, "Salir2");
            Game.Fades("interiorjugarreta");
            Assert.True(gc.pista7);
            Assert.Equal(new List<string> { "Libro_pista_puzle_monedas_escena20" }, gc.nombrePistas);
            New("interiorjugarreta", g => g.PuertaJugarreta = g.PuzleDibujo = true);
            j = mk();
            // With PuertaJugarreta and PuzleDibujo saved, the first door is clear and Salir leads
            // to the back entrance; Salir2 leads to CaminoIzq.
            Assert.Equal(Color.clear, j.puerta.color);
            Game.Tap(j, "Salir");
            Game.Fades("entradatraseratemploizq");
            Open("interiorjugarreta");
            Game.Tap(mk(), "Salir2");
            Game.Fades("CaminoIzq");
        }
    }

    public class MedallionDoorsTests
    {
        [Fact]
        public void DrawingOpensTheWay()
        {
            Func<minipuertasmedallon> mk = () => { var k = C<minipuertasmedallon>(); k.puerta = S("a"); k.puerta2 = S("b"); F(); return k; };
            New("CaminoIzq");
            var m = mk();
            // Without the flags, the second door stays clear and Entrar only draws the puertajuga
            // remark. With Medallon1Usado and PuzleDibujo saved, both doors show and Entrar leads
            // to interiorjugarreta.
            Assert.Equal(Color.clear, m.puerta2.color);
            Game.Tap(m, "Entrar");
            Game.Said("puertajuga");
            Game.Fades("CaminoIzq");
            New("CaminoIzq", g => g.Medallon1Usado = g.PuzleDibujo = true);
            m = mk();
            Assert.Equal(Color.white, m.puerta.color);
            Assert.Equal(Color.white, m.puerta2.color);
            Game.Tap(m, "Entrar");
            Game.Fades("interiorjugarreta");
        }
    }
}
