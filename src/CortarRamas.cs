/*
 * Blocks a path with branches that the player cuts by using the inventory item named in clave.
 * Cutting consumes that item, sets and saves Ramas, and swaps the sprite. Once Ramas is set, the
 * same tap fades to the scene named in scene. Start applies the sprite from the saved flag.
 */
using UnityEngine;
using I2.Loc;

public class CortarRamas : MonoBehaviour {
private InventoryController iv;
private TextController hintController;
private GameController gc;
private Transition tr;
public string clave;
public string scene;
void Awake ()
{
	if (hintController == null) {	
			hintController = GameObject.FindGameObjectWithTag ("Pergamino").GetComponent<TextController>();
		}
		iv = InventoryController._instance;
		if (gc == null) {	
			gc = GameObject.Find ("GameController").GetComponent<GameController>();
		}
		if (tr == null) {	
			tr = GameObject.FindGameObjectWithTag ("Fader").GetComponent<Transition>();
		}
}
void Start()
{
	RamasSpriteController();
}
	
	public void FuncionAbrir()
	{
		Debug.Log ("Tocando");
		// Needs the selected item to match clave with the highlight on; a wrong highlighted item
		// instead shows one of three random hints and clears the highlight.
		if (iv.items[iv.CurrentSelected].name == clave && iv.activateHighLight && gc.Ramas == false) {
			iv.itemsEncontrados--;
			iv.items.RemoveAt(iv.CurrentSelected);
			iv.CurrentSelected = iv.itemsEncontrados;
			iv.activateHighLight = false;
			iv.Resplandor.enabled = false;
			gc.Ramas = true;
			gc.SaveGameStatus();
			RamasSpriteController();
			GetComponent<AudioSource>().Play();	
			iv.SaveInventory();
		} else if (iv.items[iv.CurrentSelected].name != clave && iv.activateHighLight && gc.Ramas == false) {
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
		else if(gc.Ramas){
			tr.sceneToChange = scene;
			tr.fadedNow = true;
		}
		else
		{
			// Reached when nothing is highlighted and the branches still stand.
			hintController.ShowHints(LocalizationManager.GetTermTranslation ("ramas"));
		}
	}
	
	public void RamasSpriteController()
	{
		if (gc.Ramas) {
			GetComponent<tk2dSprite>().SetSprite ("ramas_cortadas");
		}
		else
		{	GetComponent<tk2dSprite>().SetSprite ("ramas_puestas");
		}
	}
}
