/*
 * Handles clicks on a spot that needs the tablas_arbol_inventario item. Awake finds the inventory,
 * game controller, hint scroll and fader. Alphas shows the sprite only once TablasUsadas is set.
 * PonerTablas branches on the selected item and the highlight flag: it consumes the item, gives a
 * random wrong-item hint, asks for the item, or changes scene.
 */
using UnityEngine;

public class ControlTablas : MonoBehaviour {

	private TextController hintController;
	private GameController gc;
	private InventoryController iv;
	private Transition transition;

	void Awake(){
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

	}

	void Start () {
		Alphas();
	}

	void PonerTablas(){
		// Removing at CurrentSelected after decrementing the count, then setting CurrentSelected
		// to the new itemsEncontrados, moves selection to the end. Alphas reveals the sprite
		// before both the game state and the inventory are saved.
		if(iv.items[iv.CurrentSelected].name == "tablas_arbol_inventario" && iv.activateHighLight == true && gc.TablasUsadas ==false){
				iv.itemsEncontrados--;
				iv.items.RemoveAt(iv.CurrentSelected);
				iv.CurrentSelected = iv.itemsEncontrados;
				iv.activateHighLight = false;
				iv.Resplandor.enabled = false;
				gc.TablasUsadas = true;
				Alphas();
				gc.SaveGameStatus();
				iv.SaveInventory();
				GetComponent<AudioSource>().Play();

		}else if(iv.items[iv.CurrentSelected].name != "tablas_arbol_inventario" && iv.activateHighLight == true && gc.TablasUsadas ==false){
			// The integer form of Random.Range excludes the upper bound, so rnd is 0, 1 or 2 and
			// exactly one hint branch runs.
			int rnd = Random.Range(0,3);
			if(rnd == 0){
				hintController.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("rnd1"));
			}else if(rnd == 1){
				hintController.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("rn2"));
			}else if(rnd == 2){
				hintController.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("rnd3"));
			}
			iv.activateHighLight = false;
			iv.Resplandor.enabled = false;
		}else if(gc.TablasUsadas ==false){
			hintController.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("faltantablas"));
		}else if(gc.TablasUsadas ==true){
					transition.sceneToChange = "vistaarbol";
					transition.fadedNow = true;
		}
	}

	void Alphas(){
		if(gc.TablasUsadas == true){
			GetComponent<tk2dSprite>().color = Color.white;
		}else{
			GetComponent<tk2dSprite>().color = Color.clear;
		}
	}

}
