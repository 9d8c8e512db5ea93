/*
 * Handles placing the medallion on a temple door. With the medallion highlighted, it is removed
 * from the inventory, Medallon1Usado is set and both game and inventory are saved. The door
 * sprites then show, and EntratTemplo lets the player through to InteriorTemploIZQ.
 */
using UnityEngine;

public class ponerMedallon : MonoBehaviour {
	private TextController hintController;
	private GameController gc;
	private InventoryController iv;
	private Transition transition;
	public tk2dSprite puerta;
	void Awake(){
		iv = InventoryController._instance;
		if(gc == null)
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		if(hintController == null)
			hintController =  GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
		if(transition == null)
			transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
	}
	// Use this for initialization
	void Start () {
		Alphas ();
	}
	void PonerMedallon(){
		// While the medallion is unused there are three cases: medallion selected and highlighted,
		// another item highlighted, or nothing highlighted. After use every branch is skipped and
		// a press does nothing.
		if (iv.items [iv.CurrentSelected].name == "Medallon_inventario" && iv.activateHighLight && !gc.Medallon1Usado) {
			// The item is taken out and the selection is then set to the new item count, which is
			// the last index, as slot 0 holds no item.
			iv.itemsEncontrados -= 1;
			iv.items.RemoveAt (iv.CurrentSelected);
			iv.CurrentSelected = iv.itemsEncontrados;
			iv.activateHighLight = false;
			iv.Resplandor.enabled = false;
			gc.Medallon1Usado = true;
			Alphas ();
			gc.SaveGameStatus();
            iv.SaveInventory();
			GetComponent<AudioSource>().Play ();
		} else if (iv.items[iv.CurrentSelected].name != "Medallon_inventario" && iv.activateHighLight && !gc.Medallon1Usado) {
			// Random.Range with int bounds excludes the upper bound, so i is 0, 1 or 2 and one of
			// the three hints always shows.
			int i = Random.Range (0, 3);
			if (i == 0) {
				hintController.ShowHints (I2.Loc.LocalizationManager.GetTermTranslation ("rnd1"));
			} else if (i == 1) {
				hintController.ShowHints (I2.Loc.LocalizationManager.GetTermTranslation ("rn2"));
			} else if (i == 2) {
				hintController.ShowHints (I2.Loc.LocalizationManager.GetTermTranslation ("rnd3"));
			}
			// The highlight is dropped after a wrong try, so pressing again without reselecting
			// falls through to the faltamedallon hint.
			iv.activateHighLight = false;
			iv.Resplandor.enabled = false;
		} else if(!gc.Medallon1Usado){
			hintController.ShowHints (I2.Loc.LocalizationManager.GetTermTranslation ("faltamedallon"));
		}
	}
	void Alphas(){
		if (gc.Medallon1Usado) {
            GetComponent<tk2dSprite>().color = Color.white;
            puerta.color = Color.white;
		}else{
            GetComponent<tk2dSprite>().color = Color.clear;
            puerta.color = Color.clear;
        }
	}

	void EntratTemplo(){
		if (gc.Medallon1Usado) {
			transition.sceneToChange = "InteriorTemploIZQ";
			transition.fadedNow = true;		
		} else {
			hintController.ShowHints (I2.Loc.LocalizationManager.GetTermTranslation ("puertatemplo"));
		}
	}
}
