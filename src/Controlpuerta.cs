/*
 * Manages a temple door. Once the floor puzzle has set ShakeNow, Start shakes the camera and then
 * recentres it, and it may show a guide. Entrar opens the next scene only when PuzleTubos is set
 * and ShakeNow is not. IraPuzle opens the floor puzzle while it is unsolved, and Alphas shows a
 * sprite for each solved puzzle.
 */
using UnityEngine;
using DG.Tweening;
using I2.Loc;

public class Controlpuerta : MonoBehaviour {
	private GameController gc;
	private TextController hintController;
	private Transition transition;
	public GameObject camera;
	public tk2dSprite resuelto;
	// Use this for initialization


	void Awake()
	{
		if (gc == null) {	
			gc = GameObject.Find ("GameController").GetComponent<GameController>();
		}
		if (hintController == null) {	
			hintController = GameObject.FindGameObjectWithTag ("Pergamino").GetComponent<TextController>();
		}
		if (transition == null) {	
			transition = GameObject.FindGameObjectWithTag ("Fader").GetComponent<Transition>();
		}
	}

	void Start()
	{
			if (gc.ShakeNow){
				// The shake lasts 5 seconds with strength 15, vibrato 10 and randomness 45;
				// Personaje runs only when it ends.
				camera.transform.DOShakePosition (5f,15f,10,45,false).OnComplete(Personaje);
				GetComponent<AudioSource>().Play ();
			}
		Alphas ();
	}
	void Personaje(){
		camera.transform.DOMove(new Vector3(0f,0f,-10f),0.5f,false);
		if (gc.Guide4 == false) {
					GuiaController.ShowGuide(LocalizationManager.GetTermTranslation ("Guide4"));
				}
		
	}

	/// <summary>
	/// Adds a Teblar entry to the component's Inspector context menu, so the shake can be tried by
	/// hand.
	/// </summary>
	[ContextMenu("Teblar")]
	void Temblor()
	{
		camera.transform.DOShakePosition (5f,15f,10,45,false);
	}
	void Entrar()
	{
		if (gc.PuzleTubos) {
			if(!gc.ShakeNow)
			{
				transition.sceneToChange = "hab1templo2";
				transition.fadedNow = true;
			}
		} else {
			hintController.ShowHints (LocalizationManager.GetTermTranslation ("porton"));
		}
	}

	void IraPuzle()
	{
		if (gc.PuzleSuelo == false) {
			transition.sceneToChange = "SubPuzleSuelo";
			transition.fadedNow = true;
		}
	}
	void Alphas()
	{
		if (gc.PuzleTubos) {
			GetComponent<tk2dSprite>().color = Color.white;
		} else {
			GetComponent<tk2dSprite>().color = Color.clear;
		}
		if(gc.PuzleSuelo == false)
		{
			resuelto.color = Color.clear;
		} else {
			resuelto.color = Color.white;
		}
	}

}
