/*
 * Drives the main menu. The Start button shows a localized "Start" or "Continue" depending on
 * whether a story is in progress. It then loads either the intro or the scene matching the saved
 * controlScenes value. The options panel slides in and out with DOTween, and a static flag records
 * while it is open.
 */
using UnityEngine;
using DG.Tweening;

public class ControlMenu : MonoBehaviour {
	public tk2dTextMesh textBotonStart;
	public tk2dTextMesh shadowBotonStart;
	/// <summary>
	/// Static, so other scripts can check whether the options panel is open without a reference to
	/// this menu.
	/// </summary>
	public static bool optionsOnFire = false;
	GameController gc;
	
	public GameObject panelOptions;
	
	void Awake(){
		// Taken from the static controller in Awake so UpdateText in Start can read it.
		// GameController._controller must already be set by then.
		gc = GameController._controller;
	}
	
	// Use this for initialization
	void Start () {
		
		// The mobile ad plugin is initialized once, each time the menu scene starts.
		GoogleMobileAd.Init();
		
		UpdateText();
		
	}
	
	/// <summary>
	/// Public and re-runnable. It fetches the translation for the current language each time.
	/// </summary>
	public void UpdateText () {
		
		
		if(!gc.historia)
		{
			// Both text meshes get the same string so the shadow lines up with the label.
			textBotonStart.text = I2.Loc.LocalizationManager.GetTermTranslation("Start");
			shadowBotonStart.text = textBotonStart.text;
			
		}else if(gc.historia){
			
			textBotonStart.text = I2.Loc.LocalizationManager.GetTermTranslation("Continue");
		}
		
		shadowBotonStart.text = textBotonStart.text;
	}
	
