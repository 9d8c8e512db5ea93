/*
 * Runs a latch puzzle. Start finds the controllers and collects every object tagged
 * pestillosataud. Control toggles a clicked latch's abierto flag, tweens it sideways and then
 * calls CheckSolution. CheckSolution returns at the first latch in the wrong state. If none is
 * wrong it marks PuzleAtaud solved, saves, plays the background sound and fades to habfinal two
 * seconds later. Clicks are ignored once PuzleAtaud is set.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Controlataud : MonoBehaviour {

	private TextController hintController;
	private GameController gc;
	private InventoryController iv;
	private Transition transition;

	public GameObject background;

	/// <summary>
	/// Filled once in Start by tag, so only latches present at that moment are checked.
	/// </summary>
	GameObject[] pestillos = new GameObject[0];

	void Start () {

		iv = InventoryController._instance;

		if (gc == null){
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}

		if (hintController == null){
			hintController = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
		}

		if(transition == null){
			transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
		}

		pestillos = GameObject.FindGameObjectsWithTag("pestillosataud");


	}




	/// <summary>
	/// Only sources named derecha or izquierda are toggled and moved, but CheckSolution runs after
	/// any click while the puzzle is unsolved.
	/// </summary>
	void Control(tk2dUIItem source){
		if(gc.PuzleAtaud == false){
			GetComponent<AudioSource>().Play();
			if(source.name == "derecha" ){
				source.GetComponent<Abiertocerrado>().abierto = !source.GetComponent<Abiertocerrado>().abierto;
					if(source.GetComponent<Abiertocerrado>().abierto){
						// Right latches slide to x 362 when open and x 485 when closed, each over
						// half a second. Left latches use -374.5 and -486.5 the same way.
						source.transform.DOMoveX(362, 0.5f); 
					}else{
						source.transform.DOMoveX(485, 0.5f); 
					}

			}else if(source.name == "izquierda"){
				source.GetComponent<Abiertocerrado>().abierto = !source.GetComponent<Abiertocerrado>().abierto;
					if(source.GetComponent<Abiertocerrado>().abierto){
						source.transform.DOMoveX(-374.5f, 0.5f); 
					}else{
						source.transform.DOMoveX(-486.5f, 0.5f); 
					}
			}

			CheckSolution();
		}


	}

	void CheckSolution(){

		// Expected states by quiensoy: 1, 4 and 7 must be closed, and 2, 3, 5, 6 and 8 must be
		// open. A latch with any other quiensoy is never checked. With no tagged latches the loop
		// is skipped and the puzzle counts as solved.
		foreach(GameObject pestillo in pestillos){

			if(pestillo.GetComponent<Abiertocerrado>().quiensoy == 1 && pestillo.GetComponent<Abiertocerrado>().abierto == true){
				return;
			}

			if(pestillo.GetComponent<Abiertocerrado>().quiensoy == 2 && pestillo.GetComponent<Abiertocerrado>().abierto == false){
				return;
			}

			if(pestillo.GetComponent<Abiertocerrado>().quiensoy == 3 && pestillo.GetComponent<Abiertocerrado>().abierto == false){
				return;
			}
			
			if(pestillo.GetComponent<Abiertocerrado>().quiensoy == 4 && pestillo.GetComponent<Abiertocerrado>().abierto == true){
				return;
			}
			
			if(pestillo.GetComponent<Abiertocerrado>().quiensoy == 5 && pestillo.GetComponent<Abiertocerrado>().abierto == false){
				return;
			}
			
			if(pestillo.GetComponent<Abiertocerrado>().quiensoy == 6 && pestillo.GetComponent<Abiertocerrado>().abierto == false){
				return;
			}
			
			if(pestillo.GetComponent<Abiertocerrado>().quiensoy == 7 && pestillo.GetComponent<Abiertocerrado>().abierto == true){
				return;
			}
			
			if(pestillo.GetComponent<Abiertocerrado>().quiensoy == 8 && pestillo.GetComponent<Abiertocerrado>().abierto == false){
				return;
			}
			
		}
		
		Debug.Log("RESUELTO");
		gc.PuzleAtaud = true;
		gc.SaveGameStatus();
		background.GetComponent<AudioSource>().Play();
		StartCoroutine(espera());
	}

	/// <summary>
	/// Waits two seconds of scaled time, so the solve sound can play before the fade to habfinal
	/// starts.
	/// </summary>
	IEnumerator espera(){
		yield return new WaitForSeconds(2);

		transition.sceneToChange = "habfinal";
		transition.fadedNow = true;
	}



}
