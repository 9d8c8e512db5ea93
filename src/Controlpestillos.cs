/*
 * Runs an ordered latch puzzle. A click on a latch tagged pestillos is accepted only if its number
 * matches the next entry of solution. A correct click slides the latch to puesto and advances
 * control. A wrong click resets control to 0 and tweens every latch back to startPos. After the
 * last correct click circulo slides away and PuzlePestillos is saved. Only when that slide ends
 * does puedo let CogerAire add this object to the inventory and save PiedraAire. Alphas rebuilds
 * the solved layout on load.
 */
using UnityEngine;
using DG.Tweening;

public class Controlpestillos : MonoBehaviour {
	
	private TextController hintController;
	private GameController gc;
	private InventoryController iv;
	private Transition transition;
	bool puedo;
	public GameObject circulo;

	/// <summary>
	/// control indexes this array as the number the next clicked latch must have; for example, with
	/// control at 2 only a latch whose myNumber is 7 is accepted.
	/// </summary>
	int[] solution = {2,5,7,1,4,6,3,8};
	GameObject[] pestillos = new GameObject[0];
	int control;
	

	void Start () {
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
		pestillos = GameObject.FindGameObjectsWithTag ("pestillos");
		Alphas ();
	}
	

	void ControlPieza (tk2dUIItem source)
	{
		if (!gc.PuzlePestillos) {

			if (solution [control] == source.GetComponent<QuenumeroPestillo> ().myNumber) {
				source.GetComponent<AudioSource> ().Play ();
				control += 1;
				source.transform.DOMove (source.GetComponent<QuenumeroPestillo> ().puesto, 0.5f);
				// solution has eight entries, so a count of 8 means every click matched in order.
				if (control == 8) {
					Abrir ();
					circulo.GetComponent<AudioSource> ().Play ();
					gc.PuzlePestillos = true;
					gc.SaveGameStatus ();
					Debug.Log ("Resuelto");
				}
			} else {

				control = 0;
				foreach (GameObject pestillo in pestillos) {
					pestillo.transform.DOMove (pestillo.GetComponent<QuenumeroPestillo> ().startPos, 0.5f);
				}
				Debug.Log ("MAL");
			}
		}
	}

	void CogerAire()
	{
		if (!gc.PiedraAire && gc.PuzlePestillos && puedo) {
			
			iv.AddItems(gameObject);
			GetComponent<AudioSource>().Play();
			GetComponent<tk2dSprite>().color = Color.clear;
			gc.PiedraAire = true;
			gc.SaveGameStatus();
			
		}
	}

	void Abrir()
	{
		circulo.transform.DOMoveX (-545, 1).SetEase(Ease.Linear).OnComplete (() => puedocoger());
	}
	void puedocoger(){

		puedo = true;
	}

	void Alphas(){
		
		if (gc.PuzlePestillos) {
	
			puedo = true;
			circulo.transform.position = new Vector3(-545,0,0);
			foreach (GameObject pestillo in pestillos) {
				pestillo.transform.position = pestillo.GetComponent<QuenumeroPestillo>().puesto;
			}
		}
		if (gc.PiedraAire) 
		{
			GetComponent<tk2dSprite>().color = Color.clear;
			
		}
		else
		{
			GetComponent<tk2dSprite>().color = Color.white;
		}
		
	}
	
}
