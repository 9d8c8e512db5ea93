/*
 * Shows the entry point to the puzzle tracked by PuzleAtaud. Start finds the controllers, shows
 * the Guide8 guide while that flag is false, and calls Alphas. Alphas picks the solved or unsolved
 * sprite and shows abiertoAtaud only after the solve. IraPuzle fades to SubintAtaud once
 * PuzleAtaud is set, and to SubAtaud before that.
 */
using UnityEngine;

public class controlminis : MonoBehaviour {

	private GameController gc;
	private Transition transition;
	private InventoryController iv;
	private TextController hintController;

	public tk2dSprite abiertoAtaud;

	// Use this for initialization
	void Start () {

		if(gc == null){
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}

		if(transition == null){
			transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
		}

		if(hintController == null){
			hintController = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
		}

		iv = InventoryController._instance;

		if(gc.Guide8 == false){

			GuiaController.ShowGuide(I2.Loc.LocalizationManager.GetTermTranslation("Guide8"));
		}

		Alphas();
	}

	void Alphas(){
		if(gc.PuzleAtaud == true){
			GetComponent<tk2dSprite>().SetSprite("puzle_resuelto");
			abiertoAtaud.color = Color.white;
		}else{
			GetComponent<tk2dSprite>().SetSprite("puzle_sin_resolver");	
			abiertoAtaud.color = Color.clear;
		}
	}

	void IraPuzle(){
		if(gc.PuzleAtaud == true){
			transition.sceneToChange = "SubintAtaud";
			transition.fadedNow = true;
		}else{
			transition.sceneToChange = "SubAtaud";
			transition.fadedNow = true;
		}
	}


}
