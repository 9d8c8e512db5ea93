/*
 * Shows a back button in some scenes and hides it in others, and sends the player from the current
 * scene to a fixed parent scene when pressed. Start finds the scene's Transition fader and the
 * GameController, and both are needed by the later calls. Each frame, Update decides visibility
 * from the loaded level name and the controller's SystemDark flag. BackButton ignores presses
 * while the controller's ShakeNow is set. Otherwise it plays the button's sound, looks up the
 * current scene in a chain of name checks, and hands the target scene to the fader.
 */
using UnityEngine;

public class BackButtonControl : MonoBehaviour
{
	#region Private Variables


	/// <summary>
	/// Fader in the current scene, found by the "Fader" tag; BackButton writes its target scene and
	/// fade flag.
	/// </summary>
	private Transition transition;
	/// <summary>
	/// Shared game state, read for SystemDark in Update and ShakeNow in BackButton; Update
	/// dereferences it every frame, so a scene without an object named "GameController" makes
	/// Update fail.
	/// </summary>
	private GameController gc;
	#endregion

	#region Unity Functions
	/// <summary>
	/// Looks up references only when they are not already set, so a value that is already present
	/// is kept.
	/// </summary>
	void Start()
	{
		if (transition == null) 
		{
			transition = GameObject.FindGameObjectWithTag ("Fader").GetComponent<Transition> ();
		}
		if (gc == null) {
			gc = GameObject.Find ("GameController").GetComponent<GameController> ();
		}
	}


	/// <summary>
	/// Runs every frame, so the button's state follows scene changes without any extra call, at the
	/// cost of string comparisons on each frame.
	/// </summary>
	void Update()
	{
		// Scenes in this list never show the button: the sprite is hidden and the tk2dUIItem is
		// disabled so it can't be tapped either. The comparisons are case-sensitive, which is why
		// both "final2" and "Final2" appear.
		if (Application.loadedLevelName == "EntradaCasa" || Application.loadedLevelName == "Pre-Intro" || Application.loadedLevelName == "Menu" || Application.loadedLevelName == "Opciones" || Application.loadedLevelName == "prefin" || Application.loadedLevelName == "finalparteuno" || Application.loadedLevelName == "final2" || Application.loadedLevelName == "OtherGames" || Application.loadedLevelName == "pistas" || Application.loadedLevelName == "libro"  || Application.loadedLevelName =="interiorjugarreta" || Application.loadedLevelName == "Intro1"  || Application.loadedLevelName == "Intro2" || Application.loadedLevelName == "Intro3" || Application.loadedLevelName == "oscuridad" || Application.loadedLevelName == "Intro4" || Application.loadedLevelName == "Final1" || Application.loadedLevelName == "Final2" || Application.loadedLevelName == "prefinal")
		{
			this.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			this.gameObject.GetComponent<tk2dUIItem> ().enabled = false;
		}
		else
		{
			this.gameObject.GetComponent<SpriteRenderer> ().enabled = true;
			this.gameObject.GetComponent<tk2dUIItem> ().enabled = true;
		}

		// Checked after the block above on purpose: Escenadoscaminos is not in the hidden list, so
		// the else branch turns the button on, and this check then turns it off again in the same
		// frame while SystemDark is set.
		if(gc.SystemDark &&  Application.loadedLevelName == "Escenadoscaminos")
		{
			this.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			this.gameObject.GetComponent<tk2dUIItem> ().enabled = false;
		}
			
	}

	#endregion

	#region Custom Functions



