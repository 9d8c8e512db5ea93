using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CabinTests
{
    static GameController Open(string s) { var gc = Game.Play(s); Game.Run(1.5f); return gc; }
    static GameController New(string s, Action<GameController> f = null)
    {
        Game.NewGame();
        var gc = Open(s);
        if (f != null) { f(gc); gc.SaveGameStatus(); }
        return gc;
    }
    static GameObject O(string n, float x = 0, float y = 0)
    {
        var g = SceneObjects.Make(n);
        g.transform.position = new Vector3(x, y, 0);
        g.AddComponent<tk2dSprite>(); g.AddComponent<tk2dUIItem>(); g.AddComponent<AudioSource>();
        return g;
    }
    static tk2dSprite S(string n, float x = 0, float y = 0) { return O(n, x, y).GetComponent<tk2dSprite>(); }
    static T C<T>(string n = "x") where T : Component, new() { return O(n).AddComponent<T>(); }
    static Color Col(Component c) { return c.GetComponent<tk2dSprite>().color; }
    static void F() { EngineHost.Frame(0.02f); }
    static void Tap(Component c, string h, GameObject i = null) { c.SendMessage(h, (i ?? c.gameObject).GetComponent<tk2dUIItem>()); }
    static void Give(string n) { Game.Inventory.AddItems(SceneObjects.Make(n)); }
    static void Hl() { Game.Inventory.ActivateObject(); }
    static string Scene(float t = 2f) { Game.Run(t); return Application.loadedLevelName; }
    static string T(string t) { return I2.Loc.LocalizationManager.GetTermTranslation(t); }
    static string[] Items { get { return Game.Inventory.items.Skip(1).Select(s => s.name).ToArray(); } }
    // A wrong highlighted item (the knife) gives a remark; then nothing highlighted gives the job's term.
    static void Wrong(Action tap, string term)
    {
        Give("cuchillo"); Hl(); tap();
        Assert.Contains(Game.Scroll, new[] { T("rnd1"), T("rn2"), T("rnd3") });
        Assert.False(Game.Inventory.activateHighLight || Game.Inventory.Resplandor.enabled);
        tap();
        Assert.Equal(T(term), Game.Scroll);
    }
    // The right item (given last, or already selected if null), highlighted, is used up: the knife alone is left.
    static void Use(string item, Action tap)
    {
        if (item != null) Give(item);
        Hl(); tap();
        var iv = Game.Inventory;
        Assert.Equal(new[] { "cuchillo_inventario" }, Items);
        Assert.Equal(1, iv.itemsEncontrados); Assert.Equal(1, iv.CurrentSelected);
        Assert.False(iv.activateHighLight || iv.Resplandor.enabled);
    }

    public class B1_FingerStones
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
            Tap(c, "Control", b[0]); Tap(c, "Control", b[1]);
            foreach (var i in new[] { 0, 2, 3, 3, 3 }) { Game.Run(2.1f); Tap(c, "Control", b[i]); }
            Assert.Equal(-467.7f, c.tiradorIZQ.transform.position.x, 2);
            Game.Run(3.1f);
            Assert.Equal(-850f, c.tiradorIZQ.transform.position.x, 2);
            Assert.Equal(850f, c.tiradorDCHA.transform.position.x, 2);
            Assert.True(gc.PuzleDedos);
            Wrong(() => Tap(c, "PonerMedallon"), "faltamedallon");
            Use("medalloncabana", () => Tap(c, "PonerMedallon"));
            Assert.Equal(Color.white, c.medalloncabana.color);
            Assert.Equal("pantallacabana", Scene(2.5f));
            Assert.True(gc.MedallonCabanaUsado);
        }
    }

    public class B2_CabinDoor
    {
        [Fact]
        public void LeadsToPuzzleThenInside()
        {
            Func<minipuzle> mk = () => { var m = C<minipuzle>(); m.puertacabana = S("puerta"); F(); return m; };
            New("pantallacabana");
            var d = mk();
            Assert.Equal(Color.clear, d.puertacabana.color);
            Tap(d, "EntrarCabana");
            Assert.Equal("SubPuzleCabana", Scene());
            New("pantallacabana", g => g.PuzleDedos = g.MedallonCabanaUsado = true);
            d = mk();
            Assert.Equal(Color.white, d.puertacabana.color);
            Tap(d, "EntrarCabana");
            Assert.Equal("interiorcabana", Scene());
        }
    }

    public class B3_CabinChest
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
            Assert.Equal("candado_cerrado", c.GetComponent<tk2dSprite>().CurrentSprite.name);
            Tap(c, "CogerPuntalanza");
            Assert.Empty(Items);
            Wrong(() => Tap(c, "AbrirCofre"), "abrircofre");
            Use("Llavecabana", () => Tap(c, "AbrirCofre"));
            Assert.Equal("candado_abierto", c.GetComponent<tk2dSprite>().CurrentSprite.name);
            Assert.Equal(Color.white, c.puntalanza.color);
            var all = new[] { "cuchillo_inventario", "Punta_lanza_inventario", "pieza_puzle_escena6_inventario" };
            for (int i = 0; i < 2; i++) { Tap(c, "CogerPuntalanza"); Tap(c, "CogerPiezaDibujo"); }
            Assert.Equal(all, Items);
            Open("interiorcabana");
            c = mk();
            Assert.Equal(Color.clear, c.piezadibujo.color);
            Tap(c, "CogerPuntalanza"); Tap(c, "CogerPiezaDibujo");
            Assert.Equal(all, Items);
        }
    }

    public class B4_KeyAndPlanks
    {
        [Fact]
        public void TakesKeyAndPlanksOnce()
        {
            Func<CogerLlave> mk = () => { var k = C<CogerLlave>("Llavecabana"); k.tablas = S("tablas"); F(); return k; };
            New("interiorcabana");
            var c = mk();
            Assert.Equal(Color.white, c.tablas.color);
            var all = new[] { "llave_interior_cabana_inventario", "tablas_arbol_inventario" };
            for (int i = 0; i < 2; i++) { Tap(c, "CogerPatacabra"); Tap(c, "CogerTablas"); }
            Assert.Equal(all, Items);
            Open("interiorcabana");
            c = mk();
            Assert.Equal(Color.clear, c.tablas.color);
            Assert.Equal(Color.clear, Col(c));
            Tap(c, "CogerPatacabra"); Tap(c, "CogerTablas");
            Assert.Equal(all, Items);
        }
    }

    public class B5_TreePlanks
    {
        [Fact]
        public void PlacesPlanksThenClimbs()
        {
            var gc = New("pantallaarbol");
            var t = C<ControlTablas>();
            F();
            Wrong(() => Tap(t, "PonerTablas"), "faltantablas");
            Use("tablas", () => Tap(t, "PonerTablas"));
            Assert.Equal(Color.white, Col(t));
            Assert.True(gc.TablasUsadas);
            Assert.Equal("pantallaarbol", Scene());
            Tap(t, "PonerTablas");
            Assert.Equal("vistaarbol", Scene());
        }
    }

    public class B6_RockHoles
    {
        [Fact]
        public void FillsBothHolesWithSpearTip()
        {
            Func<ControlPiezasRoca> mk = () =>
            {
                var k = C<ControlPiezasRoca>();
                k.hueco1 = S("Hueco1"); k.hueco2 = S("Hueco2");
                k.hueco1.gameObject.AddComponent<CircleCollider2D>(); k.hueco2.gameObject.AddComponent<CircleCollider2D>();
                F(); return k;
            };
            var gc = New("SubRoca");
            var r = mk();
            Wrong(() => Tap(r, "UsarPala", r.hueco1.gameObject), "picar");
            Give("Punta"); Hl();
            Tap(r, "UsarPala", r.hueco1.gameObject); Tap(r, "UsarPala", r.hueco1.gameObject);
            Assert.Equal(1, ES2.Load<int>("huecos"));
            Assert.Equal(2, Game.Inventory.itemsEncontrados);
            gc = Open("SubRoca");
            r = mk();
            Assert.Equal(Color.white, r.hueco1.color);
            Assert.False(r.hueco1.GetComponent<CircleCollider2D>().enabled);
            Use(null, () => Tap(r, "UsarPala", r.hueco2.gameObject));
            Assert.Equal(2, ES2.Load<int>("huecos"));
            Assert.Equal(Color.white, r.hueco2.color);
            Assert.False(r.hueco2.GetComponent<CircleCollider2D>().enabled);
            Assert.True(gc.PuntaLanzaUsada);
        }
    }
}
