/*
 * Lets the player place four element pieces (sea, earth, fire and an air stone) from the
 * inventory, each recorded by its own GameController flag. Each Poner method checks the selected
 * inventory item and highlight. The right item is consumed and saved, a wrong item gives a random
 * hint, and no item gives a "missing elements" hint. PulsarBoton checks that all four flags are
 * set, saves FullElement and fades to "dentrotemplofinal" after one second. Alphas makes each
 * placed element's sprite visible.
 */
using UnityEngine;
using System.Collections;
using I2.Loc;

public class PonerElementos : MonoBehaviour {
	
	private GameController gc;
	private InventoryController iv;
	private TextController hintController;
	public tk2dSprite fuego;
	public tk2dSprite agua;
	public tk2dSprite aire;
	public tk2dSprite tierra;
	private Transition transition;
	/// <summary>
	/// Alphas reads gc, so gc must be found before Alphas is called at the end of Start.
	/// </summary>
	void Start () {
		gc = GameObject.Find ("GameController").GetComponent<GameController> ();
		iv = InventoryController._instance;
		if (hintController == null) {
			hintController = GameObject.FindGameObjectWithTag ("Pergamino").GetComponent<TextController> ();
		}
		if (transition == null) {
			transition = GameObject.FindGameObjectWithTag ("Fader").GetComponent<Transition> ();
		}
		Alphas ();
	}
	
	void PonerAgua(){
		// Matches on the exact inventory GameObject name, and only while the sea piece has not
		// been placed.
		if (iv.items [iv.CurrentSelected].name == "pieza_mar_inventario" && iv.activateHighLight && !gc.PiezaMarUsada) {
			// The found-item count is decremented before removal, and the selection is moved to
			// that new count, as in the other three methods.
			iv.itemsEncontrados--;
			iv.items.RemoveAt (iv.CurrentSelected);
			iv.CurrentSelected = iv.itemsEncontrados;
			iv.activateHighLight = false;
			iv.Resplandor.enabled = false;
			gc.PiezaMarUsada = true;
			// Flag and inventory are saved together, then Alphas shows the newly placed sprite at
			// once.
			gc.SaveGameStatus ();
			iv.SaveInventory ();
			Alphas ();
			// All four placement methods play their sound from the aire sprite's AudioSource.
			aire.GetComponent<AudioSource> ().Play ();
		} else if (iv.items [iv.CurrentSelected].name != "pieza_mar_inventario" && iv.activateHighLight && !gc.PiezaMarUsada) {
			// Random.Range(0, 3) returns 0, 1 or 2, and each value selects one of the three
			// wrong-item hints.
			int rnd = UnityEngine.Random.Range (0, 3); 
			if (rnd == 0) {
				hintController.ShowHints (LocalizationManager.GetTermTranslation ("rnd1", false));
			} else if (rnd == 1) {
				hintController.ShowHints (LocalizationManager.GetTermTranslation ("rn2", false));
			} else if (rnd == 2) {
				hintController.ShowHints (LocalizationManager.GetTermTranslation ("rnd3", false));
			}
			iv.activateHighLight = false;
			iv.Resplandor.enabled = false;
		} else if(!gc.PiezaMarUsada){
			hintController.ShowHints (LocalizationManager.GetTermTranslation ("faltaelementos", false));
		}
	}

	/// <summary>
	/// Works like PonerAgua, keyed on "pieza_tierra_inventario" and PiezaTierraUsada.
	/// </summary>
	void PonerTierra(){
		if (iv.items [iv.CurrentSelected].name == "pieza_tierra_inventario" && iv.activateHighLight && !gc.PiezaTierraUsada) {
			iv.itemsEncontrados--;
			iv.items.RemoveAt (iv.CurrentSelected);
			iv.CurrentSelected = iv.itemsEncontrados;
			iv.activateHighLight = false;
			iv.Resplandor.enabled = false;
			gc.PiezaTierraUsada = true;
			gc.SaveGameStatus ();
			iv.SaveInventory ();
			Alphas ();
			aire.GetComponent<AudioSource> ().Play ();
		} else if (iv.items [iv.CurrentSelected].name != "pieza_tierra_inventario" && iv.activateHighLight && !gc.PiezaTierraUsada) {
			int rnd = UnityEngine.Random.Range (0, 3); 
			if (rnd == 0) {
				hintController.ShowHints (LocalizationManager.GetTermTranslation ("rnd1", false));
			} else if (rnd == 1) {
				hintController.ShowHints (LocalizationManager.GetTermTranslation ("rn2", false));
			} else if (rnd == 2) {
				hintController.ShowHints (LocalizationManager.GetTermTranslation ("rnd3", false));
			}
			iv.activateHighLight = false;
			iv.Resplandor.enabled = false;
		} else if(!gc.PiezaTierraUsada){
			hintController.ShowHints (LocalizationManager.GetTermTranslation ("faltaelementos", false));
		}
	}

