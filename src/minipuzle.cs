/*
 * Handles the cabin entrance from two saved flags. Alphas shows this object's sprite once
 * PuzleDedos is set and the puertacabana sprite once MedallonCabanaUsado is set. EntrarCabana
 * fades into interiorcabana after the medallion is placed, and into SubPuzleCabana before that.
 */
using UnityEngine;

public class minipuzle : MonoBehaviour {
	GameController gc;
	
	Transition transition;
	
	public tk2dSprite puertacabana;
	
	// Use this for initialization
	void Start () {
		if(gc == null)
		{
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}
		
		if(transition == null)
		{
			transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
		}
		
		Alphas();
	}
	void EntrarCabana()
	{
		if(gc.MedallonCabanaUsado){
			transition.sceneToChange = "interiorcabana";
			transition.fadedNow = true;
		}else
		{
			transition.sceneToChange = "SubPuzleCabana";
			transition.fadedNow = true;
		}
	}
	
	void Alphas()
	{
		if(gc.PuzleDedos)
		{
			GetComponent<tk2dSprite>().color = Color.white;
		}else
		{
			GetComponent<tk2dSprite>().color = Color.clear;
		}
		
		if(gc.MedallonCabanaUsado)
		{
			puertacabana.color = Color.white;
		}else
		{
			puertacabana.color = Color.clear;
		}
	}
}
