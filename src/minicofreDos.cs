/*
 * At Start, shows the sprite only if MedallonManoUsado is set and hides it otherwise; the flag is
 * read only this once.
 */
using UnityEngine;

public class minicofreDos : MonoBehaviour {
private GameController gc;
	// Use this for initialization
	void Start () {
			if (gc == null) {	
			gc = GameObject.Find ("GameController").GetComponent<GameController>();
		}
		if (gc.MedallonManoUsado) 
		{
			GetComponent<tk2dSprite>().color = Color.white;
		}
		else {
			GetComponent<tk2dSprite>().color = Color.clear;
		}
	}
}
