/*
 * Sets this sprite's and miniOjos' visibility once at start from saved puzzle flags, and lets
 * irPuzle fade to the SubLogic scene while SystemDark is set.
 */
using UnityEngine;
using DG.Tweening;

public class Controlminisprite : MonoBehaviour {


	private GameController gc;
	private Transition transition;
	public tk2dSprite miniOjos;


	void Start () {
		
		if (gc == null)
		{        
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}
		if(transition == null)
		{
			transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
		}
							
		
		// Color.clear hides a tk2d sprite through zero alpha, while white shows its art unchanged.
		if (gc.PuzleVistas) {
			
			GetComponent<tk2dSprite> ().color = Color.white;
		} 
		else 
		{
			
			GetComponent<tk2dSprite> ().color = Color.clear;
		}


		if (gc.PuzleOjos) 
		{
			
			miniOjos.color = Color.clear;
		}
		else
		{	
			
			miniOjos.color = Color.white;
		}
		
	}
	


	void irPuzle()
	{
		if(gc.SystemDark)
		{
			transition.sceneToChange = "SubLogic";
			transition.fadedNow = true;
		
		}
	}
}