	/// <summary>
	/// Works like PonerAgua, keyed on "pieza_fuego_inventario" and PiezaFuegoUsada.
	/// </summary>
	void PonerFuego(){
		if (iv.items [iv.CurrentSelected].name == "pieza_fuego_inventario" && iv.activateHighLight && !gc.PiezaFuegoUsada) {
			iv.itemsEncontrados--;
			iv.items.RemoveAt (iv.CurrentSelected);
			iv.CurrentSelected = iv.itemsEncontrados;
			iv.activateHighLight = false;
			iv.Resplandor.enabled = false;
			gc.PiezaFuegoUsada = true;
			gc.SaveGameStatus ();
			iv.SaveInventory ();
			Alphas ();
			aire.GetComponent<AudioSource> ().Play ();
		} else if (iv.items [iv.CurrentSelected].name != "pieza_fuego_inventario" && iv.activateHighLight && !gc.PiezaFuegoUsada) {
			int rnd = UnityEngine.Random.Range (0, 3); 
			if (rnd == 0) {
				hintController.ShowHints (LocalizationManager.GetTermTranslation ("rnd1", false));
			} else if (rnd == 1) {
				hintController.ShowHints (LocalizationManager.GetTermTranslation ("rn2", false));
			} else if (rnd == 2) {
				hintController.ShowHints (LocalizationManager.GetTermTranslation ("rnd3", false));
			}
			iv.activateHighLight = false;
			iv.Resplandor.enabled = false;
		} else if(!gc.PiezaFuegoUsada){
			hintController.ShowHints (LocalizationManager.GetTermTranslation ("faltaelementos", false));
		}
	}

	/// <summary>
	/// Works like PonerAgua, but the item name starts with "piedra" rather than "pieza" and must
	/// match the inventory object exactly.
	/// </summary>
	void PonerAire(){
		if (iv.items [iv.CurrentSelected].name == "piedra_aire_inventario" && iv.activateHighLight && !gc.PiedraAireUsada) {
			iv.itemsEncontrados--;
			iv.items.RemoveAt (iv.CurrentSelected);
			iv.CurrentSelected = iv.itemsEncontrados;
			iv.activateHighLight = false;
			iv.Resplandor.enabled = false;
			gc.PiedraAireUsada = true;
			gc.SaveGameStatus ();
			iv.SaveInventory ();
			Alphas ();
			aire.GetComponent<AudioSource> ().Play ();
		} else if (iv.items [iv.CurrentSelected].name != "piedra_aire_inventario" && iv.activateHighLight && !gc.PiedraAireUsada) {
			int rnd = UnityEngine.Random.Range (0, 3); 
			if (rnd == 0) {
				hintController.ShowHints (LocalizationManager.GetTermTranslation ("rnd1", false));
			} else if (rnd == 1) {
				hintController.ShowHints (LocalizationManager.GetTermTranslation ("rn2", false));
			} else if (rnd == 2) {
				hintController.ShowHints (LocalizationManager.GetTermTranslation ("rnd3", false));
			}
			iv.activateHighLight = false;
			iv.Resplandor.enabled = false;
		} else if(!gc.PiedraAireUsada){
			hintController.ShowHints (LocalizationManager.GetTermTranslation ("faltaelementos", false));
		}
	}

	void PulsarBoton(){
		// All four placement flags are required. Three of four, for example, only gives the
		// "aunno" hint.
		if (gc.PiezaMarUsada && gc.PiezaTierraUsada && gc.PiezaFuegoUsada && gc.PiedraAireUsada) {
			// FullElement is saved at once, before the one-second delay and the scene change.
			gc.FullElement = true;
			gc.SaveGameStatus ();
			StartCoroutine (wait ());
		} else {
			hintController.ShowHints (LocalizationManager.GetTermTranslation ("aunno", false));
		}
	}

	/// <summary>
	/// Sets the target scene, then raises fadedNow, which the Transition component acts on.
	/// </summary>
	IEnumerator wait(){
		yield return new WaitForSeconds (1);
		transition.sceneToChange = "dentrotemplofinal";
		transition.fadedNow = true;
	}

	/// <summary>
	/// Each element sprite is fully visible when its flag is set and transparent otherwise.
	/// </summary>
	void Alphas(){
		if (gc.PiezaMarUsada) {
			agua.color = Color.white;
		} else {
			agua.color = Color.clear;
		}
		if (gc.PiezaTierraUsada) {
			tierra.color = Color.white;
		} else {
			tierra.color = Color.clear;
		}
		if (gc.PiezaFuegoUsada) {
			fuego.color = Color.white;
		} else {
			fuego.color = Color.clear;
		}
		if (gc.PiedraAireUsada) {
			aire.color = Color.white;
		} else {
			aire.color = Color.clear;
		}
	}

}
