/*
 * Runs a pickup whose scene layout depends on the PuzleSuelo flag. Start finds the hint scroll,
 * inventory and game controller, then Alphas shows puente or mano and shows or hides this sprite.
 * It also shows the Guide6 guide while that flag is false and the floor puzzle is solved.
 * CogerPatacabra adds the object to the inventory, hides it and saves the MedallonMano flag.
 */
using UnityEngine;

public class Cogermedallonmano : MonoBehaviour {

	private InventoryController iv;
	private TextController hintController;
	private GameController gc;

	public GameObject puente;
	public GameObject mano;

		// Use this for initialization
	void Start () {
		
		if (hintController == null){
			hintController = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
		}
		
		iv = InventoryController._instance;
		if (gc == null){
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}

		Alphas();

		if(gc.Guide6 == false && gc.PuzleSuelo == true){

			GuiaController.ShowGuide(I2.Loc.LocalizationManager.GetTermTranslation("Guide6"));
		}

	}
	
	void CogerPatacabra(){
		// The MedallonMano check makes a second click after pickup do nothing. The flag is saved
		// at once, so Alphas keeps the sprite clear after a reload.
		if(gc.MedallonMano == false && gc.PuzleSuelo == true){
			iv.AddItems(gameObject);
			GetComponent<AudioSource>().Play();
			GetComponent<tk2dSprite>().color = Color.clear;
			gc.MedallonMano = true;
			gc.SaveGameStatus();
		}
	}

	void Alphas(){
		if(gc.PuzleSuelo == true){
			puente.SetActive(false);
			mano.SetActive(true);
			if(gc.MedallonMano == true){
				GetComponent<tk2dSprite>().color = Color.clear;
			}else{
				GetComponent<tk2dSprite>().color = Color.white;
			}
		}else{
			puente.SetActive(true);
			mano.SetActive(false);
			GetComponent<tk2dSprite>().color = Color.clear;

		}
	}

}
