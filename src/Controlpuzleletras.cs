/*
 * Runs a nine-slot letter puzzle. Each click on an item named Letra1 to Letra9 advances that
 * slot's index through the seven-entry myLetter cycle and shows the matching sprite. CheckSolution
 * then compares all nine indices with a fixed code. A match saves PuzleLetras and, after a
 * one-second coroutine wait, fades to templofinal. Once PuzleLetras is set, clicks do nothing.
 */
using UnityEngine;
using System.Collections;

public class Controlpuzleletras : MonoBehaviour {
	
	private TextController hintController;
	private GameController gc;
	private InventoryController iv;
	private Transition transition;
	public tk2dSprite letra1;
	public tk2dSprite letra2;
	public tk2dSprite letra3;
	public tk2dSprite letra4;
	public tk2dSprite letra5;
	public tk2dSprite letra6;
	public tk2dSprite letra7;
	public tk2dSprite letra8;
	public tk2dSprite letra9;
	public int l1;
	public int l2;
	public int l3;
	public int l4;
	public int l5;
	public int l6;
	public int l7;
	public int l8;
	public int l9;



	/// <summary>
	/// Each of l1 to l9 indexes this array and wraps from 6 back to 0, so every slot cycles through
	/// all seven sprite names.
	/// </summary>
	string[] myLetter = {"Letra_I","Letra_K","Letra_L","Letra_A","Letra_T","Letra_N","Letra_U"};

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
	
	
	

	void ControlPuzle(tk2dUIItem source)
	{

		if (gc.PuzleLetras == false) {
			GetComponent<AudioSource> ().Play ();

			if (source.name == "Letra1") {
				// For example, l1 at 6 becomes 7, is reset to 0, and shows myLetter[0] again.
				l1 += 1;
				if (l1 == 7) {
					l1 = 0;
				}
				letra1.SetSprite (myLetter [l1]);
			}
			if (source.name == "Letra2") {
				l2 += 1;
				if (l2 == 7) {
					l2 = 0;
				}
				letra2.SetSprite (myLetter [l2]);
			}
			if (source.name == "Letra3") {
				l3 += 1;
				if (l3 == 7) {
					l3 = 0;
				}
				letra3.SetSprite (myLetter [l3]);
			}
			if (source.name == "Letra4") {
				l4 += 1;
				if (l4 == 7) {
					l4 = 0;
				}
				letra4.SetSprite (myLetter [l4]);
			}
			if (source.name == "Letra5") {
				l5 += 1;
				if (l5 == 7) {
					l5 = 0;
				}
				letra5.SetSprite (myLetter [l5]);
			}
			if (source.name == "Letra6") {
				l6 += 1;
				if (l6 == 7) {
					l6 = 0;
				}
				letra6.SetSprite (myLetter [l6]);
			}
			if (source.name == "Letra7") {
				l7 += 1;
				if (l7 == 7) {
					l7 = 0;
				}
				letra7.SetSprite (myLetter [l7]);
			}
			if (source.name == "Letra8") {
				l8 += 1;
				if (l8 == 7) {
					l8 = 0;
				}
				letra8.SetSprite (myLetter [l8]);
			}
			if (source.name == "Letra9") {
				l9 += 1;
				if (l9 == 7) {
					l9 = 0;
				}
				letra9.SetSprite (myLetter [l9]);
			}
			CheckSolution ();
		}

	}

	void CheckSolution()
	{
		// All nine indices must match at once; since the check follows every accepted click, the
		// click that completes the code triggers it.
		if(l1 == 4 && l2 == 3 && l3 == 3 && l4 == 5 && l5 == 0 && l6 == 2 && l7 == 1 && l8 == 6 && l9 == 5)
		{
			gc.PuzleLetras = true;
			gc.SaveGameStatus();
			StartCoroutine(changeScene());
		}

	}
	/// <summary>
	/// The one-second wait delays the scene fade after the final click.
	/// </summary>
	IEnumerator changeScene()
	{
		yield return new WaitForSeconds(1);
		transition.sceneToChange = "templofinal";
		transition.fadedNow = true;
	}
}
