/*
 * Tests drive game scenes through the Game host helper. Each test starts a game or plays a scene,
 * builds components on fresh GameObjects, advances simulated time with Game.Run or EngineHost, and
 * then asserts scene names, component fields and stored values. The CoreTest base holds the shared
 * builders, and every test class derives from it. Persistence is proven by saving, then calling
 * Game.Restart followed by Game.Play and reading the values back. Shared GameController switches
 * such as ShakeNow and SystemDark are set to check which actions they block and which they leave
 * alone.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public abstract class CoreTest
{
    /// <summary>
    /// Calls Game.NewGame before P. Tests that assert saved or default state start here, while P
    /// alone plays a scene on top of whatever state is current.
    /// </summary>
    protected static GameController New(string s = "EntradaCasa") { Game.NewGame(); return P(s); }
    /// <summary>
    /// The 1.5 seconds cover the start-up fade: FadesTests expects the fader to be partly
    /// transparent at 0.5 s and disabled by 1.5 s.
    /// </summary>
    protected static GameController P(string s = "EntradaCasa") { var g = Game.Play(s); Game.Run(1.5f); return g; }
    protected static GameObject Mk(string n, Transform p = null) { return SceneObjects.Make(n, "Untagged", p); }
    protected static T Add<T>(string n) where T : Component, new() { return Mk(n).AddComponent<T>(); }
    protected static string Scene { get { return Application.loadedLevelName; } }
    /// <summary>
    /// Taps the component's object with handler name h and then runs s seconds. The default of 2 s
    /// is long enough for a fade-driven scene load to finish.
    /// </summary>
    protected static void Go(Component c, string h, float s = 2f) { Game.Tap(c.gameObject, h); Game.Run(s); }
    /// <summary>
    /// Holds every bool instance field declared on GameController itself, whether public or
    /// private. DeclaredOnly leaves out inherited fields. Tests set all of these and then compare
    /// them after a restart, so any new bool field is covered automatically.
    /// </summary>
    protected static FieldInfo[] Flags = typeof(GameController).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => f.FieldType == typeof(bool)).ToArray();
    protected static ControlMenu Menu()
    {
        // The object is kept inactive while references are assigned. Unity delays Awake on an
        // inactive object until it is activated, so ControlMenu sees its text meshes and panel
        // already set.
        var go = Mk("Menu"); go.SetActive(false);
        var m = go.AddComponent<ControlMenu>();
        m.textBotonStart = go.AddComponent<tk2dTextMesh>();
        m.shadowBotonStart = Add<tk2dTextMesh>("sh");
        m.panelOptions = Mk("panel");
        // The panel starts at y 1920. MainMenuTests expects it back at this closed position after
        // CerrarOpciones.
        m.panelOptions.transform.position = new Vector3(0, 1920, 0);
        // 0.02 s lets Start and a first update run.
        go.SetActive(true); Game.Run(.02f);
        return m;
    }
    protected static Opciones Opts()
    {
        // The same inactive-until-wired pattern as Menu, so Opciones wakes with its texts and five
        // flag sprites already set.
        var go = Mk("Op"); go.SetActive(false);
        var o = go.AddComponent<Opciones>();
        o.resetText = go.AddComponent<tk2dTextMesh>();
        o.resettextshadow = Add<tk2dTextMesh>("s");
        o.spain = Add<tk2dSprite>("es"); o.englis = Add<tk2dSprite>("en"); o.german = Add<tk2dSprite>("de");
        o.italian = Add<tk2dSprite>("it"); o.french = Add<tk2dSprite>("fr");
        // Opciones gets its own ControlMenu so the tests can check that language changes and
        // resets reach the start button text.
        o.cm = Menu();
        go.SetActive(true); Game.Run(.02f);
        return o;
    }
}

public class ProgressTests : CoreTest
{
    /// <summary>
    /// Sets every flag and two clues and saves. Loading CaminoDerecha must set controlScenes to 9.
    /// Loading build indices 0, 7 and 8 afterwards must leave it at 9 and keep the same controller
    /// instance.
    /// </summary>
    [Fact]
    public void KeepsFlagsCluesAndResumeScene()
    {
        var gc = New();
        foreach (var f in Flags) f.SetValue(gc, true);
        gc.pistasEncontradas = 2;
        gc.nombrePistas.AddRange(new[] { "Pista_caras", "pista_manos" });
        gc.SaveGameStatus();
        Application.LoadLevel("CaminoDerecha"); Game.Run(.1f);
        Assert.Equal(9, gc.controlScenes);
        foreach (var i in new[] { 0, 7, 8 }) { Application.LoadLevel(i); Game.Run(.1f); }
        Assert.Same(gc, GameController._controller);
        Assert.Equal(9, gc.controlScenes);
        // After a restart every flag must read true, the two clues must keep their order and
        // controlScenes must still be 9, so each of these values has to be saved and loaded.
        Game.Restart(); gc = Game.Play();
        Assert.All(Flags, f => Assert.True((bool)f.GetValue(gc), f.Name));
        Assert.Equal(2, gc.pistasEncontradas);
        Assert.Equal(new[] { "Pista_caras", "pista_manos" }, gc.nombrePistas);
        Assert.Equal(9, gc.controlScenes);
    }
}

public class InventoryTests : CoreTest
{
    /// <summary>
    /// Covers the inventory from start to finish: adding items, cycling the selection, the
    /// highlight across scene loads, GoToMenu gating, and the saved knife.
    /// </summary>
    [Fact]
    public void AddsCyclesHighlightsSavesAndGoesToMenu()
    {
        var gc = New(); var iv = Game.Inventory;
        // With no items found, ActivateObject leaves the highlight off.
        iv.ActivateObject();
        Assert.False(iv.activateHighLight);
        iv.AddItems(Mk("cuchillo")); iv.AddItems(Mk("Medallon"));
        // After two adds, both the count and the selection are 2, so the newest item becomes
        // selected.
        Assert.Equal(new[] { 2, 2 }, new[] { iv.itemsEncontrados, iv.CurrentSelected });
        // SelectObject wraps between 1 and 2 with two items (2→1→2→1); index 0 is never chosen
        // here.
        iv.SelectObject(); Assert.Equal(1, iv.CurrentSelected);
        iv.SelectObject(); Assert.Equal(2, iv.CurrentSelected);
        iv.SelectObject(); Assert.Equal(1, iv.CurrentSelected);
        iv.ActivateObject();
        // Loading EscenaCuchillo must keep the same inventory instance, with Resplandor enabled
        // and the label reading "Cuchillo".
        Application.LoadLevel("EscenaCuchillo"); Game.Run(.1f);
        Assert.Same(iv, Game.Inventory);
        Assert.True(iv.Resplandor.enabled);
        Assert.Equal("Cuchillo", GameObject.Find("TextosiTem").GetComponent<TMPro.TextMeshPro>().text);
        // GoToMenu is ignored while ShakeNow is set. Once ShakeNow is cleared and Cuchillo is
        // true, it loads Menu, turns the highlight off and stores "cuchillo" as true.
        gc.ShakeNow = true;
        Go(iv, "GoToMenu", .1f);
        Assert.Equal("EscenaCuchillo", Scene);
        gc.ShakeNow = false; gc.Cuchillo = true;
        Go(iv, "GoToMenu", .1f);
        Assert.Equal("Menu", Scene);
        Assert.False(iv.activateHighLight || iv.Resplandor.enabled);
        Assert.True(ES2.Load<bool>("cuchillo"));
        // After a restart, slot 1 holds cuchillo_inventario, itemsEncontrados is still 2 and the
        // selection is back at 1.
        Game.Restart(); Game.Play(); iv = Game.Inventory;
        Assert.Equal("cuchillo_inventario", iv.items[1].name);
        Assert.Equal(new[] { 2, 1 }, new[] { iv.itemsEncontrados, iv.CurrentSelected });
    }
}

public class HintScrollTests : CoreTest
{
    /// <summary>
    /// The second ShowHints call at 2 s replaces the text. By 3.1 s in total the scroll text must
    /// be empty and the sprite hidden.
    /// </summary>
    [Fact]
    public void ShowsThenHidesAfterTimeToClose()
    {
        New();
        var s = GameObject.FindGameObjectWithTag("Pergamino");
        s.GetComponent<TextController>().ShowHints("a");
        Assert.True(s.GetComponent<SpriteRenderer>().enabled);
        Game.Run(2f);
        s.GetComponent<TextController>().ShowHints("b");
        Assert.Equal("b", Game.Scroll);
        Game.Run(1.1f);
        Assert.Equal("", Game.Scroll);
        Assert.False(s.GetComponent<SpriteRenderer>().enabled);
    }
}

public class FadesTests : CoreTest
{
    /// <summary>
    /// At 0.5 s the fade-in must be partway, with alpha between 0.2 and 0.9. By 1.5 s the fader is
    /// disabled.
    /// </summary>
    [Fact]
    public void FadesInThenFadesOutToScene()
    {
        Game.NewGame(); Game.Play();
        var g = GameObject.FindGameObjectWithTag("Fader").GetComponent<GUITexture>();
        Game.Run(.5f);
        Assert.InRange(g.color.a, .2f, .9f);
        Game.Run(1f);
        Assert.False(g.enabled);
        var tr = g.GetComponent<Transition>();
        // Setting sceneToChange and fadedNow starts a fade-out. Half a second later the fader is
        // enabled again but the scene is unchanged. A second after that, the target scene is
        // loaded.
        tr.sceneToChange = "EscenaCuchillo"; tr.fadedNow = true;
        Game.Run(.5f);
        Assert.True(g.enabled);
        Assert.Equal("EntradaCasa", Scene);
        Game.Run(1f);
        Assert.Equal("EscenaCuchillo", Scene);
    }
}

public class GuideTests : CoreTest
{
    /// <summary>
    /// While Guide1 is unseen, SacarPersonaje puts Personaje at y 80 and shows the Guide1 term.
    /// </summary>
    [Fact]
    public void ShowsGuide1UntilSeenAndClosesAll()
    {
        var gc = New();
        Add<SacarPersonaje>("sp"); Game.Run(.02f);
        var p = GameObject.Find("Personaje").transform;
        Assert.Equal(80, p.localPosition.y);
        Assert.Equal(Game.Term("Guide1"), Game.Guide);
        // Closes Guide1 to Guide9 in turn with ShakeNow set. Close clears ShakeNow for every key
        // except Guide4 and Guide5, where it stays true.
        for (int i = 1; i <= 9; i++)
        {
            var c = Add<CloseGuide>("cg"); c.keyname = "Guide" + i; Game.Run(.02f);
            gc.ShakeNow = true;
            c.SendMessage("Close");
            Assert.Equal(i != 4 && i != 5, gc.ShakeNow);
        }
        // After all guides are closed, Personaje sits at y 2500. After a restart, all nine Guide
        // fields read true and SacarPersonaje keeps it at 2500.
        Assert.Equal(2500, p.localPosition.y);
        Game.Restart(); gc = P();
        Assert.All(Enumerable.Range(1, 9), i => Assert.True((bool)typeof(GameController).GetField("Guide" + i).GetValue(gc)));
        Add<SacarPersonaje>("sp"); Game.Run(.02f);
        Assert.Equal(2500, GameObject.Find("Personaje").transform.localPosition.y);
        // prefincontrol shows the "prefin" term.
        Add<prefincontrol>("pf"); Game.Run(.02f);
        Assert.Equal(Game.Term("prefin"), Game.Guide);
    }
}

public class BackButtonTests : CoreTest
{
    /// <summary>
    /// Plays scene s without a new game, so earlier changes such as SystemDark carry over. It
    /// builds a back button with a renderer, a UI item and audio, and runs 0.04 s for Start and the
    /// first updates.
    /// </summary>
    static BackButtonControl B(string s)
    {
        P(s);
        var b = Mk("Back");
        b.AddComponent<SpriteRenderer>(); b.AddComponent<tk2dUIItem>(); b.AddComponent<AudioSource>();
        var c = b.AddComponent<BackButtonControl>(); Game.Run(.04f);
        return c;
    }

    [Fact]
    public void HiddenOrFadesToParent()
    {
        Game.NewGame();
        // In "pistas" both the renderer and the UI item are disabled.
        var b = B("pistas");
        Assert.False(b.GetComponent<SpriteRenderer>().enabled || b.GetComponent<tk2dUIItem>().enabled);
        b = B("Escenadoscaminos");
        Assert.True(b.GetComponent<SpriteRenderer>().enabled);
        // Setting SystemDark hides a button that was visible in Escenadoscaminos.
        GameController._controller.SystemDark = true; Game.Run(.02f);
        Assert.False(b.GetComponent<SpriteRenderer>().enabled || b.GetComponent<tk2dUIItem>().enabled);
        // Each pair is a scene and the scene BackButton loads from it within the 2 s that Go runs.
        foreach (var (s, to) in new[] { ("EscenaCuchillo", "EntradaCasa"), ("SubPuzleAvion", "interioravion"), ("Habtemplo2izq", "Escena17") })
        {
            b = B(s);
            Assert.True(b.GetComponent<SpriteRenderer>().enabled && b.GetComponent<tk2dUIItem>().enabled);
            Go(b, "BackButton");
            Assert.Equal(to, Scene);
        }
        // While ShakeNow is set, BackButton neither changes the scene nor plays its sound; the
        // plays counter stays 0.
        b = B("EscenaCuchillo");
        GameController._controller.ShakeNow = true;
        Go(b, "BackButton");
        Assert.Equal("EscenaCuchillo", Scene);
        Assert.Equal(0, b.GetComponent<AudioSource>().plays);
    }
}

public class ExitsTests : CoreTest
{
    [Fact]
    public void ChangesSceneUnlessShakingOrDark()
    {
        var gc = New();
        var x = Add<ChangeScenes>("x"); x.scene = "EscenaCuchillo";
        var n = Add<NoCaminoDerecha>("n"); n.scene = "CaminoDerecha"; Game.Run(.02f);
        // With both switches set, neither exit moves the game.
        gc.ShakeNow = gc.SystemDark = true;
        x.ChangeScene(); Go(n, "CambiarEscena");
        Assert.Equal("EntradaCasa", Scene);
        // With SystemDark cleared but ShakeNow still true, NoCaminoDerecha changes the scene, so
        // of the two switches only SystemDark blocks it.
        gc.SystemDark = false;
        Go(n, "CambiarEscena");
        Assert.Equal("CaminoDerecha", Scene);
        // In "oscuridad", ChangeScenes still reaches Subelementos while ShakeNow is true.
        P("oscuridad"); GameController._controller.ShakeNow = true;
        x = Add<ChangeScenes>("x"); x.scene = "Subelementos"; Game.Run(.02f);
        x.ChangeScene(); Game.Run(2f);
        Assert.Equal("Subelementos", Scene);
        // The extra 1.5 s lets the new scene's start-up fade finish before the next exit.
        GameController._controller.ShakeNow = false; Game.Run(1.5f);
        x = Add<ChangeScenes>("x"); x.scene = "hab1izqfinal"; Game.Run(.02f);
        x.ChangeScene(); Game.Run(2f);
        Assert.Equal("hab1izqfinal", Scene);
    }
}

public class MainMenuTests : CoreTest
{
    [Fact]
    public void StartsOrContinuesAndSlidesOptions()
    {
        var gc = New("Menu");
        // Building a ControlMenu must raise GoogleMobileAd.initCount by exactly one.
        int ads = GoogleMobileAd.initCount;
        var m = Menu();
        Assert.Equal(ads + 1, GoogleMobileAd.initCount);
        Assert.Equal(Game.Term("Start"), m.textBotonStart.text);
        Assert.Equal(Game.Term("Start"), m.shadowBotonStart.text);
        // Options sets the static optionsOnFire and slides the panel from y 1920 to 0 within 0.6
        // s. CerrarOpciones reverses both.
        Go(m, "Options", .6f);
        Assert.True(ControlMenu.optionsOnFire);
        Assert.Equal(0, m.panelOptions.transform.position.y);
        Go(m, "CerrarOpciones", .6f);
        Assert.False(ControlMenu.optionsOnFire);
        Assert.Equal(1920, m.panelOptions.transform.position.y);
        // Without the historia flag, ButtonStart goes to Intro4.
        Go(m, "ButtonStart", .1f);
        Assert.Equal("Intro4", Scene);
        // Once historia is saved and Escenadoscaminos has been loaded, the menu shows the Continue
        // term and ButtonStart returns to Escenadoscaminos.
        gc.historia = true; gc.SaveGameStatus();
        Application.LoadLevel("Escenadoscaminos"); Game.Run(.1f);
        P("Menu"); m = Menu();
        Assert.Equal(Game.Term("Continue"), m.shadowBotonStart.text);
        Go(m, "ButtonStart", .1f);
        Assert.Equal("Escenadoscaminos", Scene);
        P("Menu"); m = Menu();
        // OtherGames loads the scene of the same name.
        Go(m, "OtherGames", .1f);
        Assert.Equal("OtherGames", Scene);
    }
}

public class OptionsTests : CoreTest
{
    [Fact]
    public void SwitchesLanguageAndLightsItsFlag()
    {
        New("Menu");
        var o = Opts();
        // The default reset text is t[0], "Borrar partida".
        Assert.Equal("Borrar partida", o.resetText.text);
        // England sets both reset texts, lights the englis flag and changes the start button to
        // "Start".
        o.England();
        Assert.Equal("Reset game", o.resetText.text);
        Assert.Equal("Reset game", o.resettextshadow.text);
        Assert.Equal("selec_idioma_encendido", o.englis.CurrentSprite.name);
        Assert.Equal("Start", o.cm.textBotonStart.text);
        var flags = new[] { o.spain, o.englis, o.german, o.italian, o.french };
        var h = new[] { "Spain", "England", "Alemania", "Italia", "Francia" };
        var t = new[] { "Borrar partida", "Reset game", "Spiel zurücksetzen", "Azzera partita", "Réinitialiser" };
        // Visits the indices 2, 3, 4 and 0 of h and t. After each handler, only the flag at that
        // index shows the lit sprite.
        foreach (var i in new[] { 2, 3, 4, 0 })
        {
            o.SendMessage(h[i]);
            Assert.Equal(t[i], o.resetText.text);
            for (int j = 0; j < 5; j++) Assert.Equal(i == j ? "selec_idioma_encendido" : "selec_idioma_apagado", flags[j].CurrentSprite.name);
        }
    }

    [Fact]
    public void ResetClearsProgressCluesAndInventory()
    {
        var gc = New("Menu");
        // Every declared bool except _shakenow is set true.
        foreach (var f in Flags) f.SetValue(gc, f.Name != "_shakenow");
        gc.pistasEncontradas = 1; gc.nombrePistas.Add("pista_dedos"); gc.SaveGameStatus();
        var iv = Game.Inventory;
        iv.AddItems(Mk("cuchillo")); iv.ActivateObject();
        // These ES2 and PlayerPrefs keys are expected to be gone after ResetGame.
        ES2.Save(3, "s1"); ES2.Save(1, "h1");
        PlayerPrefs.SetInt("current", 2); PlayerPrefs.SetInt("fading", 1);
        var o = Opts();
        // The Continue term shows that the saved flags were read before the reset.
        Assert.Equal(Game.Term("Continue"), o.cm.textBotonStart.text);
        // ResetGame shows the resetcomplete term, sets the start button back to Start, deletes the
        // keys above and turns off the inventory highlight.
        o.SendMessage("ResetGame");
        Assert.Equal(Game.Term("resetcomplete"), o.resetText.text);
        Assert.Equal(Game.Term("Start"), o.cm.textBotonStart.text);
        Assert.False(ES2.Exists("s1") || ES2.Exists("h1") || PlayerPrefs.HasKey("current") || PlayerPrefs.HasKey("fading"));
        Assert.False(iv.Resplandor.enabled);
        // After a restart every flag is false, no clues remain, and the inventory has 0 found,
        // selection 0 and exactly one entry in items.
        Game.Restart(); gc = Game.Play("Menu"); iv = Game.Inventory;
        Assert.All(Flags, f => Assert.False((bool)f.GetValue(gc), f.Name));
        Assert.Equal(0, gc.pistasEncontradas);
        Assert.Empty(gc.nombrePistas);
        Assert.Equal(new[] { 0, 0, 1 }, new[] { iv.itemsEncontrados, iv.CurrentSelected, iv.items.Count });
    }
}

public class OtherGamesTests : CoreTest
{
    [Fact]
    public void OpensStoreAddressesAndGoesBack()
    {
        New("OtherGames");
        var o = Add<othergamescontroller>("og");
        var urls = new[] { "BlocksQuiz", "LostTown", "Chronos", "DreamBox", "Button", "SkullIsland" }.Select(h =>
        {
            // lastURL is cleared before each handler, so a handler that opens nothing yields null
            // and fails StartsWith.
            Application.lastURL = null; o.SendMessage(h); return Application.lastURL;
        }).ToList();
        // Each of the six handlers must open a store details address, and no two may match.
        Assert.All(urls, u => Assert.StartsWith("https://play.google.com/store/apps/details?id=", u));
        Assert.Equal(6, urls.Distinct().Count());
        Go(o, "Volver", .1f);
        Assert.Equal("Menu", Scene);
    }
}

public class CluesTests : CoreTest
{
    [Fact]
    public void AddsEachClueOnceWithItsPrecondition()
    {
        var gc = New();
        var b = Mk("BotonLibro").transform;
        var t = Add<tk2dTextMesh>("TextPista");
        var go = Mk("clue"); var a = go.AddComponent<AudioSource>();
        var p = go.AddComponent<PistaEncontrada>();
        p.acAlpha = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        p.topgradient = p.bottomgradient = Color.white;
        Game.Run(.02f);
        // The clue text starts fully transparent.
        Assert.Equal(0, t.color.a);
        int ads = GoogleMobileAd.interstitialRequests;
        // With PuertaJugarreta true and the other preconditions unset, handlers 3, 4, 5, 7 and 8
        // add no clue.
        gc.PuertaJugarreta = true;
        p.SendMessage("cogerPista3"); p.SendMessage("cogerPista4"); p.SendMessage("cogerPista5");
        p.SendMessage("cogerPista7"); p.SendMessage("cogerPista8");
        Assert.Empty(gc.nombrePistas);
        // cogerPista shows the text at alpha 1 and sets PistaReciente and pista1. After 1 s,
        // color2 is half faded and BotonLibro is rotated. By 2.2 s the text has faded to near 0.
        p.SendMessage("cogerPista");
        Assert.Equal(1, t.color.a);
        Assert.True(gc.PistaReciente && gc.pista1);
        Game.Run(1f);
        Assert.InRange(t.color2.a, .3f, .7f);
        Assert.True(Quaternion.Angle(b.rotation, Quaternion.identity) > 0);
        Game.Run(1.2f);
        Assert.InRange(t.color.a, 0f, .05f);
        gc.PuertaJugarreta = false;
        // With these preconditions set, all eleven handlers are sent twice. Duplicates, including
        // the clue already taken, are ignored, so the totals stay at 11: clues, distinct names,
        // sounds played, interstitial requests and the saved "nombrePistas" list.
        gc.PuzleCaras = gc.Llavecofreusada = gc.PuntaLanzaUsada = gc.PuzleOjos = true;
        for (int k = 0; k < 2; k++)
            for (int i = 1; i <= 11; i++) p.SendMessage(i == 1 ? "cogerPista" : "cogerPista" + i);
        Assert.Equal(11, gc.pistasEncontradas);
        Assert.Equal(11, gc.nombrePistas.Distinct().Count());
        // Each clue name must match a Sprite under Resources.
        Assert.All(gc.nombrePistas, n => Assert.NotNull(Resources.Load<Sprite>(n)));
        Assert.Equal(11, a.plays);
        Assert.Equal(ads + 11, GoogleMobileAd.interstitialRequests);
        Assert.Equal(11, ES2.LoadList<string>("nombrePistas").Count);
    }
}

public class ClueBookTests : CoreTest
{
    [Fact]
    public void PagesBetweenEndsAndRemembersPage()
    {
        var gc = New();
        gc.nombrePistas.AddRange(new[] { "Pista_caras", "pista_dedos", "pista_manos" });
        gc.pistasEncontradas = 3; gc.PistaReciente = true;
        // The book sits under an inactive parent, so FindObjectOfType, which skips inactive
        // objects, finds a ManagerHints only after VerPistas has shown one.
        var assets = Mk("assets"); assets.SetActive(false);
        var book = Mk("libro", assets.transform);
        var mh = book.AddComponent<ManagerHints>();
        mh.hintSprite.Add(new Sprite { name = "vacio" });
        mh.CurrentItem = book.AddComponent<SpriteRenderer>();
        mh.botonDerecha = Mk("r", book.transform).AddComponent<tk2dSprite>();
        mh.botoizquierda = Mk("l", book.transform).AddComponent<tk2dSprite>();
        book.AddComponent<DestroyBook>();
        var bl = Add<BotonLibro>("BotonLibro"); bl.libro = book;
        // VerPistas does nothing while ShakeNow is set.
        gc.ShakeNow = true;
        Go(bl, "VerPistas", .02f);
        Assert.Null(Object.FindObjectOfType<ManagerHints>());
        gc.ShakeNow = false;
        Go(bl, "VerPistas", .02f);
        var m = Object.FindObjectOfType<ManagerHints>();
        // With PistaReciente set, the book opens on the newest clue, pista_manos. The right arrow
        // is dimmed to alpha 0.5 on the last page.
        Assert.Equal("pista_manos", m.CurrentItem.sprite.name);
        Assert.Equal(new[] { 1f, .5f }, new[] { m.botoizquierda.color.a, m.botonDerecha.color.a });
        m.SelectObject(); Game.Run(.02f);
        Assert.Equal("pista_manos", m.CurrentItem.sprite.name);
        // Three steps back from the last of three clues stop at the first, Pista_caras, and dim
        // the left arrow.
        for (int i = 0; i < 3; i++) m.atrasPista();
        Game.Run(.02f);
        Assert.Equal("Pista_caras", m.CurrentItem.sprite.name);
        Assert.Equal(new[] { .5f, 1f }, new[] { m.botoizquierda.color.a, m.botonDerecha.color.a });
        m.SelectObject();
        // close destroys the book; Unity's null check then reports it false. It also clears
        // PistaReciente and the saved "reciente" value.
        Go(m, "close", .02f);
        Assert.False(m);
        Assert.False(gc.PistaReciente || ES2.Load<bool>("reciente"));
        // Reopened without a recent clue, the book shows pista_dedos with both arrows at full
        // alpha.
        Go(bl, "VerPistas", .02f);
        m = Object.FindObjectOfType<ManagerHints>();
        Assert.Equal("pista_dedos", m.CurrentItem.sprite.name);
        Assert.Equal(new[] { 1f, 1f }, new[] { m.botoizquierda.color.a, m.botonDerecha.color.a });
    }
}

public class HintsScreenTests : CoreTest
{
    [Fact]
    public void OpensHintForProgressAndReturns()
    {
        var gc = New();
        Application.LoadLevel("EscenaCuchillo"); Game.Run(.1f);
        var bp = Add<BotonPistas>("bp");
        // VerPistas stays in the scene while ShakeNow is set. Otherwise it loads "pistas".
        gc.ShakeNow = true;
        Go(bp, "VerPistas", .1f);
        Assert.Equal("EscenaCuchillo", Scene);
        gc.ShakeNow = false;
        Go(bp, "VerPistas", .1f);
        Assert.Equal("pistas", Scene);
        var go = Mk("pc"); go.SetActive(false);
        var pc = go.AddComponent<PistasController>();
        pc.textos = go.AddComponent<tk2dTextMesh>();
        go.AddComponent<CerrarPistas>();
        go.SetActive(true); Game.Run(.02f);
        // The pistaoculta term shows before any unlock.
        Assert.Equal(Game.Term("pistaoculta"), pc.textos.text);
        // Each action adds progress before Desbloquear. Nothing gives term "0", Cuchillo and Ramas
        // give "1", PataCabra and PuertaAvion give "2", and Medallon1Usado gives "0" again.
        foreach (var (set, term) in new (System.Action, string)[] {
            (() => { }, "0"), (() => gc.Cuchillo = gc.Ramas = true, "1"),
            (() => gc.PataCabra = gc.PuertaAvion = true, "2"), (() => gc.Medallon1Usado = true, "0") })
        {
            set();
            pc.SendMessage("Desbloquear");
            Assert.Equal(Game.Term(term), pc.textos.text);
        }
        // Cerrar returns to EscenaCuchillo, the scene where VerPistas was pressed.
        Go(pc, "Cerrar", .1f);
        Assert.Equal("EscenaCuchillo", Scene);
    }
}

public class AdsTimerTests : CoreTest
{
    [Fact]
    public void AsksForAnAdEvery190Seconds()
    {
        New();
        int n = GoogleMobileAd.interstitialRequests;
        Add<adsdispatcher>("ads");
        // Cumulative times are 189 s (0 requests), 191 s (1), 378 s (1) and 382 s (2), so a
        // request falls due at each 190 s mark.
        foreach (var (s, k) in new[] { (189, 0), (2, 1), (187, 1), (4, 2) })
        {
            EngineHost.Run(s, .25f);
            Assert.Equal(n + k, GoogleMobileAd.interstitialRequests);
        }
    }
}

public class InventoryBarTests : CoreTest
{
    [Fact]
    public void HiddenInMenuAndListedScenes()
    {
        New("Menu");
        var bar = Game.Inventory.GetComponent<NoInventory>();
        // Checks that the inventory sprites and the three colliders all equal s.
        void Is(bool s) => Assert.All(new[] { bar.inventario.enabled, bar.inventarioItem.enabled, bar.nextItem.GetComponent<Collider2D>().enabled, bar.Menu.GetComponent<Collider2D>().enabled, bar.resplandor.GetComponent<Collider2D>().enabled }, v => Assert.Equal(s, v));
        Is(false);
        // Build index 2 shows the bar. Each listed index, including 0, hides it again.
        foreach (var i in new[] { 4, 5, 6, 7, 8, 54, 62, 63, 64, 65, 0 })
        {
            Application.LoadLevel(2); Game.Run(.02f);
            Is(true);
            Application.LoadLevel(i); Game.Run(.02f);
            Is(false);
        }
    }
}

public class IntroEndTests : CoreTest
{
    [Fact]
    public void SetsStorySavesAndFades()
    {
        var gc = New("Intro3");
        var i = Add<Intro3>("i"); i.scene = "EntradaCasa"; Game.Run(.02f);
        // ChangeScene sets historia and stores it at once. The scene load follows within 2 s.
        i.ChangeScene();
        Assert.True(gc.historia && ES2.Load<bool>("historia"));
        Game.Run(2f);
        Assert.Equal("EntradaCasa", Scene);
    }
}

public class DayNightTests : CoreTest
{
    static GameObject[] Dark()
    {
        // Activated only after day and night are assigned, like the CoreTest builders.
        var go = Mk("ds"); go.SetActive(false);
        var d = go.AddComponent<DarkSystem>(); d.day = Mk("day"); d.night = Mk("night");
        go.SetActive(true); Game.Run(.02f);
        return new[] { d.day, d.night };
    }

    [Fact]
    public void ActivatesDayOrNight()
    {
        var gc = New();
        Assert.Equal(new[] { true, false }, Dark().Select(g => g.activeSelf));
        // Once SystemDark is saved and the scene replayed, night is active instead of day.
        gc.SystemDark = true; gc.SaveGameStatus();
        P();
        Assert.Equal(new[] { false, true }, Dark().Select(g => g.activeSelf));
    }
}

public class EffectsTests : CoreTest
{
    [Fact]
    public void FlickersBlinksFadesAndRemovesFirefly()
    {
        New();
        var l = Add<Light>("l"); var f = l.gameObject.AddComponent<Flicker>(); f.minIntensity = .5f; f.maxIntensity = 1.5f;
        var bs = Add<tk2dSprite>("b"); bs.gameObject.AddComponent<blinkAlpha>();
        var ts = Add<tk2dSprite>("t"); ts.gameObject.AddComponent<touchzone>();
        var ls = Add<tk2dSprite>("lu"); var lc = ls.gameObject.AddComponent<LuciernagaControl>(); lc.speed = 1;
        var sr = Add<SpriteRenderer>("tf"); sr.color = Color.clear;
        var col = sr.gameObject.AddComponent<BoxCollider2D>(); col.enabled = false;
        var tf = sr.gameObject.AddComponent<TestFade>();
        Game.Run(.02f);
        float t0 = Time.time;
        // randomTime is drawn between 2 and 10 seconds.
        Assert.InRange(lc.randomTime, 2f, 10f);
        var seen = new System.Collections.Generic.HashSet<float>();
        // Over 50 frames of 0.02 s, the light stays in [0.5, 1.5] and takes more than one value.
        // blinkAlpha and touchzone both set alpha to cos(2t)+1, to 4 decimals.
        for (int i = 0; i < 50; i++)
        {
            EngineHost.Frame(.02f);
            Assert.InRange(l.intensity, .5f, 1.5f); seen.Add(l.intensity);
            Assert.Equal(Mathf.Cos(Time.time * 2) + 1, bs.color.a, 4);
            Assert.Equal(Mathf.Cos(Time.time * 2) + 1, ts.color.a, 4);
        }
        Assert.True(seen.Count > 1);
        // At speed 1, the firefly has risen about 1 unit in about 1 s.
        Assert.InRange(ls.transform.position.y, .9f, 1.1f);
        // TestFade is fading in from clear, and its collider stays off until the fade completes.
        Assert.InRange(sr.color.a, .3f, .98f);
        Assert.False(col.enabled);
        // Runs until half a second past randomTime, counted from t0. The firefly is then half
        // faded, and 0.6 s later it is destroyed.
        Game.Run(t0 + lc.randomTime + .5f - Time.time);
        Assert.True(ls);
        Assert.InRange(ls.color.a, .2f, .8f);
        Game.Run(.6f);
        Assert.False(ls);
        // By now the fade-in is complete and the collider is enabled.
        Game.Run(3.5f);
        Assert.True(col.enabled);
        Assert.InRange(sr.color.a, 0f, .1f);
        // FadeOut takes alpha to 0 within 5 s and enables the collider again.
        col.enabled = false; tf.FadeOut();
        Game.Run(5f);
        Assert.True(col.enabled);
        Assert.Equal(0f, sr.color.a);
    }
}

public class GenericPiecesTests : CoreTest
{
    [Fact]
    public void PushesItemOpensDoorAndShowsText()
    {
        New(); var iv = Game.Inventory;
        var k = Mk("cuchillo"); k.AddComponent<AudioSource>();
        var r = k.AddComponent<SpriteRenderer>();
        var pi = k.AddComponent<PushItemController>(); pi.UnitySprite = true; pi.textToShow = "knife";
        var st = Add<ShowText>("st"); st.key = "prefin";
        var d = Mk("door"); d.AddComponent<tk2dUIItem>(); var a = d.AddComponent<AudioSource>();
        var o = d.AddComponent<OpenDoorController>();
        o.audios = new[] { new AudioClip(), new AudioClip() };
        o.Clave = "cuchillo_inventario"; o.scene = "EscenaCuchillo"; o.TextoCosasCerradas = "locked";
        o.SoyUnapuerta = true; o.puerta = Add<tk2dSprite>("p");
        Game.Run(.02f);
        // The second PushItem adds nothing. The first hides the renderer and shows textToShow.
        pi.PushItem(); pi.PushItem();
        Assert.Equal(1, iv.itemsEncontrados);
        Assert.False(r.enabled);
        Assert.Equal("knife", Game.Scroll);
        st.SendMessage("showText");
        Game.Said("prefin");
        // The door sprite starts clear.
        Assert.Equal(Color.clear, o.puerta.color);
        // Runs 0 s, so only the immediate response is checked. With no item selected, the door
        // shows TextoCosasCerradas and loads audios[1].
        Go(d.transform, "FuncionAbrir", 0);
        Assert.Equal("locked", Game.Scroll);
        Assert.Same(o.audios[1], a.clip);
        // With the wrong item, Medallon, selected, the door shows one of the rnd1, rn2 or rnd3
        // terms.
        iv.AddItems(Mk("Medallon")); iv.ActivateObject();
        Go(d.transform, "FuncionAbrir", 0);
        Assert.Contains(Game.Scroll, new[] { Game.Term("rnd1"), Game.Term("rn2"), Game.Term("rnd3") });
        // Selecting the Clave item opens the door. The selection then names Medallon_inventario,
        // the sprite turns white and audios[0] loads. The next tap loads the door's scene.
        iv.SelectObject();
        Go(d.transform, "FuncionAbrir", 0);
        Assert.Equal("Medallon_inventario", iv.items[iv.CurrentSelected].name);
        Game.Used(1);
        Assert.Equal(Color.white, o.puerta.color);
        Assert.Same(o.audios[0], a.clip);
        Go(d.transform, "FuncionAbrir");
        Assert.Equal("EscenaCuchillo", Scene);
    }
}
