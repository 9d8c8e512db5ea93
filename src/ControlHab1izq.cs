/*
 * Runs one room's two item interactions, the binoculars and the figure key, by checking the
 * inventory's selected item and highlight state against GameController flags. Using the key
 * removes it from the inventory, darkens the system, saves and shakes the camera for five seconds,
 * then fades to the "oscuridad" scene. After the key is used and the shake flag is off, the same
 * interaction fades to "Subelementos" instead. The binoculars open "Subprismaticosmascara" only
 * while SystemDark is false. Alphas shows the door sprite once the key has been used.
 */
using UnityEngine;
using DG.Tweening;
using I2.Loc;

public class ControlHab1izq : MonoBehaviour {
	
	private GameController gc;
	private InventoryController iv;
	private Transition transition;
	private TextController hintController;
	public tk2dSprite puerta;
	public GameObject camera;

	/// <summary>
	/// References are cached in Awake so that Start, which reads gc, finds them already set.
	/// </summary>
	void Awake () {
		iv = InventoryController._instance;
		if (gc == null) {
			gc = GameObject.Find ("GameController").GetComponent<GameController> ();
		}
		if (hintController == null) {
			hintController = GameObject.FindGameObjectWithTag ("Pergamino").GetComponent<TextController> ();
		}
		if (transition == null) {
			transition = GameObject.FindGameObjectWithTag ("Fader").GetComponent<Transition> ();
		}
	}

	void Start () {
		// The guide is shown only in the dark state and only until the Guide5 flag is set.
		if (!gc.Guide5 && gc.SystemDark) {
			GuiaController.ShowGuide (LocalizationManager.GetTermTranslation ("Guide5", false));
		}
		 Alphas ();
	}

	void UsarPrismaticos(){
		// While the camera shake is running, every binocular interaction is ignored.
		if (!gc.ShakeNow) {
			if (iv.items [iv.CurrentSelected].name == "prismaticos_inventario" && iv.activateHighLight && gc.Prismaticos) {
				if (!gc.SystemDark) {
					iv.activateHighLight = false;
					iv.Resplandor.enabled = false;
					transition.sceneToChange = "Subprismaticosmascara";
					transition.fadedNow = true;
				} else {
					hintController.ShowHints (LocalizationManager.GetTermTranslation ("noseve", false));
				}
			} else if (iv.items [iv.CurrentSelected].name != "prismaticos_inventario" && iv.activateHighLight) {
				// Random.Range with int arguments excludes the upper bound, so rnd is 0, 1 or 2,
				// and each value picks one of the three "wrong item" hints.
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
			} else {
				hintController.ShowHints (LocalizationManager.GetTermTranslation ("vislumbrar", false));
			}
		}
	}

	void UsarLlave(){
		// Only the first use of the key counts; once LlaveFigurasUsada is set, the later branches
		// handle the interaction.
		if (iv.items[iv.CurrentSelected].name == "llave_figuras_inventario" && iv.activateHighLight &&!gc.LlaveFigurasUsada) {
			// The found-item count is decremented before removal, and the selection is moved to
			// that new count.
			iv.itemsEncontrados--;
			iv.items.RemoveAt (iv.CurrentSelected);
			iv.CurrentSelected = iv.itemsEncontrados;
			iv.activateHighLight = false;
			iv.Resplandor.enabled = false;
			gc.LlaveFigurasUsada = true;
			gc.SystemDark = true;
			// ShakeNow must be set before Shake, because Shake only starts the tween when the flag
			// is true. The flag also blocks the binoculars and the Subelementos branch while the
			// shake runs.
			gc.ShakeNow = true;
			GetComponent<AudioSource> ().Play ();
			Shake ();
			// Game flags and inventory are both saved, so the key's removal and its use persist
			// together.
			gc.SaveGameStatus ();
			iv.SaveInventory ();
		} else if (iv.items[iv.CurrentSelected].name != "llave_figuras_inventario" && iv.activateHighLight &&!gc.LlaveFigurasUsada) {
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
		} else if (gc.LlaveFigurasUsada && !gc.ShakeNow){
			transition.sceneToChange = "Subelementos";
			transition.fadedNow = true;
		} else {
			// This branch covers no highlight before the key is used, and also a used key while
			// ShakeNow is still true.
			hintController.ShowHints (LocalizationManager.GetTermTranslation ("cajaelementos", false));
		}
	}


	void Shake(){
		if (gc.ShakeNow) {
			// Shakes for 5 seconds with strength 15, vibrato 10 and randomness 45, without
			// snapping. The scene change waits for the tween's OnComplete.
			camera.transform.DOShakePosition (5, 15f, 10, 45f, false).OnComplete (CambiarOscuridad);
		}
	}

	void CambiarOscuridad(){
		transition.sceneToChange = "oscuridad";
		transition.fadedNow = true;

	}

	/// <summary>
	/// The door is hidden with a fully transparent colour until the key has been used.
	/// </summary>
	void Alphas(){
		if (gc.LlaveFigurasUsada) {
			puerta.color = Color.white;
		} else {
			puerta.color = Color.clear;
		}
	}
	
}
