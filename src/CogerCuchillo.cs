/*
 * Lets the player pick up a knife once: the pickup adds this object to the inventory, plays its
 * sound, hides the sprite and saves the Cuchillo flag, which Start reads to keep the knife hidden
 * later.
 */
using UnityEngine;

public class CogerCuchillo : MonoBehaviour {
private TextController hintController;
private GameController gc;
private InventoryController iv;

		void Awake()
	{
			if (gc == null) {	
		gc = GameObject.Find ("GameController").GetComponent<GameController>();
	}
			if (hintController == null) {	
			hintController = GameObject.FindGameObjectWithTag ("Pergamino").GetComponent<TextController>();
		}
		iv = InventoryController._instance;
	}

	void Start()
	{
		ControlCuchillo();
	}
	
	void CogerCuchilloAhora()
	{
		// The flag check makes repeat taps do nothing after the pickup.
		if (gc.Cuchillo == false) 
			{
				iv.AddItems(gameObject);
				GetComponent<AudioSource>().Play ();
			GetComponent<tk2dSprite>().color = Color.clear;
			gc.Cuchillo = true;
			gc.SaveGameStatus();
			}
	}

	void ControlCuchillo()
	{
		if (gc.Cuchillo) {
			GetComponent<tk2dSprite>().color = Color.clear;
		} else {
			GetComponent<tk2dSprite>().color = Color.white;
		}
	}
}
