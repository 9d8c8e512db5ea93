/*
 * Runs a sliding-piece puzzle after the lila piece has been supplied from the inventory. Clicking
 * a piece at the right distance from the gap espacio tweens it into the gap, and espacio jumps to
 * the old spot. When the tween ends, CheckSolution tests all five pieces against fixed position
 * windows. A full match saves PuzleDibujo and fades to interiorjugarreta. Before lila is placed,
 * clicks either consume the matching selected item, show a random rejection hint, or show the
 * missing-piece hint.
 */
using UnityEngine;
using DG.Tweening;

public class Controlpuzle : MonoBehaviour {
	
	private TextController hintController;
	private GameController gc;
	private InventoryController iv;
	private Transition transition;
	public tk2dSprite espacio;
	public GameObject Amarilla;
	public GameObject lila;
	public GameObject verde;
	public GameObject rojo;
	public GameObject azul;
	public bool CheckAmarilla;
	public bool CheckLila;
	public bool CheckVerde;
	public bool CheckRojo;
	public bool CheckAzul;
	bool canmove;

	
	void Awake()
	{
		iv = InventoryController._instance;
		if (gc == null)
		{        
			gc = GameObject.Find("GameController").GetComponent<GameController>();
		}
		if(hintController == null)
		{
			hintController= GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
		}
		if(transition == null)
		{
			transition = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
		}
		
	}
	
	void Start () {
		
		Alphas();
	}

	void MovePiece(tk2dUIItem source)
	{

		if (!gc.PuzleDibujo && gc.PiezaDibujoUsada){
			var dist = Vector3.Distance(source.transform.position, espacio.transform.position);
			Debug.Log (dist);
			// A piece moves only if its distance from espacio lies strictly between 400 and 542,
			// so a distance of 450 moves and 600 does not; canmove blocks further moves until
			// CheckSolution clears it after the tween.
			if((dist >400 && dist <542) && !canmove)
			{
					GetComponent<AudioSource>().Play();
					canmove = true;
					// The old position is captured first so espacio can take it immediately, while
					// the piece itself takes one second to reach the gap.
					Vector3 pos= source.transform.position;
				source.transform.DOMove(espacio.transform.position,1).OnComplete (() => CheckSolution());
					espacio.transform.position = pos;	
			}
		}
		else if (source.name == "PiezaLila")
		{
			
			if (iv.items[iv.CurrentSelected].name == "pieza_puzle_escena6_inventario" && iv.activateHighLight && !gc.PiezaDibujoUsada)
			{


				// Consuming the piece lowers the found-item count, removes the entry, sets the
				// selection to the lowered count and turns the highlight off, then both game and
				// inventory state are saved.
				iv.itemsEncontrados--;
				iv.items.RemoveAt (iv.CurrentSelected);
				iv.CurrentSelected = iv.itemsEncontrados ;
				iv.activateHighLight = false;
				iv.Resplandor.enabled = false;
				gc.PiezaDibujoUsada = true;
				Alphas();
				gc.SaveGameStatus ();
				iv.SaveInventory ();
				
			}	
			else if (iv.items[iv.CurrentSelected].name != "pieza_puzle_escena6_inventario" && iv.activateHighLight && !gc.PiezaDibujoUsada) 
			{
				// Random.Range with int arguments excludes the upper bound, so rndNum is 0, 1 or
				// 2, picking one of three hint terms.
				int rndNum = Random.Range (0, 3);
				if (rndNum == 0) 
				{
					hintController.ShowHints (I2.Loc.LocalizationManager.GetTermTranslation("rnd1",false));
				}
				else if (rndNum == 1)
				{
					hintController.ShowHints (I2.Loc.LocalizationManager.GetTermTranslation("rn2",false));
				}
				else if (rndNum == 2) 
				{
					hintController.ShowHints (I2.Loc.LocalizationManager.GetTermTranslation("rnd3",false));
				}
				iv.activateHighLight = false;
				iv.Resplandor.enabled = false;
			}
			else if(!gc.PiezaDibujoUsada)
			{
				hintController.ShowHints (I2.Loc.LocalizationManager.GetTermTranslation("faltapieza",false));
			}	
		}
		else if(!gc.PiezaDibujoUsada)
		{
			hintController.ShowHints (I2.Loc.LocalizationManager.GetTermTranslation("faltapieza",false));
		}
	}

	void CheckSolution(){
		canmove = false;
		// A piece counts as placed only when its x and y fall inside a narrow open window, and all
		// five flags are recomputed on every call.
		if(Amarilla.transform.position.x <-430 && Amarilla.transform.position.x > -440 && Amarilla.transform.position.y > 139 && Amarilla.transform.position.y <144)
		{
			CheckAmarilla = true;
		}else
		{
			CheckAmarilla = false;
		}
		if(lila.transform.position.x <5 && lila.transform.position.x >2 && lila.transform.position.y >440 && lila.transform.position.y <450)
		{
			CheckLila = true;
		}else
		{
			CheckLila = false;
		}
		if(verde.transform.position.x <-260 && verde.transform.position.x >-270 && verde.transform.position.y <-360 && verde.transform.position.y > -370)
		{
			CheckVerde = true;
		}else
		{
			CheckVerde = false;
		}
		if(rojo.transform.position.x <280 && rojo.transform.position.x >270 && rojo.transform.position.y <-370 && rojo.transform.position.y >-380)
		{
			CheckRojo = true;
		}else
		{
			CheckRojo = false;
		}
		if(azul.transform.position.x <440 && azul.transform.position.x >435 && azul.transform.position.y < 136 && azul.transform.position.y >130)
		{
			CheckAzul = true;
		}else
		{
			CheckAzul = false;
		}
		if (CheckAmarilla && CheckRojo && CheckAzul && CheckLila && CheckVerde) {

			gc.PuzleDibujo = true;
			gc.SaveGameStatus ();
			transition.sceneToChange = "interiorjugarreta";
			transition.fadedNow = true;
		}
	}

	void Alphas(){

		if(gc.PiezaDibujoUsada)
		{
			lila.GetComponent<tk2dSprite>().color = Color.white;
		}else
		{	
			lila.GetComponent<tk2dSprite>().color = Color.clear;
		}

		// The two branches pair objects with sprites differently; for example, Amarilla shows
		// pieza_violeta 1 once solved and pieza_amarilla 1 otherwise.
		if (gc.PuzleDibujo) {
			Amarilla.GetComponent<tk2dSprite>().SetSprite("pieza_violeta 1");
			rojo.GetComponent<tk2dSprite>().SetSprite("pieza_azul 1");
			verde.GetComponent<tk2dSprite>().SetSprite("pieza_roja 1");
			lila.GetComponent<tk2dSprite>().SetSprite("pieza_verde 1");
			azul.GetComponent<tk2dSprite>().SetSprite("pieza_amarilla 1");
		} else
		{
			Amarilla.GetComponent<tk2dSprite>().SetSprite("pieza_amarilla 1");
			rojo.GetComponent<tk2dSprite>().SetSprite("pieza_roja 1");
			verde.GetComponent<tk2dSprite>().SetSprite("pieza_verde 1");
			lila.GetComponent<tk2dSprite>().SetSprite("pieza_violeta 1");
			azul.GetComponent<tk2dSprite>().SetSprite("pieza_azul 1");
		}


	}
}
