/*
 * Routes door clicks by saved progress. PuertaControl fades to Subpuzlepuerta until PuzleLetras is
 * set and to dentrotemplofinal after that. Irapuzle fades to Submuro only while SystemDark is set.
 * Alphas shows the sprite only while PuzleLetras is unset.
 */
using UnityEngine;
using DG.Tweening;

public class controlpuertas : MonoBehaviour {
	private TextController hintController;
	private GameController gc;
	private InventoryController iv;
	private Transition transition;

	/// <summary>
	/// References are resolved in Awake so they exist before Start calls Alphas, which reads gc.
	/// </summary>
	void Awake()
	{
		iv = InventoryController._instance;
		if (gc == null)
		{        
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}
		if(hintController == null)
		{
			hintController= GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
		}
		if(transition == null)
		{
			transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
		}
	}

	void Start () {
	
		Alphas();
	}
	
	void PuertaControl (){

		if (!gc.PuzleLetras){
			transition.sceneToChange = "Subpuzlepuerta";
			transition.fadedNow = true;
		}
		else {
			transition.sceneToChange = "dentrotemplofinal";
			transition.fadedNow = true;
		}

	}
	
	void Irapuzle()
	{
		if (gc.SystemDark) {
			transition.sceneToChange = "Submuro";
			transition.fadedNow = true;
		}

	}
	
	void Alphas() {
		
		if(!gc.PuzleLetras) {
			GetComponent<tk2dSprite>().color = Color.white;
		}
		else
		{
			GetComponent<tk2dSprite>().color = Color.clear;
		}
		
	}
}
