/*
 * Holds the game's progress state in one persistent component and moves it to and from the ES2
 * store under fixed string keys. Awake keeps the first instance alive across scene loads and
 * destroys later copies, and the static _controller accessor hands that instance to other code.
 * Gameplay code reads and writes the flags through the properties and public fields, then calls
 * SaveGameStatus to write them all. LoadGameStatus pulls stored values back at Start and again
 * after every scene load. Each scene load other than build indices 0, 7 and 8 also records that
 * index as controlScenes and saves it.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Only one instance is kept at a time: Awake and the static accessor both point controller at a
/// live component, and all progress state lives on that instance rather than in static fields.
/// </summary>
public class GameController : MonoBehaviour
{
    /// <summary>
    /// The one live instance, shared by Awake and the _controller accessor. It stays null until one
    /// of them runs, and any copy that finds it already set destroys itself.
    /// </summary>
    private static GameController controller;

    /// <summary>
    /// Serialized private backing fields, visible in the Inspector, each holding one piece of
    /// progress. Their Inspector values are the defaults kept whenever LoadGameStatus finds no
    /// stored key for them. Each has a pass-through property below, and all except _controlScenes
    /// are written by SaveGameStatus.
    /// </summary>
    [SerializeField] private bool _historia;
    /// <summary>
    /// Build index of the last recorded scene. OnLevelWasLoaded saves it under "controlScenes"
    /// rather than SaveGameStatus doing so, so saving progress does not touch it.
    /// </summary>
    [SerializeField] private int _controlScenes;
    [SerializeField] private bool _ramas;
    [SerializeField] private bool _cuchillo;
    [SerializeField] private bool _puzleVista;
    [SerializeField] private bool _medallon1;
    [SerializeField] private bool _medallon1Usado;
    [SerializeField] private bool _minijuego;
    [SerializeField] private bool _correa;
    [SerializeField] private bool _puertaAvion;
    [SerializeField] private bool _patacabra;
    [SerializeField] private bool _correaUsada;
    [SerializeField] private bool _puzlecaras;
    [SerializeField] private bool _puzlededos;
    [SerializeField] private bool _medallonCabanaUsado;
    [SerializeField] private bool _puzleMemory;
    [SerializeField] private bool _piezaPuzle;
    [SerializeField] private bool _piezapuzleUsada;
    [SerializeField] private bool _puzleanillas;
    [SerializeField] private bool _medalloncabana;
    [SerializeField] private bool _llavecofre;
    [SerializeField] private bool _llavecofreusada;
    [SerializeField] private bool _tablas;
    [SerializeField] private bool _tablasUsadas;
    [SerializeField] private bool _puzleCirculos;
    [SerializeField] private bool _palanca;
    [SerializeField] private bool _puntalanza;
    [SerializeField] private bool _piezadibujo;
    [SerializeField] private bool _palancaUsada;
    [SerializeField] private bool _puzleDibujo;
    [SerializeField] private bool _puertajugarreta;
    [SerializeField] private bool _piezadibujousada;
    [SerializeField] private bool _puntalanzausada;
    [SerializeField] private bool _puzlecoordenadas;
    [SerializeField] private bool _prismaticos;
    [SerializeField] private bool _puzletemplo2;
    [SerializeField] private bool _puzleOjos;
    [SerializeField] private bool _espada;
    [SerializeField] private bool _puzletubos;
    [SerializeField] private bool _puzleletras;
    [SerializeField] private bool _espadaUsada;
    [SerializeField] private bool _hacha;
    [SerializeField] private bool _hachausada;
    [SerializeField] private bool _puzleSuelo;
    /// <summary>
    /// Saved and loaded like the progress flags, so its value also carries over between sessions.
    /// </summary>
    [SerializeField] private bool _shakenow;
    [SerializeField] private bool _medallonmano;
    [SerializeField] private bool _medallonmanousado;
    [SerializeField] private bool _puzlefiguras;
    [SerializeField] private bool _llaveFiguras;
    /// <summary>
    /// Exposed as SystemDark and stored under the key "dark", so searching by the property name
    /// will not find its save line.
    /// </summary>
    [SerializeField] private bool _dark;
    [SerializeField] private bool _llaveFigurasUsada;
    [SerializeField] private bool _puzlecuadros;
    [SerializeField] private bool _piezamar;
    [SerializeField] private bool _piezamarusada;
    [SerializeField] private bool _piezatierra;
    [SerializeField] private bool _piezatierrausada;
    [SerializeField] private bool _puzlereja;
    [SerializeField] private bool _piezafuego;
    [SerializeField] private bool _piezafuegousada;
    [SerializeField] private bool _puzlecartel;
    [SerializeField] private bool _piedraaire;
    [SerializeField] private bool _piedraaireusada;
    [SerializeField] private bool _puzlepestillos;
    [SerializeField] private bool _fullelement;
    [SerializeField] private bool _puzleataud;
    /// <summary>
    /// Exposed as PistaReciente and stored under the shorter key "reciente".
    /// </summary>
    [SerializeField] private bool _pistareciente;

    /// <summary>
    /// Plain public fields with no backing property. SaveGameStatus writes them under "guide1" to
    /// "guide9", and LoadGameStatus restores each one only when its key exists.
    /// </summary>
    public bool Guide1, Guide2, Guide3, Guide4, Guide5, Guide6, Guide7, Guide8, Guide9;
    /// <summary>
    /// Persisted as an int under the key "pistaencontrada", which differs from the field name.
    /// Renaming the key means changing the same literal in both SaveGameStatus and LoadGameStatus.
    /// </summary>
    public int pistasEncontradas;
    /// <summary>
    /// Starts as an empty list, so it is not null before any load. LoadGameStatus assigns a new
    /// list from the store, so references taken to the old list stop tracking this field.
    /// </summary>
    public List<string> nombrePistas = new List<string>();

    /// <summary>
    /// Each flag is saved and loaded under its own key, "pista1" to "pista11". These keys are
    /// interleaved with the other keys in both methods rather than grouped.
    /// </summary>
    public bool pista1, pista2, pista3, pista4, pista5, pista6, pista7, pista8, pista9, pista10, pista11;

    /// <summary>
    /// Every property below is a plain get/set over one serialized field with no checks or side
    /// effects. Setting one changes only memory until SaveGameStatus runs.
    /// </summary>
    public bool historia
    {
        get { return _historia; }
        set { _historia = value; }
    }

    public bool Ramas
    {
        get { return _ramas; }
        set { _ramas = value; }
    }

    public bool Cuchillo
    {
        get { return _cuchillo; }
        set { _cuchillo = value; }
    }
    /// <summary>
    /// The name differs from its field (_puzleVista), and its key is "puzlevista".
    /// </summary>
    public bool PuzleVistas
    {
        get { return _puzleVista; }
        set { _puzleVista = value; }
    }
    /// <summary>
    /// Lower-case property over _controlScenes. OnLevelWasLoaded writes it, and LoadGameStatus
    /// restores it.
    /// </summary>
    public int controlScenes
    {
        get { return _controlScenes; }
        set { _controlScenes = value; }
    }

    public bool Medallon1
    {
        get { return _medallon1; }
        set { _medallon1 = value; }
    }

    public bool Medallon1Usado
    {
        get { return _medallon1Usado; }
        set { _medallon1Usado = value; }
    }
    public bool MiniJuego
    {
        get { return _minijuego; }
        set { _minijuego = value; }
    }
    public bool Correa
    {
        get { return _correa; }
        set { _correa = value; }
    }
    public bool PuertaAvion
    {
        get { return _puertaAvion; }
        set { _puertaAvion = value; }
    }
    public bool PataCabra
    {
        get { return _patacabra; }
        set { _patacabra = value; }
    }
    public bool CorreaUsada
    {
        get { return _correaUsada; }
        set { _correaUsada = value; }
    }
    public bool PuzleCaras
    {
        get { return _puzlecaras; }
        set { _puzlecaras = value; }
    }

    public bool PuzleDedos
    {
        get { return _puzlededos; }
        set { _puzlededos = value; }
    }
    public bool MedallonCabanaUsado
    {
        get { return _medallonCabanaUsado; }
        set { _medallonCabanaUsado = value; }
    }
    public bool PuzleMemory
    {
        get { return _puzleMemory; }
        set { _puzleMemory = value; }
    }
    public bool PiezaPuzle
    {
        get { return _piezaPuzle; }
        set { _piezaPuzle = value; }
    }
    public bool PiezaPuzleUsada
    {
        get { return _piezapuzleUsada; }
        set { _piezapuzleUsada = value; }
    }
    public bool PuzleAnillas
    {
        get { return _puzleanillas; }
        set { _puzleanillas = value; }
    }
    public bool MedallonCabana
    {
        get { return _medalloncabana; }
        set { _medalloncabana = value; }
    }
    public bool LlaveCofre
    {
        get { return _llavecofre; }
        set { _llavecofre = value; }
    }
    /// <summary>
    /// Its casing differs from LlaveCofre. It is the only accessor for _llavecofreusada.
    /// </summary>
    public bool Llavecofreusada
    {
        get { return _llavecofreusada; }
        set { _llavecofreusada = value; }
    }
    public bool Tablas
    {
        get { return _tablas; }
        set { _tablas = value; }
    }
    public bool TablasUsadas
    {
        get { return _tablasUsadas; }
        set { _tablasUsadas = value; }
    }
    public bool PuzleCirculos
    {
        get { return _puzleCirculos; }
        set { _puzleCirculos = value; }
    }
    public bool Palanca
    {
        get { return _palanca; }
        set { _palanca = value; }
    }
    public bool PuntaLanza
    {
        get { return _puntalanza; }
        set { _puntalanza = value; }
    }
    public bool PiezaDibujo
    {
        get { return _piezadibujo; }
        set { _piezadibujo = value; }
    }
    public bool PalancaUsada
    {
        get { return _palancaUsada; }
        set { _palancaUsada = value; }
    }
    public bool PuzleDibujo
    {
        get { return _puzleDibujo; }
        set { _puzleDibujo = value; }
    }
    public bool PuertaJugarreta
    {
        get { return _puertajugarreta; }
        set { _puertajugarreta = value; }
    }
    public bool PiezaDibujoUsada
    {
        get { return _piezadibujousada; }
        set { _piezadibujousada = value; }
    }
    public bool PuntaLanzaUsada
    {
        get { return _puntalanzausada; }
        set { _puntalanzausada = value; }
    }
    /// <summary>
    /// Backs _puzlecoordenadas and is stored under the abbreviated key "puzlecoor".
    /// </summary>
    public bool PuzleCordenadas
    {
        get { return _puzlecoordenadas; }
        set { _puzlecoordenadas = value; }
    }
    public bool Prismaticos
    {
        get { return _prismaticos; }
        set { _prismaticos = value; }
    }
    public bool PuzleTemplo2
    {
        get { return _puzletemplo2; }
        set { _puzletemplo2 = value; }
    }
    public bool PuzleOjos
    {
        get { return _puzleOjos; }
        set { _puzleOjos = value; }
    }
    public bool Espada
    {
        get { return _espada; }
        set { _espada = value; }
    }
    public bool PuzleTubos
    {
        get { return _puzletubos; }
        set { _puzletubos = value; }
    }
    public bool PuzleLetras
    {
        get { return _puzleletras; }
        set { _puzleletras = value; }
    }
    public bool EspadaUsada
    {
        get { return _espadaUsada; }
        set { _espadaUsada = value; }
    }
    public bool Hacha
    {
        get { return _hacha; }
        set { _hacha = value; }
    }
    public bool HachaUsada
    {
        get { return _hachausada; }
        set { _hachausada = value; }
    }
    public bool PuzleSuelo
    {
        get { return _puzleSuelo; }
        set { _puzleSuelo = value; }
    }
    public bool ShakeNow
    {
        get { return _shakenow; }
        set { _shakenow = value; }
    }
    public bool MedallonMano
    {
        get { return _medallonmano; }
        set { _medallonmano = value; }
    }
    public bool MedallonManoUsado
    {
        get { return _medallonmanousado; }
        set { _medallonmanousado = value; }
    }
    public bool PuzleFiguras
    {
        get { return _puzlefiguras; }
        set { _puzlefiguras = value; }
    }
    public bool LlaveFiguras
    {
        get { return _llaveFiguras; }
        set { _llaveFiguras = value; }
    }
    public bool SystemDark
    {
        get { return _dark; }
        set { _dark = value; }
    }
    public bool LlaveFigurasUsada
    {
        get { return _llaveFigurasUsada; }
        set { _llaveFigurasUsada = value; }
    }
    /// <summary>
    /// Singular name over _puzlecuadros, which is stored as "puzlecuadros".
    /// </summary>
    public bool PuzleCuadro
    {
        get { return _puzlecuadros; }
        set { _puzlecuadros = value; }
    }
    public bool PiezaMar
    {
        get { return _piezamar; }
        set { _piezamar = value; }
    }
    public bool PiezaMarUsada
    {
        get { return _piezamarusada; }
        set { _piezamarusada = value; }
    }
    public bool PiezaTierra
    {
        get { return _piezatierra; }
        set { _piezatierra = value; }
    }
    public bool PiezaTierraUsada
    {
        get { return _piezatierrausada; }
        set { _piezatierrausada = value; }
    }
    public bool PuzleReja
    {
        get { return _puzlereja; }
        set { _puzlereja = value; }
    }
    public bool PiezaFuego
    {
        get { return _piezafuego; }
        set { _piezafuego = value; }
    }
    public bool PiezaFuegoUsada
    {
        get { return _piezafuegousada; }
        set { _piezafuegousada = value; }
    }
    public bool PuzleCartel
    {
        get { return _puzlecartel; }
        set { _puzlecartel = value; }
    }
    public bool PiedraAire
    {
        get { return _piedraaire; }
        set { _piedraaire = value; }
    }
    public bool PiedraAireUsada
    {
        get { return _piedraaireusada; }
        set { _piedraaireusada = value; }
    }
    public bool PuzlePestillos
    {
        get { return _puzlepestillos; }
        set { _puzlepestillos = value; }
    }
    public bool FullElement
    {
        get { return _fullelement; }
        set { _fullelement = value; }
    }
    public bool PuzleAtaud
    {
        get { return _puzleataud; }
        set { _puzleataud = value; }
    }
    public bool PistaReciente
    {
        get { return _pistareciente; }
        set { _pistareciente = value; }
    }
    //LLAMANDO CLASE
    public static GameController _controller
    {
        // Returns the registered instance. If none is registered yet, it searches the loaded
        // scenes for a GameController, registers that one and marks it to survive scene loads, so
        // callers end up with the same kind of persistent object that Awake would register.
        get
        {
            if (controller == null)
            {
                controller = FindObjectOfType<GameController>();
                // Keeps the found object from being unloaded with the next scene, as Awake does
                // for the first instance.
                DontDestroyOnLoad(controller.gameObject);
            }
            return controller;
        }
    }
    /// <summary>
    /// Runs before Start on each instance. The first instance becomes the shared one and is kept
    /// across scene loads. Any later GameController, such as one placed in a scene that is loaded
    /// again, destroys its own game object, so only one set of flags exists.
    /// </summary>
    private void Awake()
    {
        if (controller == null)
        {
            controller = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            if (this != controller)
            {
                // Destroying the whole game object, not just this component, also removes anything
                // else attached to the duplicate.
                Destroy(this.gameObject);
            }
        }
    }
    /// <summary>
    /// Copies stored progress over the Inspector defaults once the instance is set up. Keys not yet
    /// in the store leave those defaults unchanged.
    /// </summary>
    private void Start()
    {
        LoadGameStatus();
    }
    //Guardar la escena en la que estabamos
    void OnLevelWasLoaded(int level)
    {
        // Unity calls this with the build index of the scene just loaded. Indices 0, 7 and 8 are
        // not recorded: loading index 3 sets controlScenes to 3 and saves it, and a later load of
        // index 7 leaves it at 3.
        if (level != 0 && level != 7 && level != 8)
        {
            controlScenes = level;
            // Written straight to the store, so the scene index persists even if SaveGameStatus is
            // never called.
            ES2.Save<int>(_controlScenes, "controlScenes");
        }
        // Runs on every scene load, including the excluded indices, so any flag whose key already
        // exists is overwritten with its stored value. Flags changed in memory but not yet saved
        // revert at the next scene change unless SaveGameStatus is called first.
        LoadGameStatus();
    }

    /// <summary>
    /// Writes every progress flag, the nine guide fields, the eleven pista flags, the clue counter
    /// and the clue-name list to the store, one key each. Every key written here has a matching
    /// Exists/Load pair in LoadGameStatus. The keys are literal strings that must match exactly in
    /// both methods, so adding a flag means adding the same key in both places.
    /// </summary>
    public void SaveGameStatus()
    {
        ES2.Save<bool>(_historia, "historia");
        ES2.Save<bool>(_ramas, "ramas");
        ES2.Save<bool>(_cuchillo, "cuchillo");
        // The guide flags are public fields, so they are saved directly instead of through a
        // backing field.
        ES2.Save<bool>(Guide1, "guide1");
        ES2.Save<bool>(Guide2, "guide2");
        ES2.Save<bool>(Guide3, "guide3");
        ES2.Save<bool>(Guide4, "guide4");
        ES2.Save<bool>(Guide5, "guide5");
        ES2.Save<bool>(Guide6, "guide6");
        ES2.Save<bool>(Guide7, "guide7");
        ES2.Save<bool>(Guide8, "guide8");
        ES2.Save<bool>(Guide9, "guide9");
        // Stores the whole list under one key. LoadGameStatus reads it back with LoadList rather
        // than Load.
        ES2.Save<string>(nombrePistas, "nombrePistas");
        ES2.Save<bool>(pista1, "pista1");
        ES2.Save<bool>(pista2, "pista2");
        ES2.Save<int>(pistasEncontradas, "pistaencontrada");
        ES2.Save<bool>(_puzleVista, "puzlevista");
        ES2.Save<bool>(_medallon1, "medallon1");
        ES2.Save<bool>(_medallon1Usado, "medallon1Usado");
        ES2.Save<bool>(_minijuego, "minijuego");
        ES2.Save<bool>(_correa, "correa");
        ES2.Save<bool>(_puertaAvion, "puertaavion");
        // The key "Patacabra" starts with a capital letter, unlike every other key here. The load
        // check uses the same spelling.
        ES2.Save<bool>(_patacabra, "Patacabra");
        ES2.Save<bool>(_correaUsada, "correausada");
        ES2.Save<bool>(_puzlecaras, "puzlecaras");
        ES2.Save<bool>(pista3, "pista3");
        ES2.Save<bool>(_puzlededos, "puzlededos");
        ES2.Save<bool>(_medallonCabanaUsado, "medalloncabanausado");
        ES2.Save<bool>(_puzleMemory, "puzlememory");
        ES2.Save<bool>(_piezaPuzle, "piezapuzle");
        ES2.Save<bool>(_piezapuzleUsada, "piezapuzleusada");
        ES2.Save<bool>(_puzleanillas, "puzleanillas");
        ES2.Save<bool>(_medalloncabana, "medalloncabana");
        ES2.Save<bool>(_llavecofre, "llavecofre");
        ES2.Save<bool>(_llavecofreusada, "llavecofreusada");
        ES2.Save<bool>(pista4, "pista4");
        ES2.Save<bool>(_tablas, "tablas");
        ES2.Save<bool>(_tablasUsadas, "tablasusadas");
        ES2.Save<bool>(_puzleCirculos, "puzlecirculos");
        ES2.Save<bool>(_palanca, "palanca");
        ES2.Save<bool>(_puntalanza, "puntalanza");
        ES2.Save<bool>(_piezadibujo, "piezadibujo");
        ES2.Save<bool>(_palancaUsada, "palancausada");
        ES2.Save<bool>(_puzleDibujo, "puzledibujo");
        ES2.Save<bool>(_puertajugarreta, "puertajugarreta");
        ES2.Save<bool>(_piezadibujousada, "piezadibujousada");
        ES2.Save<bool>(_puntalanzausada, "puntalanzausada");
        ES2.Save<bool>(pista5, "pista5");
        ES2.Save<bool>(_puzlecoordenadas, "puzlecoor");
        ES2.Save<bool>(_prismaticos, "prismaticos");
        ES2.Save<bool>(pista6, "pista6");
        ES2.Save<bool>(pista7, "pista7");
        ES2.Save<bool>(pista8, "pista8");
        ES2.Save<bool>(_puzleOjos, "puzleojos");
        ES2.Save<bool>(_espada, "espada");
        ES2.Save<bool>(_puzletemplo2, "puzletemplo2");
        ES2.Save<bool>(_puzletubos, "puzletubos");
        ES2.Save<bool>(pista9, "pista9");
        ES2.Save<bool>(_puzleletras, "puzleletras");
        ES2.Save<bool>(_espadaUsada, "espadausada");
        ES2.Save<bool>(_hacha, "hacha");
        ES2.Save<bool>(_hachausada, "hachausada");
        ES2.Save<bool>(_puzleSuelo, "puzlesuelo");
        ES2.Save<bool>(_shakenow, "shakenow");
        ES2.Save<bool>(_medallonmano, "medallonmano");
        ES2.Save<bool>(_medallonmanousado, "medallonmanousado");
        ES2.Save<bool>(_puzlefiguras, "puzlefiguras");
        ES2.Save<bool>(_llaveFiguras, "llavefiguras");
        ES2.Save<bool>(_dark, "dark");
        ES2.Save<bool>(pista10, "pista10");
        ES2.Save<bool>(pista11, "pista11");
        ES2.Save<bool>(_llaveFigurasUsada, "llavefigurasusada");
        ES2.Save<bool>(_puzlecuadros, "puzlecuadros");
        ES2.Save<bool>(_piezamar, "piezamar");
        ES2.Save<bool>(_piezamarusada, "piezamarusada");
        ES2.Save<bool>(_piezatierra, "piezatierra");
        ES2.Save<bool>(_piezatierrausada, "piezatierrausada");
        ES2.Save<bool>(_puzlereja, "puzlereja");
        ES2.Save<bool>(_piezafuego, "piezafuego");
        ES2.Save<bool>(_piezafuegousada, "piezafuegousada");
        ES2.Save<bool>(_puzlecartel, "puzlecartel");
        ES2.Save<bool>(_piedraaire, "piedraaire");
        ES2.Save<bool>(_piedraaireusada, "piedraaireusada");
        ES2.Save<bool>(_puzlepestillos, "puzlepestillos");
        ES2.Save<bool>(_fullelement, "fullelement");
        ES2.Save<bool>(_puzleataud, "puzleataud");
        // The last key written, stored as "reciente" for _pistareciente.
        ES2.Save<bool>(_pistareciente, "reciente");
    }

    /// <summary>
    /// Reads each stored key back into its field, guarding every read with Exists, so a key that
    /// was never saved leaves the current in-memory value in place. It also restores controlScenes,
    /// which only OnLevelWasLoaded saves.
    /// </summary>
    public void LoadGameStatus()
    {
        // Each block follows the same pattern: check Exists, then Load with the type used when
        // saving. That type is bool for the flags, int for the counter and scene index, and a list
        // for the clue names.
        if (ES2.Exists("historia"))
        {
            historia = ES2.Load<bool>("historia");
        }
        // Restored here although SaveGameStatus never writes it. The stored value comes from
        // OnLevelWasLoaded.
        if (ES2.Exists("controlScenes"))
        {
            controlScenes = ES2.Load<int>("controlScenes");
        }
        if (ES2.Exists("ramas"))
        {
            Ramas = ES2.Load<bool>("ramas");
        }
        if (ES2.Exists("cuchillo"))
        {
            Cuchillo = ES2.Load<bool>("cuchillo");
        }
        if (ES2.Exists("guide1"))
        {
            Guide1 = ES2.Load<bool>("guide1");
        }
        if (ES2.Exists("guide2"))
        {
            Guide2 = ES2.Load<bool>("guide2");
        }
        if (ES2.Exists("guide3"))
        {
            Guide3 = ES2.Load<bool>("guide3");
        }
        if (ES2.Exists("guide4"))
        {
            Guide4 = ES2.Load<bool>("guide4");
        }
        if (ES2.Exists("guide5"))
        {
            Guide5 = ES2.Load<bool>("guide5");
        }
        if (ES2.Exists("guide6"))
        {
            Guide6 = ES2.Load<bool>("guide6");
        }
        if (ES2.Exists("guide7"))
        {
            Guide7 = ES2.Load<bool>("guide7");
        }
        if (ES2.Exists("guide8"))
        {
            Guide8 = ES2.Load<bool>("guide8");
        }
        if (ES2.Exists("guide9"))
        {
            Guide9 = ES2.Load<bool>("guide9");
        }
        if (ES2.Exists("nombrePistas"))
        {
            // Replaces the field with the stored list instead of filling the existing one.
            nombrePistas = ES2.LoadList<string>("nombrePistas");
        }
        if (ES2.Exists("pista1"))
        {
            pista1 = ES2.Load<bool>("pista1");
        }
        if (ES2.Exists("pista2"))
        {
            pista2 = ES2.Load<bool>("pista2");
        }
        if (ES2.Exists("pistaencontrada"))
        {
            // The key "pistaencontrada" is singular, while the field is pistasEncontradas.
            pistasEncontradas = ES2.Load<int>("pistaencontrada");
        }
        if (ES2.Exists("puzlevista"))
        {
            PuzleVistas = ES2.Load<bool>("puzlevista");
        }
        if (ES2.Exists("medallon1"))
        {
            Medallon1 = ES2.Load<bool>("medallon1");
        }
        if (ES2.Exists("medallon1Usado"))
        {
            Medallon1Usado = ES2.Load<bool>("medallon1Usado");
        }
        if (ES2.Exists("minijuego"))
        {
            MiniJuego = ES2.Load<bool>("minijuego");
        }
        if (ES2.Exists("correa"))
        {
            Correa = ES2.Load<bool>("correa");
        }
        if (ES2.Exists("puertaavion"))
        {
            PuertaAvion = ES2.Load<bool>("puertaavion");
        }
        // Uses the same capitalized key as the save, since a lower-case spelling here would not
        // match it.
        if (ES2.Exists("Patacabra"))
        {
            PataCabra = ES2.Load<bool>("Patacabra");
        }
        if (ES2.Exists("correausada"))
        {
            CorreaUsada = ES2.Load<bool>("correausada");
        }
        if (ES2.Exists("puzlecaras"))
        {
            PuzleCaras = ES2.Load<bool>("puzlecaras");
        }
        if (ES2.Exists("pista3"))
        {
            pista3 = ES2.Load<bool>("pista3");
        }
        if (ES2.Exists("puzlededos"))
        {
            PuzleDedos = ES2.Load<bool>("puzlededos");
        }
        if (ES2.Exists("medalloncabanausado"))
        {
            MedallonCabanaUsado = ES2.Load<bool>("medalloncabanausado");
        }
        if (ES2.Exists("puzlememory"))
        {
            PuzleMemory = ES2.Load<bool>("puzlememory");
        }
        if (ES2.Exists("piezapuzle"))
        {
            PiezaPuzle = ES2.Load<bool>("piezapuzle");
        }
        if (ES2.Exists("piezapuzleusada"))
        {
            PiezaPuzleUsada = ES2.Load<bool>("piezapuzleusada");
        }
        if (ES2.Exists("puzleanillas"))
        {
            PuzleAnillas = ES2.Load<bool>("puzleanillas");
        }
        if (ES2.Exists("medalloncabana"))
        {
            MedallonCabana = ES2.Load<bool>("medalloncabana");
        }
        if (ES2.Exists("llavecofre"))
        {
            LlaveCofre = ES2.Load<bool>("llavecofre");
        }
        if (ES2.Exists("llavecofreusada"))
        {
            Llavecofreusada = ES2.Load<bool>("llavecofreusada");
        }
        if (ES2.Exists("pista4"))
        {
            pista4 = ES2.Load<bool>("pista4");
        }
        if (ES2.Exists("tablas"))
        {
            Tablas = ES2.Load<bool>("tablas");
        }
        if (ES2.Exists("tablasusadas"))
        {
            TablasUsadas = ES2.Load<bool>("tablasusadas");
        }
        if (ES2.Exists("puzlecirculos"))
        {
            PuzleCirculos = ES2.Load<bool>("puzlecirculos");
        }
        if (ES2.Exists("palanca"))
        {
            Palanca = ES2.Load<bool>("palanca");
        }
        if (ES2.Exists("puntalanza"))
        {
            PuntaLanza = ES2.Load<bool>("puntalanza");
        }
        if (ES2.Exists("piezadibujo"))
        {
            PiezaDibujo = ES2.Load<bool>("piezadibujo");
        }
        if (ES2.Exists("palancausada"))
        {
            PalancaUsada = ES2.Load<bool>("palancausada");
        }
        if (ES2.Exists("puzledibujo"))
        {
            PuzleDibujo = ES2.Load<bool>("puzledibujo");
        }
        if (ES2.Exists("puertajugarreta"))
        {
            PuertaJugarreta = ES2.Load<bool>("puertajugarreta");
        }
        if (ES2.Exists("piezadibujousada"))
        {
            PiezaDibujoUsada = ES2.Load<bool>("piezadibujousada");
        }
        if (ES2.Exists("puntalanzausada"))
        {
            PuntaLanzaUsada = ES2.Load<bool>("puntalanzausada");
        }
        if (ES2.Exists("pista5"))
        {
            pista5 = ES2.Load<bool>("pista5");
        }
        if (ES2.Exists("puzlecoor"))
        {
            // Abbreviated key matching the save of _puzlecoordenadas.
            PuzleCordenadas = ES2.Load<bool>("puzlecoor");
        }
        if (ES2.Exists("prismaticos"))
        {
            Prismaticos = ES2.Load<bool>("prismaticos");
        }
        if (ES2.Exists("pista6"))
        {
            pista6 = ES2.Load<bool>("pista6");
        }
        if (ES2.Exists("puzletemplo2"))
        {
            PuzleTemplo2 = ES2.Load<bool>("puzletemplo2");
        }
        if (ES2.Exists("pista7"))
        {
            pista7 = ES2.Load<bool>("pista7");
        }
        if (ES2.Exists("puzleojos"))
        {
            // The this qualifier changes nothing; it sets the same property that an unqualified
            // call would.
            this.PuzleOjos = ES2.Load<bool>("puzleojos");
        }
        if (ES2.Exists("pista8"))
        {
            pista8 = ES2.Load<bool>("pista8");
        }
        if (ES2.Exists("espada"))
        {
            Espada = ES2.Load<bool>("espada");
        }
        if (ES2.Exists("puzletubos"))
        {
            PuzleTubos = ES2.Load<bool>("puzletubos");
        }
        if (ES2.Exists("pista9"))
        {
            pista9 = ES2.Load<bool>("pista9");
        }
        if (ES2.Exists("puzleletras"))
        {
            PuzleLetras = ES2.Load<bool>("puzleletras");
        }
        if (ES2.Exists("espadausada"))
        {
            EspadaUsada = ES2.Load<bool>("espadausada");
        }
        if (ES2.Exists("hacha"))
        {
            Hacha = ES2.Load<bool>("hacha");
        }
        if (ES2.Exists("hachausada"))
        {
            HachaUsada = ES2.Load<bool>("hachausada");
        }
        if (ES2.Exists("puzlesuelo"))
        {
            PuzleSuelo = ES2.Load<bool>("puzlesuelo");
        }
        if (ES2.Exists("shakenow"))
        {
            ShakeNow = ES2.Load<bool>("shakenow");
        }
        if (ES2.Exists("medallonmano"))
        {
            MedallonMano = ES2.Load<bool>("medallonmano");
        }
        if (ES2.Exists("medallonmanousado"))
        {
            MedallonManoUsado = ES2.Load<bool>("medallonmanousado");
        }
        if (ES2.Exists("puzlefiguras"))
        {
            PuzleFiguras = ES2.Load<bool>("puzlefiguras");
        }
        if (ES2.Exists("llavefiguras"))
        {
            LlaveFiguras = ES2.Load<bool>("llavefiguras");
        }
        if (ES2.Exists("dark"))
        {
            // The key "dark" restores the SystemDark property.
            SystemDark = ES2.Load<bool>("dark");
        }
        if (ES2.Exists("pista10"))
        {
            pista10 = ES2.Load<bool>("pista10");
        }
        if (ES2.Exists("pista11"))
        {
            pista11 = ES2.Load<bool>("pista11");
        }
        if (ES2.Exists("llavefigurasusada"))
        {
            LlaveFigurasUsada = ES2.Load<bool>("llavefigurasusada");
        }
        if (ES2.Exists("puzlecuadros"))
        {
            PuzleCuadro = ES2.Load<bool>("puzlecuadros");
        }
        if (ES2.Exists("piezamar"))
        {
            PiezaMar = ES2.Load<bool>("piezamar");
        }
        if (ES2.Exists("piezamarusada"))
        {
            PiezaMarUsada = ES2.Load<bool>("piezamarusada");
        }
        if (ES2.Exists("piezatierra"))
        {
            PiezaTierra = ES2.Load<bool>("piezatierra");
        }
        if (ES2.Exists("piezatierrausada"))
        {
            PiezaTierraUsada = ES2.Load<bool>("piezatierrausada");
        }
        if (ES2.Exists("puzlereja"))
        {
            PuzleReja = ES2.Load<bool>("puzlereja");
        }
        if (ES2.Exists("piezafuego"))
        {
            PiezaFuego = ES2.Load<bool>("piezafuego");
        }
        if (ES2.Exists("piezafuegousada"))
        {
            PiezaFuegoUsada = ES2.Load<bool>("piezafuegousada");
        }
        if (ES2.Exists("puzlecartel"))
        {
            this.PuzleCartel = ES2.Load<bool>("puzlecartel");
        }
        if (ES2.Exists("piedraaire"))
        {
            PiedraAire = ES2.Load<bool>("piedraaire");
        }
        if (ES2.Exists("piedraaireusada"))
        {
            PiedraAireUsada = ES2.Load<bool>("piedraaireusada");
        }
        if (ES2.Exists("puzlepestillos"))
        {
            PuzlePestillos = ES2.Load<bool>("puzlepestillos");
        }
        if (ES2.Exists("fullelement"))
        {
            FullElement = ES2.Load<bool>("fullelement");
        }
        if (ES2.Exists("puzleataud"))
        {
            PuzleAtaud = ES2.Load<bool>("puzleataud");
        }
        if (ES2.Exists("reciente"))
        {
            // Last restore. The order of these blocks carries no dependency, since each key sets
            // only its own field.
            PistaReciente = ES2.Load<bool>("reciente");
        }
    }



}
