/*
 * Drives a chest that opens when the player uses the hand medallion from the inventory, and that
 * then offers an axe to pick up. AbrirCofre consumes the selected item, sets MedallonManoUsado and
 * saves both game state and inventory. Alphas turns the saved flags into visibility for the chest,
 * its door and the axe, and it runs at Start so a reloaded scene matches. CogerHacha works only
 * after the chest is open, and only once.
 */
using UnityEngine;
using DG.Tweening;
using I2.Loc;

public class ControlCofreDos : MonoBehaviour {
private TextController hintController;
private GameController gc;
private InventoryController iv;
private Transition transition;
public tk2dSprite puerta;
public tk2dSprite hacha;

	void Awake()
	{
			iv = InventoryController._instance;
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

	void Start () {
		Alphas ();
	}
	
	void AbrirCofre()
	{
		// Needs the matching item selected with the highlight on; the highlight is then cleared,
		// so the next tap starts with nothing selected.
		if (iv.items[iv.CurrentSelected].name == "medallon_mano_piedra_inventario" && iv.activateHighLight && gc.MedallonManoUsado == false) {
			iv.itemsEncontrados--;
			iv.items.RemoveAt(iv.CurrentSelected);
			iv.CurrentSelected = iv.itemsEncontrados;
			iv.activateHighLight = false;
			iv.Resplandor.enabled = false;
			gc.MedallonManoUsado = true;
			Alphas ();
			gc.SaveGameStatus();
			iv.SaveInventory();
			GetComponent<AudioSource>().Play();	
		}
		else if (iv.items[iv.CurrentSelected].name != "medallon_mano_piedra_inventario" && iv.activateHighLight && gc.MedallonManoUsado == false)  {
			// Integer Random.Range excludes its upper bound, so x is 0, 1 or 2 and exactly one of
			// the three hints shows.
			int x = Random.Range(0,3);
			if (x == 0){
				hintController.ShowHints(LocalizationManager.GetTermTranslation ("rnd1"));
			}
			else if(x == 1)
			{
				hintController.ShowHints(LocalizationManager.GetTermTranslation ("rn2"));
			}
			else if(x == 2)
			{
				hintController.ShowHints(LocalizationManager.GetTermTranslation ("rnd3"));
			}
			iv.activateHighLight = false;
			iv.Resplandor.enabled = false;
		}
		else if (gc.MedallonManoUsado == false)  {
			hintController.ShowHints(LocalizationManager.GetTermTranslation ("abrircofre2"));
		}
	}
	void Alphas()
	{
		if (gc.MedallonManoUsado) 
	{
			GetComponent<tk2dSprite>().color = Color.white;
			puerta.color = Color.white;
			if(gc.Hacha == false)
			{
				hacha.color = Color.white;
			}
			else
			{
				hacha.color = Color.clear;
			}

		}
		else {
			GetComponent<tk2dSprite>().color = Color.clear;
			hacha.color = Color.clear;
			puerta.color = Color.clear;
		}
	
	}
	void CogerHacha()
	{
		if (gc.Hacha == false && gc.MedallonManoUsado == true) 
			{
				iv.AddItems(hacha.gameObject);
				hacha.GetComponent<AudioSource>().Play ();
			hacha.color = Color.clear;
			gc.Hacha = true;
			gc.SaveGameStatus();
			}
	}
}
