/*
 * Lets the player pick up two items, this object and the tablas sprite. Start gathers the
 * inventory and GameController, then Alphas hides any item whose GameController flag is already
 * set. Each pickup adds the object to the inventory, plays the sound, hides the sprite, sets the
 * flag and saves.
 */
using UnityEngine;

public class CogerLlave : MonoBehaviour {
	InventoryController iv;
	GameController gc;
	TextController hintController;
	
	public tk2dSprite tablas;
	
	// Use this for initialization
	void Start () {
		if(hintController == null)
		{
			hintController = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
		}
		
		iv = InventoryController._instance;
		
		if(gc == null)
		{
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}
		
		Alphas();
	
	}
	
	void CogerPatacabra()
	{
		// The flag check keeps a second tap from adding the item to the inventory twice.
		if(!gc.LlaveCofre){
			iv.AddItems(gameObject);
			GetComponent<AudioSource>().Play();
			GetComponent<tk2dSprite>().color = Color.clear;
			gc.LlaveCofre = true;
			gc.SaveGameStatus();
		}
	}
	
	void CogerTablas()
	{
		if(!gc.Tablas){
			iv.AddItems(tablas.gameObject);
			GetComponent<AudioSource>().Play();
			tablas.color = Color.clear;
			gc.Tablas = true;
			gc.SaveGameStatus();
		}
	}
	
	void Alphas()
	{
		if(!gc.LlaveCofre){
			GetComponent<tk2dSprite>().color = Color.white;
		}else
		{
			GetComponent<tk2dSprite>().color = Color.clear;
		}
	
		if(!gc.Tablas){
			tablas.color = Color.white;
		}else
		{
			tablas.color = Color.clear;
		}
	}
}
