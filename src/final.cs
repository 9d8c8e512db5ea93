/*
 * Start finds the game controller and fader and shows the Guide9 guide while that flag is false.
 * It takes the inventory instance last, so Change relies on Start having run. Change clears the
 * inventory highlight and its glow, then fades to prefinal.
 */
using UnityEngine;

public class final : MonoBehaviour {

	private GameController gc;
	private Transition transition;
	private InventoryController iv;

	// Use this for initialization
	void Start () {
		if(gc == null){
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}
		
		if(transition == null){
			transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
		}

		if(gc.Guide9 == false){
			
			GuiaController.ShowGuide(I2.Loc.LocalizationManager.GetTermTranslation("Guide9"));
		}

		iv = InventoryController._instance;

	}
	
	void Change(){
		iv.activateHighLight =false;
		iv.Resplandor.enabled = false;
		transition.sceneToChange = "prefinal";
		transition.fadedNow = true;
	}
}