	//Change Back scene from other scenes.
	public void BackButton()
	{
		// While ShakeNow is true a press does nothing at all, with no sound and no scene change.
		if (gc.ShakeNow == false) 
		{
			// The click sound plays for any scene once ShakeNow is false, even one with no entry
			// below, where the press then changes nothing else.
			this.gameObject.GetComponent<AudioSource>().Play();
			// Looked up again here in case BackButton runs before Start has set the field.
			if(transition == null)
			{
				transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
			}

			// Each check maps one scene to the scene one step back. They are separate ifs, but the
			// compared names are all distinct, so at most one branch runs. In every branch the
			// target scene is set first, and then fadedNow is raised. Example chain of presses:
			// SubCofre goes to interiortemplopequeno, then Templopequeno, then CaminoDerecha, then
			// Escenadoscaminos, then EntradaCasa, where the button is hidden.
			if(Application.loadedLevelName == "EscenaCuchillo")
			{
				transition.sceneToChange = "EntradaCasa";
				transition.fadedNow = true;
			}

			if(Application.loadedLevelName == "Escenadoscaminos")
			{
				transition.sceneToChange = "EntradaCasa";
				transition.fadedNow = true;
			}

			if(Application.loadedLevelName == "CaminoDerecha")
			{
				transition.sceneToChange = "Escenadoscaminos";
				transition.fadedNow = true;
			}
			// Two branches below also return to vistaplataforma: pantallalago and SubPuzleVista2.
			// SubLogic does the same further down.
			if(Application.loadedLevelName == "vistaplataforma")
			{
				transition.sceneToChange = "CaminoDerecha";
				transition.fadedNow = true;
			}

			if(Application.loadedLevelName == "SubPuzleVistaPlataforma")
			{
				transition.sceneToChange = "vistaplataforma";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "CaminoIzq")
			{
				transition.sceneToChange = "Escenadoscaminos";
				transition.fadedNow = true;
			}
			
			if(Application.loadedLevelName == "SubPuertatemploizq")
			{
				transition.sceneToChange = "CaminoIzq";
				transition.fadedNow = true;
			}

			if(Application.loadedLevelName == "InteriorTemploIZQ")
			{
				transition.sceneToChange = "SubPuertatemploizq";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "Subpantallajuego")
			{
				transition.sceneToChange = "InteriorTemploIZQ";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "pantallacaminoavion")
			{
				transition.sceneToChange = "CaminoIzq";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "interioravion")
			{
				transition.sceneToChange = "pantallacaminoavion";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "pantallalago")
			{
				transition.sceneToChange = "vistaplataforma";
				transition.fadedNow = true;
			}

			// Both SubBarco and SubRoca return to pantallalago.
			if(Application.loadedLevelName == "SubBarco")
			{
				transition.sceneToChange = "pantallalago";
				transition.fadedNow = true;
			}


			if(Application.loadedLevelName == "SubPuzleCaras")
			{
				transition.sceneToChange = "InteriorTemploIZQ";
				transition.fadedNow = true;
			}

			if(Application.loadedLevelName == "Templopequeno")
			{
				transition.sceneToChange = "CaminoDerecha";
				transition.fadedNow = true;
			}

			
			if(Application.loadedLevelName == "interiortemplopequeno")
			{
				transition.sceneToChange = "Templopequeno";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "SubCofre")
			{
				transition.sceneToChange = "interiortemplopequeno";
				transition.fadedNow = true;
			}

			// This puzzle skips a level and returns straight to CaminoDerecha.
			if(Application.loadedLevelName == "SubPuzleCirculos")
			{
				transition.sceneToChange = "CaminoDerecha";
				transition.fadedNow = true;
			}


			if(Application.loadedLevelName == "pantallacabana")
			{
				transition.sceneToChange = "pantallacaminoavion";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "SubPuzleCabana")
			{
				transition.sceneToChange = "pantallacabana";
				transition.fadedNow = true;
			}

			if(Application.loadedLevelName == "SubMemory")
			{
				transition.sceneToChange = "Escenadoscaminos";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "Subtumba")
			{
				transition.sceneToChange = "interiortemplopequeno";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "interiorcabana")
			{
				transition.sceneToChange = "pantallacabana";
				transition.fadedNow = true;
			}

			if(Application.loadedLevelName == "pantallapuentes")
			{
				transition.sceneToChange = "pantallacabana";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "pantallaarbol")
			{
				transition.sceneToChange = "pantallapuentes";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "entradatraseratemploizq")
			{
				transition.sceneToChange = "pantallacaminoavion";
				transition.fadedNow = true;
			}
			// The target interiorjugarreta is in Update's hidden list, so after this press the
			// button disappears there.
			if(Application.loadedLevelName == "SubPuzleDibujo")
			{
				transition.sceneToChange = "interiorjugarreta";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "SubPuzleAvion")
			{
				transition.sceneToChange = "interioravion";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "SubRoca")
			{
				transition.sceneToChange = "pantallalago";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "vistaarbol")
			{
				transition.sceneToChange = "pantallaarbol";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "Subprismaticos")
			{
				transition.sceneToChange = "vistaarbol";
				transition.fadedNow = true;
			}
			// Templo2 and vistaarbol both go back to pantallaarbol.
			if(Application.loadedLevelName == "Templo2")
			{
				transition.sceneToChange = "pantallaarbol";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "SubPuzleVista2")
			{
				transition.sceneToChange = "vistaplataforma";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "Escena17")
			{
				transition.sceneToChange = "Templo2";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "Habtemplo2izq")
			{
				transition.sceneToChange = "Escena17";
				transition.fadedNow = true;
			}
			
			// Three puzzle scenes return to Habtemplo2izq: SubPuzleTubos, Subprismaticosfrase and
			// SubPuzleFiguras.
			if(Application.loadedLevelName == "SubPuzleTubos")
			{
				transition.sceneToChange = "Habtemplo2izq";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "Subprismaticosfrase")
			{
				transition.sceneToChange = "Habtemplo2izq";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "templofinal")
			{
				transition.sceneToChange = "pantallalago";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "Subpuzlepuerta")
			{
				transition.sceneToChange = "templofinal";
				transition.fadedNow = true;
			}
			
			// Escena17 is the common parent of hab1templo2, Habtemplo2izq and SubPuzleSuelo.
			if(Application.loadedLevelName == "hab1templo2")
			{
				transition.sceneToChange = "Escena17";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "SubCofre2")
			{
				transition.sceneToChange = "hab1templo2";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "SubPuzleSuelo")
			{
				transition.sceneToChange = "Escena17";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "SubPuzleFiguras")
			{
				transition.sceneToChange = "Habtemplo2izq";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "dentrotemplofinal")
			{
				transition.sceneToChange = "templofinal";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "hab1izqfinal")
			{
				transition.sceneToChange = "dentrotemplofinal";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "Subprismaticosmascara")
			{
				transition.sceneToChange = "hab1izqfinal";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "Subelementos")
			{
				transition.sceneToChange = "hab1izqfinal";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "SubLogic")
			{
				transition.sceneToChange = "vistaplataforma";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "SubCartel")
			{
				transition.sceneToChange = "Escenadoscaminos";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "Submuro")
			{
				transition.sceneToChange = "templofinal";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "habfinal")
			{
				transition.sceneToChange = "dentrotemplofinal";
				transition.fadedNow = true;
			}
			// Both coffin scenes, SubAtaud and SubintAtaud, return to habfinal, which in turn goes
			// back to dentrotemplofinal.
			if(Application.loadedLevelName == "SubAtaud")
			{
				transition.sceneToChange = "habfinal";
				transition.fadedNow = true;
			}
			if(Application.loadedLevelName == "SubintAtaud")
			{
				transition.sceneToChange = "habfinal";
				transition.fadedNow = true;
			}
		}
	}
	#endregion
}