	void Options()
	{
		optionsOnFire = true;
		// Slides the panel to y = 0 over half a second at constant speed.
		panelOptions.transform.DOMoveY(0, 0.5f).SetEase(Ease.Linear);
	}
	void CerrarOpciones()
	{
		optionsOnFire = false;
		// Moves the panel back up to y = 1920 to take it off screen.
		panelOptions.transform.DOMoveY(1920, 0.5f).SetEase(Ease.Linear);
	}
	void OtherGames()
	{
		Application.LoadLevel("OtherGames");
	}
	/// <summary>
	/// With no story in progress this goes to Intro4. Otherwise each saved controlScenes value maps
	/// to one scene name. For example, 24 loads SubPuzleCirculos and 1 loads EntradaCasa. Values 4
	/// to 8, 62 and anything outside 1 to 65 match no branch, so the button then does nothing.
	/// </summary>
	void ButtonStart()
	{
		if(!gc.historia)
		{
			Application.LoadLevel("Intro4");
		}else if(gc.historia){
			if(gc.controlScenes == 1) Application.LoadLevel("EntradaCasa");
			if(gc.controlScenes == 2)Application.LoadLevel("EscenaCuchillo");
			if(gc.controlScenes == 3)Application.LoadLevel("Escenadoscaminos");
			if(gc.controlScenes == 9)Application.LoadLevel("CaminoDerecha");
			if(gc.controlScenes == 10)Application.LoadLevel("vistaplataforma");
			if(gc.controlScenes == 11)Application.LoadLevel("SubPuzleVistaPlataforma");
			if(gc.controlScenes == 12)Application.LoadLevel("CaminoIzq");
			if(gc.controlScenes == 13)Application.LoadLevel("SubPuertatemploizq");
			if(gc.controlScenes == 14)Application.LoadLevel("InteriorTemploIZQ");
			if(gc.controlScenes == 15)Application.LoadLevel("Subpantallajuego");
			if(gc.controlScenes == 16)Application.LoadLevel("pantallacaminoavion");
			if(gc.controlScenes == 17)Application.LoadLevel("interioravion");
			if(gc.controlScenes == 18)Application.LoadLevel("pantallalago");
			if(gc.controlScenes == 19)Application.LoadLevel("SubBarco");
			if(gc.controlScenes == 20)Application.LoadLevel("SubPuzleCaras");
			if(gc.controlScenes == 21)Application.LoadLevel("Templopequeno");
			if(gc.controlScenes == 22)Application.LoadLevel("interiortemplopequeno");
			if(gc.controlScenes == 23)Application.LoadLevel("SubCofre");
			if(gc.controlScenes == 24)Application.LoadLevel("SubPuzleCirculos");
			if(gc.controlScenes == 25)Application.LoadLevel("pantallacabana");
			if(gc.controlScenes == 26)Application.LoadLevel("SubPuzleCabana");
			if(gc.controlScenes == 27)Application.LoadLevel("SubMemory");
			if(gc.controlScenes == 28)Application.LoadLevel("Subtumba");
			if(gc.controlScenes == 29)Application.LoadLevel("interiorcabana");
			if(gc.controlScenes == 30)Application.LoadLevel("pantallapuentes");
			if(gc.controlScenes == 31)Application.LoadLevel("pantallaarbol");
			if(gc.controlScenes == 32)Application.LoadLevel("entradatraseratemploizq");
			if(gc.controlScenes == 33)Application.LoadLevel("SubPuzleDibujo");
			if(gc.controlScenes == 34)Application.LoadLevel("interiorjugarreta");
			if(gc.controlScenes == 35)Application.LoadLevel("SubPuzleAvion");
			if(gc.controlScenes == 36)Application.LoadLevel("SubRoca");
			if(gc.controlScenes == 37)Application.LoadLevel("vistaarbol");
			if(gc.controlScenes == 38)Application.LoadLevel("Subprismaticos");
			if(gc.controlScenes == 39)Application.LoadLevel("Templo2");
			if(gc.controlScenes == 40)Application.LoadLevel("SubPuzleVista2");
			if(gc.controlScenes == 41)Application.LoadLevel("Escena17");
			if(gc.controlScenes == 42)Application.LoadLevel("Habtemplo2izq");
			if(gc.controlScenes == 43)Application.LoadLevel("SubPuzleTubos");
			if(gc.controlScenes == 44)Application.LoadLevel("Subprismaticosfrase");
			if(gc.controlScenes == 45)Application.LoadLevel("templofinal");
			if(gc.controlScenes == 46)Application.LoadLevel("Subpuzlepuerta");
			if(gc.controlScenes == 47)Application.LoadLevel("hab1templo2");
			if(gc.controlScenes == 48)Application.LoadLevel("SubCofre2");
			if(gc.controlScenes == 49)Application.LoadLevel("SubPuzleSuelo");
			if(gc.controlScenes == 50)Application.LoadLevel("SubPuzleFiguras");
			if(gc.controlScenes == 51)Application.LoadLevel("dentrotemplofinal");
			if(gc.controlScenes == 52)Application.LoadLevel("hab1izqfinal");
			if(gc.controlScenes == 53)Application.LoadLevel("Subprismaticosmascara");
			if(gc.controlScenes == 54)Application.LoadLevel("oscuridad");
			if(gc.controlScenes == 55)Application.LoadLevel("Subelementos");
			if(gc.controlScenes == 56)Application.LoadLevel("SubLogic");
			if(gc.controlScenes == 57)Application.LoadLevel("SubCartel");
			if(gc.controlScenes == 58)Application.LoadLevel("Submuro");
			if(gc.controlScenes == 59)Application.LoadLevel("habfinal");
			if(gc.controlScenes == 60)Application.LoadLevel("SubAtaud");
			if(gc.controlScenes == 61)Application.LoadLevel("SubintAtaud");
			if(gc.controlScenes == 63)Application.LoadLevel("Final1");
			if(gc.controlScenes == 64)Application.LoadLevel("Final2");
			if(gc.controlScenes == 65)Application.LoadLevel("prefinal");
		}
	}
	void Facebook()
	{}
	void Twitter()
	{}
}
